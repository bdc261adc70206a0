/*
 * WPF view whose constructor only builds the controls declared in its XAML.
 */
using System.Windows.Controls;

namespace ElraFen.BimTreeCore.UI.TreeOrganizerViews;

public partial class ItemSelectionView
{
    public ItemSelectionView()
    {
        // Without this call the view shows no content.
        this.InitializeComponent();
    }
}
