/*
 * Code-behind whose constructor only builds the control from its XAML markup.
 */
using System.Windows.Controls;

namespace ElraFen.BimTreeCore.UI.ParametersSelection;

public partial class OrderItemsControlView : UserControl
{
    public OrderItemsControlView()
    {
        InitializeComponent();
    }
}
