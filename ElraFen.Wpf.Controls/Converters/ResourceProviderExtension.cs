/*
 * Markup extension that resolves a resource by key through SharedResources.GetResource at XAML
 * load time, with the key set either by the constructor argument or by the ResourceKey property.
 */
using System;
using System.Windows.Markup;

namespace ElraFen.Wpf.Controls.Converters
{
    public class ResourceProviderExtension : MarkupExtension
    {
        public string ResourceKey { get; set; }

        public ResourceProviderExtension()
        {
        }

        public ResourceProviderExtension(string resourceKey)
        {
            ResourceKey = resourceKey;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // A null or empty key fails the XAML load with ArgumentNullException.
            if (string.IsNullOrEmpty(ResourceKey))
            {
                throw new ArgumentNullException(nameof(ResourceKey));
            }

            return SharedResources.GetResource(ResourceKey);
        }
    }
}
