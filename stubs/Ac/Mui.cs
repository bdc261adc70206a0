// Stand-in for the Ac.Mui localisation library: strings come from the embedded string table named
// Strings (a Strings.resx) of the assembly that asks, in the culture of Language, for lookups and
// for the texts of WinForms controls.
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace Ac.Mui
{
    public static class Localization
    {
        /// <summary>Two-letter code of the language the strings are looked up in.</summary>
        public static string Language { get; set; } = "en";

        /// <summary>The key's string in the calling assembly's table, else the key itself.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key) => GetString(Assembly.GetCallingAssembly(), key, key);

        /// <summary>The key's string in the calling assembly's table, else defaultValue.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key, string defaultValue) => GetString(Assembly.GetCallingAssembly(), key, defaultValue);

        public static string GetString(Assembly assembly, string key, string defaultValue) =>
            StringTable(assembly)?.GetString(key, new CultureInfo(Language)) ?? defaultValue;

        /// <summary>
        /// The container's text, and that of every control inside it at any depth, that is a key of
        /// the string table of the container's assembly becomes that key's string; other texts stay.
        /// </summary>
        public static void SetControlsText(Control container)
        {
            ResourceManager table = StringTable(container.GetType().Assembly);
            if (table == null) return;
            var culture = new CultureInfo(Language);
            void Translate(Control control)
            {
                control.Text = table.GetString(control.Text, culture) ?? control.Text;
                foreach (Control child in control.Controls) Translate(child);
            }
            Translate(container);
        }

        private static ResourceManager StringTable(Assembly assembly)
        {
            string resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n == "Strings.resources" || n.EndsWith(".Strings.resources"));
            return resource == null ? null : new ResourceManager(resource.Substring(0, resource.Length - ".resources".Length), assembly);
        }
    }
}

namespace Ac.Mui
{
    public static class Utils
    {
        public static class Culture
        {
            /// <summary>Sets the current thread's culture and UI culture back to the machine's own.</summary>
            public static void ResetCurrentCultureToOriginal()
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InstalledUICulture;
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InstalledUICulture;
            }
        }
    }
}
