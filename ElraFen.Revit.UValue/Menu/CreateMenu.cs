using System;
using System.Reflection;
using Autodesk.Revit.UI;
using ElraFen.Revit.UValue.Commands;
using Localization = Ac.Mui.Localization;

namespace ElraFen.Revit.UValue.Menu
{
    public static class CreateMenu
    {
        /// <summary>
        /// Set by StartUp before it builds the ribbon.
        /// </summary>
        public static bool InitializedFromRevitStartUp;

        private static readonly Type[] Commands =
        {
            typeof(ModifyElements), typeof(CreateSharedParameters), typeof(DataLoadConfiguration), typeof(LoadMaterials),
            typeof(ExportXml), typeof(EHelpWeb), typeof(commandUpdate), typeof(About)
        };

        /// <summary>
        /// One ribbon tab with one panel holding a button for each command of the add-in.
        /// </summary>
        public static void Create(UIControlledApplication application)
        {
            string tab = Localization.GetString("ribbonTab");
            application.CreateRibbonTab(tab);
            RibbonPanel panel = application.CreateRibbonPanel(tab, Localization.GetString("ribbonPanel"));
            string assemblyPath = Assembly.GetExecutingAssembly().Location;
            foreach (Type command in Commands)
            {
                panel.AddItem(new PushButtonData(command.Name, Localization.GetString("ribbonButton" + command.Name), assemblyPath, command.FullName));
            }
        }
    }
}
