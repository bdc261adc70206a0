/*
 * Declares an empty class with no state, members, or behaviour beyond construction.
 */
namespace ElraFen.Wpf.Extensions
{
    public class WpfStylesHack
    {
        /// <summary>
        /// Does nothing; matches the constructor C# would supply anyway.
        /// </summary>
        public WpfStylesHack() { }
    }
}
