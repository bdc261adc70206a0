using Ac.Products.Licence;

namespace ElraFen.Revit.UValue
{
    public static class CheckCurrentPackageAndSoftware
    {
        /// <summary>
        /// Asks the licence library whether this add-in's package and component are licensed.
        /// </summary>
        public static bool Check()
        {
            return Manager.IsLicensed(CurrentPackage.Package, CurrentComponent.Component);
        }
    }
}
