/*
 * Supplies a XAML value by looking up a localized string for Key when the markup is loaded, then
 * appending Postfix and optionally upper-casing it. The result is computed once per ProvideValue
 * call.
 */
using System;
using System.Text;
using System.Windows.Markup;

namespace ElraFen.SmartBrowser.Mui.Converters
{
    public class TranslateExtension : MarkupExtension
    {
        private string? _key;
        private string? _defaultValue;
        [ConstructorArgument("defaultValue")]
        public string? DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// An empty default means the concatenation adds nothing unless a postfix is set.
        /// </summary>
        private string _postfix = "";

        public TranslateExtension()
        {
        }

        public TranslateExtension(string key, string defaultValue)
        {
            _key = key;
            _defaultValue = defaultValue;
        }

        [ConstructorArgument("key")]
        public string? Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [ConstructorArgument("postfix")]
        public string Postfix
        {
            get { return _postfix; }
            set { _postfix = value; }
        }

        public bool ToUpper { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The lookup overload taking a fallback is used only when DefaultValue is non-null.
            var result = _defaultValue != null ?
                (Ac.Mui.Localization.GetString(_key, _defaultValue) + _postfix) :
                (Ac.Mui.Localization.GetString(_key) + _postfix);
            if (ToUpper)
            {
                // The parameterless ToUpper converts using the current culture's casing rules.
                result = result.ToUpper();
            }
            return result;
        }
    }
}
