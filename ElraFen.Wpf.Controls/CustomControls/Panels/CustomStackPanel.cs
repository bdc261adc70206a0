using System.Windows;
using System.Windows.Controls;

namespace ElraFen.Wpf.Controls.CustomControls.Panels
{
    /// <summary>
    /// Vertical is zero, so an unset ScrollDirection is vertical.
    /// </summary>
    public enum ScrollDirection
    {
        Vertical,
        Horizontal
    }

    public enum SpacingMode
    {
        None,               // No equal spacing
        Uniform,            // Equal spacing between all items
        BetweenItemsOnly,   // Equal spacing between items but not at ends
        StartAndEndOnly     // Spacing at start/end but no between items
    }
}
