using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ElraFen.Revit.UValue.KValue;

namespace ElraFen.Revit.UValue
{
    /// <summary>
    /// Runs the add-in's model commands on the host's active document.
    /// </summary>
    public class Core
    {
        public enum Command
        {
            ModifyElements,
            CreateSharedParameters,
            DataLoadConfiguration,
            LoadMaterials,
            ExportXML
        }

        private readonly UIApplication _application;

        public Core(UIApplication application)
        {
            _application = application;
        }

        /// <summary>
        /// Whether the licence lets the commands run.
        /// </summary>
        public bool StartProtected()
        {
            return CheckCurrentPackageAndSoftware.Check();
        }

        public Result Start(Command command)
        {
            switch (command)
            {
                case Command.ModifyElements:
                    return ModifyElements();
                default:
                    return Result.Failed;
            }
        }

        /// <summary>
        /// Calculates ke and ki of the selected elements' types, or of every type when nothing is
        /// selected, in one transaction.
        /// </summary>
        private Result ModifyElements()
        {
            UIDocument uiDocument = _application.ActiveUIDocument;
            Document document = uiDocument.Document;
            List<Element> selected = uiDocument.Selection.GetElementIds().Select(document.GetElement).ToList();
            using var transaction = new Transaction(document, "U-Value");
            transaction.Start();
            if (!Calculator.Calculate(document, selected))
            {
                transaction.RollBack();
                return Result.Cancelled;
            }
            transaction.Commit();
            return Result.Succeeded;
        }
    }
}
