/*
 * Code-behind for a user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace ElraFen.BimTreeCore.UI.ParametersSelection;

public partial class AddRemoveItemsControlView : UserControl
{
    public AddRemoveItemsControlView()
    {
        InitializeComponent();
    }
}
