/*
 * Load builds and discards an instance, running only the empty constructor.
 */
using System.Windows;

namespace ElraFen.Wpf.Styles
{
    public class WpfStylesHack
    {
        public WpfStylesHack() { }

        public static void Load() { new WpfStylesHack(); }

    }
}
