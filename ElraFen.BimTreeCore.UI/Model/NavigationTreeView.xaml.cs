/*
 * WPF user control whose content comes entirely from its XAML.
 */
using System.Windows.Controls;

namespace ElraFen.BimTreeCore.UI.Model;

public partial class NavigationTreeView : UserControl
{
    public NavigationTreeView()
    {
        // Loads the markup; named XAML elements are unset before this.
        InitializeComponent();
    }
}
