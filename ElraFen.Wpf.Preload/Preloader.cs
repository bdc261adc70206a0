/*
 * Constructs and discards one instance of each listed type, so that constructing them loads their
 * assemblies and runs their initialization before the rest of the application needs them.
 */
using Ac.WpfControls;
using ElraFen.HelpWindow.ToolTipModlessWindow;
using Microsoft.Xaml.Behaviors.Media;

namespace ElraFen.Wpf.Preload {

  public static class Preloader {

    public static void Load() {
      _ = new ElraFen.Wpf.Extensions.WpfStylesPreload();
      _ = new ElraFen.Wpf.Styles.WpfStylesPreload();
      _ = new ElraFen.Wpf.Controls.Preload();
      _ = new ElraFen.Wpf.Common.Preload();
      // Types from referenced control and behavior libraries are included too, so those assemblies
      // also load during this call.
      _ = new IntegerUpDown();
      _ = new ElraFen.TreeListViewControl.TreeListViewCustom.TextChangedBehavior();
      _ = new HelpItem();
      _ = new PlaySoundAction();
    }
  }
}
