// Stand-in for the Ac.Mui localisation library: strings come from the embedded string table named
// Strings (a Strings.resx) of the assembly that asks, in the culture of Language.
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;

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

        private static ResourceManager StringTable(Assembly assembly)
        {
            string resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n == "Strings.resources" || n.EndsWith(".Strings.resources"));
            return resource == null ? null : new ResourceManager(resource.Substring(0, resource.Length - ".resources".Length), assembly);
        }
    }
}

namespace Ac.Mui.Utils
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
