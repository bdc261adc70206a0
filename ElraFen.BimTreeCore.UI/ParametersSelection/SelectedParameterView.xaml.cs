/*
 * Code-behind that passes key presses from two data grids to the SelectRowByKeyPress extension and
 * discards any exception it throws.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using ElraFen.Common.ExtensionMethods;

namespace ElraFen.BimTreeCore.UI.ParametersSelection;

/// <summary>
/// Interaction logic for SelectedParameterView.xaml
/// </summary>
public partial class SelectedParameterView : UserControl
{
    public SelectedParameterView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Preview key events tunnel, so this runs before the grid's own KeyDown handling; a sender
    /// that is not a DataGrid is ignored.
    /// </summary>
    private void AvailableParametersDatagrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
        try
        {

            if (sender is DataGrid dataGrid)
        dataGrid.SelectRowByKeyPress(e.Key);

        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Same handling as above, for the selected-parameters grid.
    /// </summary>
    private void SelectedParametersDatagrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
        try
        {

            if (sender is DataGrid dataGrid)
                dataGrid.SelectRowByKeyPress(e.Key);
        }
        catch (Exception)
        {
        }
    }
}
