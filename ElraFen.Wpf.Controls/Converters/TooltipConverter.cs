/*
 * Declares a ProductBrand enumeration and a pass-through converter that can also be used directly
 * as a XAML markup extension. ProvideValue returns the instance itself, and Convert hands its
 * input back unchanged, so a binding through it behaves as if it had no converter.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows;

namespace ElraFen.Wpf.Controls.Converters
{
    public enum ProductBrand
    {
        None,
        ModelingAndDesign,
        DraftingAndDocumentation,
        DesignDataAndExchange,
        Platforms
    }

    public class TooltipConverter : MarkupExtension, IValueConverter
    {       
        public TooltipConverter() { }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        /// <summary>
        /// Always throws, so the converter only supports one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
