/*
 * Passes string lookups and control-text updates through to Ac.Mui.Localization, scoping string
 * lookups to this assembly.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ElraFen.SmartBrowser.Mui;

public static class SmartBrowserMui
{
    /// <summary>
    /// NoInlining keeps GetExecutingAssembly resolving to this assembly, not to a caller's
    /// assembly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetString(string mlCode, string defaultValue = "")
    {
        return Ac.Mui.Localization.GetString(System.Reflection.Assembly.GetExecutingAssembly(), mlCode, defaultValue);
    }

    public static void SetControlsText(Control container)
    {
        Ac.Mui.Localization.SetControlsText(container);
    }
}
