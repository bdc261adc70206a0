/*
 * Supplies a 16-pixel window icon loaded from pack URIs into XAML, acting both as a markup
 * extension and as a value converter. ProvideValue returns one lazily created shared instance, so
 * every XAML use shares the images that instance's constructor loaded. Convert returns the default
 * image. When the bound value is a Window, Convert also assigns that image to the window's Icon.
 * GetIcon separately loads the same default resource and passes it through ImageUtils.ToIcon16 to
 * obtain a System.Drawing icon.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using ElraFen.Utilities;
using SysIcon = System.Drawing.Icon;


namespace ElraFen.Wpf.Controls.Converters
{
    public class MainWindowIconProvider : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Shared instance handed out by ProvideValue; it stays null until the first XAML use
        /// creates it.
        /// </summary>
        private static MainWindowIconProvider _converter;
        private BitmapImage _default;
        private BitmapImage _modelingAndDesign;
        private BitmapImage _draftingAndDocumentation;
        private BitmapImage _designDataAndExchange;
        private BitmapImage _platforms;

        /// <summary>
        /// All five images are created eagerly here; _platforms points at the same file as
        /// _default.
        /// </summary>
        public MainWindowIconProvider()
        {
            _default = new BitmapImage(new Uri("pack://application:,,,/ElraFen.Wpf.Controls;component/Resources/default_icon16.ico", UriKind.RelativeOrAbsolute));
            _modelingAndDesign = new BitmapImage(new Uri("pack://application:,,,/ElraFen.Wpf.Controls;component/Resources/3d_modeling_icon16.ico", UriKind.RelativeOrAbsolute));
            _draftingAndDocumentation = new BitmapImage(new Uri("pack://application:,,,/ElraFen.Wpf.Controls;component/Resources/2d_drafting_icon16.ico", UriKind.RelativeOrAbsolute));
            _designDataAndExchange = new BitmapImage(new Uri("pack://application:,,,/ElraFen.Wpf.Controls;component/Resources/data_managament_icon16.ico", UriKind.RelativeOrAbsolute));
            _platforms = new BitmapImage(new Uri("pack://application:,,,/ElraFen.Wpf.Controls;component/Resources/default_icon16.ico", UriKind.RelativeOrAbsolute));
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _converter ??= new MainWindowIconProvider();
        }

        /// <summary>
        /// The null defaults let code call Convert directly with no arguments as well as through a
        /// binding.
        /// </summary>
        public object Convert(object value = null!, Type targetType = null!, object parameter = null!, System.Globalization.CultureInfo culture = null!)
        {
            try
            {
                BitmapImage image = _default;
                image = _default;
                // Setting the icon on the window itself is a side effect of converting, in
                // addition to returning the image.
                if (value is Window window)
                {
                    window.Icon = image;
                }
                return image;
            }
            catch (Exception)
            {
            }
            // Reached only when the try block throws; the input value is then returned in place of
            // an image.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds a new BitmapImage on every call, independent of the shared instance and its
        /// cached images.
        /// </summary>
        public static SysIcon GetIcon()
        {
            return ImageUtils.ToIcon16(new BitmapImage(new Uri("pack://application:,,,/ElraFen.Wpf.Controls;component/Resources/default_icon16.ico", UriKind.RelativeOrAbsolute)));
        }
    }
}
