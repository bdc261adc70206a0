/*
 * Registers the add-in when Revit starts. It restores the original culture, checks the installed
 * package and software, and returns Result.Failed if that check fails, in which case no menu is
 * built. Otherwise it sets the UI language, with English as the default, and creates the ribbon
 * menu. Shutdown does nothing.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using ElraFen.Revit.UValue.Menu;
using Ac.Mui;
using ElraFen.Utilities.AppDomainUtils;


namespace ElraFen.Revit.UValue.Applications
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class StartUp : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            Ac.Mui.Utils.Culture.ResetCurrentCultureToOriginal();
            if (!CheckCurrentPackageAndSoftware.Check()) return Result.Failed;

            Ac.Mui.Localization.Language = ElraFen.Utilities.AppDomainUtils.ConfigAppDomain.GetDesiredLanguage("en");

            // The flag is set before Create runs, so it is already true while the menu is built.
            CreateMenu.InitializedFromRevitStartUp = true;
            CreateMenu.Create(application);

            return Result.Succeeded;
        }
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
    }
}
