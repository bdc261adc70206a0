using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace ElraFen.Common.ExtensionMethods
{
    public static class DataGridExtensions
    {
        /// <summary>
        /// A letter or digit key selects the next row after the selected one, wrapping round to the
        /// top, whose item text starts with that character (case ignored), and scrolls it into view.
        /// Any other key, or no such row, leaves the selection as it is.
        /// </summary>
        public static void SelectRowByKeyPress(this DataGrid dataGrid, Key key)
        {
            char character;
            if (key >= Key.A && key <= Key.Z) character = (char)('A' + (key - Key.A));
            else if (key >= Key.D0 && key <= Key.D9) character = (char)('0' + (key - Key.D0));
            else if (key >= Key.NumPad0 && key <= Key.NumPad9) character = (char)('0' + (key - Key.NumPad0));
            else return;

            var items = dataGrid.Items.Cast<object>().ToList();
            for (int step = 1; step <= items.Count; step++)
            {
                object item = items[(dataGrid.SelectedIndex + step) % items.Count];
                if (item?.ToString().StartsWith(character.ToString(), StringComparison.OrdinalIgnoreCase) == true)
                {
                    dataGrid.SelectedItem = item;
                    dataGrid.ScrollIntoView(item);
                    return;
                }
            }
        }
    }
}
