/*
 * Opens the product update page through the link launcher. The address comes from the current
 * component's UpdateUrl parameter when that parameter has a value, and otherwise from the static
 * UpdateUrl default.
 */
using Ac.Products.Licence;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace ElraFen.Revit.UValue.Commands
{
    [Transaction(TransactionMode.ReadOnly)]
[Journaling(JournalingMode.UserCommandOnly)]

    public class commandUpdate : IExternalCommand
    {
        /// <summary>
        /// Public and not readonly, so other code can replace this fallback address at run time.
        /// </summary>
        public static string UpdateUrl = "http://www.product-updates.example/U-Value-download-page/";

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Ac.Gui.Controls.HttpLinkLauncher.OpenLink(GetUpdateURL());

            return Result.Succeeded;
        }

        public static string GetUpdateURL()
        {
            if (CurrentComponent.Component.Parameters.GetValue("UpdateUrl") != null)
            {
                return CurrentComponent.Component.Parameters.GetValue("UpdateUrl");
            }
            return UpdateUrl;
        }
    }
}
