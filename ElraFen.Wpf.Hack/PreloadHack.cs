/*
 * Constructs and discards one object of each of seven types so the runtime loads their assemblies
 * before anything else needs them.
 */
namespace ElraFen.Wpf.Hack
{
    public static class PreloadHack
    {
        public static void Load()
        {
            // The objects are never kept; only the loading they trigger matters.
            _ = new Extensions.WpfStylesHack();
            _ = new Styles.WpfStylesHack();
            _ = new Controls.Hack();
            _ = new Common.Hack();
            _ = new Xceed.Wpf.Toolkit.IntegerUpDown();
            _ = new TreeListViewControl.TreeListViewCustom.TextChangedBehavior();
            _ = new HelpWindow.ToolTipModlessWindow.HelpItem();
        }
    }
}
