// Stand-in for the Ac.Products.Licence library. The licence check always refuses: no key, setting
// or switch passes it.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ac.Products.Licence
{
    public class Package
    {
        public Package(string displayName) { DisplayName = displayName; }

        public string DisplayName { get; }
    }

    /// <summary>The version of a package that is installed on this machine.</summary>
    public class InstalledPackage
    {
        public InstalledPackage(string version) { Version = version; }

        public string Version { get; }
    }

    /// <summary>Named settings of a component; GetValue gives null where one is absent.</summary>
    public class ComponentParameters : Dictionary<string, string>
    {
        public string GetValue(string key) => TryGetValue(key, out string value) ? value : null;
    }

    public class Component
    {
        public Component(string id) { Id = id; }

        public string Id { get; }
        public ComponentParameters Parameters { get; } = new();
    }

    public static class Manager
    {
        /// <summary>Whether the package's component is licensed on this machine: here never.</summary>
        public static bool IsLicensed(Package package, Component component) => false;

        public static void ShowAboutInfo(InstalledPackage installedPackage, Package package, string componentId, string text, bool showLicenceButton)
        {
            MessageBox.Show(text, package.DisplayName + " " + installedPackage.Version);
        }
    }
}
