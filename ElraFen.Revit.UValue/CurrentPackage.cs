using Ac.Products.Licence;

namespace ElraFen.Revit.UValue
{
    /// <summary>
    /// The package this add-in belongs to, as the licence library knows it.
    /// </summary>
    public static class CurrentPackage
    {
        public static readonly Package Package = new Package("U-Value");
        public static readonly InstalledPackage InstalledPackage = new InstalledPackage(typeof(CurrentPackage).Assembly.GetName().Version.ToString());
    }
}
