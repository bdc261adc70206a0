/*
 * Shows the product's About dialog. The command only reads the model, so it runs under a read-only
 * transaction. It sets the UI language, initializes the application domain, resets the culture,
 * then passes the localized about text and the licence details to the dialog.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ElraFen.Revit.UValue;
using Ac.Products.Licence;
using Ac.Mui;
using ElraFen.Revit.Extentions.Licencing;
using ElraFen.Utilities.AppDomainUtils;
using ElraFen.Revit.UValue.Properties;



namespace ElraFen.Revit.UValue.Commands
{
#region Attributes

[Transaction(TransactionMode.ReadOnly)]
[Journaling(JournalingMode.UserCommandOnly)]
#endregion

    public class About : IExternalCommand
    {
        #region Implementation of IExternalCommand

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Language
            Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");
            // The help address comes from EHelpWeb.GetHelpURL, so the dialog points to the same
            // help target as the help command.
            ConfigAppDomain.InitAppDomain(Localization.Language, Resources.ApplicationData_ProductF74, Resources.ApplicationData_SubProductF74, EHelpWeb.GetHelpURL());
            // Force Office Culture
            Utils.Culture.ResetCurrentCultureToOriginal();

            string text = Localization.GetString("labelAboutText");

            // Show About form
            Manager.ShowAboutInfo(CurrentPackage.InstalledPackage, CurrentPackage.Package, CurrentComponentId.Id, text, LicencingManager.ShowLicButton);

            return Result.Succeeded;
        }
        #endregion
    }
}
