/*
 * A DataGrid subclass that adds two bool dependency properties, both false by default, and points
 * WPF's default style lookup at a style keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace ElraFen.Wpf.Styles.CustomTemplates.DataGrids
{
    public class BaseDataGrid : DataGrid
    {
        /// <summary>
        /// Being dependency properties, styles, triggers and bindings can set these; a grid that
        /// never sets them reads false.
        /// </summary>
        public static readonly DependencyProperty NoScrollProperty =
            DependencyProperty.Register(
                nameof(NoScroll),
                typeof(bool),
                typeof(BaseDataGrid),
                new PropertyMetadata(false));

        public static readonly DependencyProperty RowHeadersVisibleProperty =
            DependencyProperty.Register(
                nameof(RowHeadersVisible),
                typeof(bool),
                typeof(BaseDataGrid),
                new PropertyMetadata(false));


        static BaseDataGrid()
        {
            // Without this override the control keeps DataGrid's default style key and gets the
            // stock DataGrid template instead of a theme style keyed by BaseDataGrid.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(BaseDataGrid),
                new FrameworkPropertyMetadata(typeof(BaseDataGrid)));
        }



        public bool NoScroll
        {
            get => (bool)GetValue(NoScrollProperty);
            set => SetValue(NoScrollProperty, value);
        }

        public bool RowHeadersVisible
        {
            get => (bool)GetValue(RowHeadersVisibleProperty);
            set => SetValue(RowHeadersVisibleProperty, value);
        }
    }
}
