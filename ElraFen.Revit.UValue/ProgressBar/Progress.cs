/*
 * Drives a status window through three calls: SetStatus keeps the text, ProgressInit opens a fresh
 * window for a number of steps, and ProgressNext advances one step. The state lives in static
 * fields, so there is one window at a time. A status set before ProgressInit becomes the label's
 * first text.
 */
using System.Windows.Forms;
using ElraFen.Revit.UValue;

namespace ElraFen.ProgressBar
{
    /// <summary>
    /// A small modeless window with a status text and a progress bar; it closes itself after the
    /// last step.
    /// </summary>
    public static class Progress
    {
        private static string _status = "";
        private static Form _window;
        private static System.Windows.Forms.ProgressBar _bar;

        public static void SetStatus(string text)
        {
            _status = text;
            // Controls[0] is the label, added before the bar; without a window the text is only
            // kept for the next one.
            if (_window != null) _window.Controls[0].Text = text;
        }

        public static void ProgressInit(int count)
        {
            // A window left open by an earlier run is closed before its replacement is made.
            _window?.Close();
            _window = new Form
            {
                Text = CurrentPackage.Package.DisplayName, Width = 400, Height = 110, FormBorderStyle = FormBorderStyle.FixedToolWindow,
                StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false
            };
            _bar = new System.Windows.Forms.ProgressBar { Maximum = count, Step = 1, Dock = DockStyle.Bottom };
            _window.Controls.Add(new Label { Text = _status, Dock = DockStyle.Fill });
            _window.Controls.Add(_bar);
            _window.Show();
            // DoEvents lets the window paint while the caller keeps the UI thread busy.
            Application.DoEvents();
        }

        public static void ProgressNext()
        {
            if (_window == null) return;
            _bar.PerformStep();
            Application.DoEvents();
            // With count 3 the third step brings Value to Maximum and the window closes; later
            // calls stop at the null check.
            if (_bar.Value < _bar.Maximum) return;
            _window.Close();
            _window = null;
        }
    }
}
