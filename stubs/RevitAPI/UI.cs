// Stand-in for the host's API (Autodesk Revit, Autodesk.Revit.UI and .Attributes): what an add-in
// sees of the running host, with only the members this project calls. The ribbon it builds is kept
// in lists for the host example to show.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    /// <summary>The host as an add-in's start sees it: the ribbon it may add to.</summary>
    public class UIControlledApplication
    {
        public List<string> Tabs { get; } = new();
        public List<RibbonPanel> Panels { get; } = new();

        public void CreateRibbonTab(string tabName)
        {
            if (Tabs.Contains(tabName)) throw new ArgumentException("The tab exists already: " + tabName);
            Tabs.Add(tabName);
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (!Tabs.Contains(tabName)) throw new ArgumentException("No such tab: " + tabName);
            // A panel name already used in the tab is accepted here, while Revit's
            // CreateRibbonPanel throws for it.
            var panel = new RibbonPanel(tabName, panelName);
            Panels.Add(panel);
            return panel;
        }
    }

    public class RibbonPanel
    {
        internal RibbonPanel(string tabName, string name)
        {
            TabName = tabName;
            Name = name;
        }

        public string TabName { get; }
        public string Name { get; }
        public List<PushButtonData> Items { get; } = new();

        /// <summary>
        /// This returns nothing and accepts a repeated button name, whereas Revit's AddItem returns
        /// the created RibbonItem and rejects a name already in the panel.
        /// </summary>
        public void AddItem(PushButtonData item) => Items.Add(item);
    }

    /// <summary>A ribbon button that runs the command class ClassName of the assembly at AssemblyName.</summary>
    public class PushButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className)
        {
            Name = name;
            Text = text;
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string Name { get; }
        public string Text { get; }
        public string AssemblyName { get; }
        public string ClassName { get; }
    }

    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }

    public class UIApplication
    {
        public UIApplication(UIDocument activeUIDocument, Application application)
        {
            ActiveUIDocument = activeUIDocument;
            Application = application;
        }

        public UIDocument ActiveUIDocument { get; }
        public Application Application { get; }
    }

    public class UIDocument
    {
        public UIDocument(Document document, IEnumerable<ElementId> selected = null)
        {
            Document = document;
            Selection = new Selection.Selection(selected ?? Enumerable.Empty<ElementId>());
        }

        public Document Document { get; }
        public Selection.Selection Selection { get; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        private readonly List<ElementId> _ids;

        internal Selection(IEnumerable<ElementId> ids)
        {
            _ids = ids.ToList();
        }

        public ICollection<ElementId> GetElementIds() => _ids.ToList();
    }
}

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual, ReadOnly }

    public enum RegenerationOption { Manual }

    public enum JournalingMode { UsingCommandData, UserCommandOnly }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }

        public TransactionMode Mode { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { Option = option; }

        public RegenerationOption Option { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class JournalingAttribute : Attribute
    {
        public JournalingAttribute(JournalingMode mode) { Mode = mode; }

        public JournalingMode Mode { get; }
    }
}
