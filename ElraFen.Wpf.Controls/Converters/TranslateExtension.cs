/*
 * Markup extension that produces a localized string through Ac.Mui.Localization when the XAML
 * loads. It appends Postfix and can upper-case the result. The key and default value come from the
 * two-argument constructor or from the properties. The string is computed once at load and does
 * not follow later changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Ac.Mui;
using Localization = Ac.Mui.Localization;

namespace ElraFen.Wpf.Controls.Converters
{
    public class TranslateExtension : MarkupExtension
    {
        string _key;
        string _postfix = "";
        string _defaultValue;

        [ConstructorArgument("defaultValue")]
        public string DefaultValue { get => _defaultValue; set => _defaultValue = value; }

        public TranslateExtension()
        {

        }

        public TranslateExtension(string key, string defaultValue)
        {
            this._key = key;
            this._defaultValue = defaultValue;
        }

        [ConstructorArgument("key")]
        public string Key { get => _key; set => _key = value; }

        [ConstructorArgument("postfix")]
        public string Postfix { get => _postfix; set => _postfix = value; }

        public bool ToUpper { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Uses the two-argument GetString only when a default is given; with Postfix ":" the
            // result is the looked-up text followed by ":".
            string res = _defaultValue != null ? Localization.GetString(_key, _defaultValue) + _postfix : Localization.GetString(_key) + _postfix;
            // The parameterless ToUpper uses the current culture's casing rules.
            if (ToUpper) res = res.ToUpper();
            return res;
        }
    }
}
