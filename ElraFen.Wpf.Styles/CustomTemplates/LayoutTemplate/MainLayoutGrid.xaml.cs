/*
 * A WPF user control whose layout is defined in its paired XAML, which the code-behind only loads.
 */
using System.Windows;
using System.Windows.Controls;

namespace ElraFen.Wpf.Styles.CustomTemplates.LayoutTemplate
{
    /// <summary>
    /// Interaction logic for MainLayoutGrid.xaml
    /// </summary>
    public partial class MainLayoutGrid : UserControl
    {
        public MainLayoutGrid()
        {
            // Loads the XAML markup; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
