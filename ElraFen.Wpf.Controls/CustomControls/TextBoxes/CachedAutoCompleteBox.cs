/*
 * Declares the contract for supplying filtered suggestion items and an enumeration for icon
 * placement.
 */
using System.Collections;
using System.Windows;

namespace ElraFen.Wpf.Controls.CustomControls.TextBoxes
{
    public interface ISuggestionProvider
    {
        IEnumerable GetSuggestions(string filter);
    }

    public enum IconPlacement
    {
        Left,
        Right
    }
}
