// Stand-in for the Ac.Gui libraries: the error message box and the link launcher.
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Ac.Gui.Forms
{
    public static class ExceptionHandler
    {
        public static void Show(Exception exception)
        {
            MessageBox.Show(exception.Message, exception.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

namespace Ac.Gui.Controls
{
    public static class HttpLinkLauncher
    {
        /// <summary>
        /// Hands the address to the system's default handler: xdg-open on Unix, where Mono cannot
        /// shell-execute an address, and the shell elsewhere.
        /// </summary>
        public static void OpenLink(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start(new ProcessStartInfo("xdg-open", url) { UseShellExecute = false });
            else
                Process.Start(url);
        }
    }
}
