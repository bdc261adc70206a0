/*
 * Code-behind for a horizontal user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace ElraFen.BimTreeCore.UI.ParametersSelection;

public partial class OrderItemsControlHorizontalView : UserControl
{
    public OrderItemsControlHorizontalView()
    {
        InitializeComponent();
    }
}
