using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Ac.Gui.Forms;
using Ac.Gui.Controls;
using ElraFen.Utilities.AppDomainUtils;

namespace ElraFen.Revit.UValue.Commands
{
/// <summary>
///  Open Web Page with E-Help
/// </summary>
#region Attributes

[Transaction(TransactionMode.ReadOnly)]
[Journaling(JournalingMode.UserCommandOnly)]

#endregion

    public class EHelpWeb : IExternalCommand
    {
        #region Implementation of IExternalCommand

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
                      
            HttpLinkLauncher.OpenLink(GetHelpURL());

            return Result.Succeeded;
        }
        #endregion
        /// <summary>
        /// Geting Information where we can find help for this component
        /// </summary>
        public static string GetHelpURL()
        {

            // Nacitaj LIC subor a pokus sa najst help pre tuto konkretnu komponentu
            if (!string.IsNullOrWhiteSpace(ConfigAppDomain.GetHelpAdress(CurrentComponent.Component))) return ConfigAppDomain.GetHelpAdress(CurrentComponent.Component);
            // ak ju uz nedokaze najst skuti natvrdo
            // Ak nema component tak hodim uzivatela na default
            if (CurrentComponent.Component.Parameters.GetValue("EHelpUrl") != null) return CurrentComponent.Component.Parameters.GetValue("EHelpUrl");
            // Ak su obidva EMPTY tak posli ho na URL E-Help portalu
            return "https://www.product-help.example/products/u-value/e-help";
        }
    }
}
