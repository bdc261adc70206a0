/*
 * Tests the translation helpers and one DTO equality rule. Lookups use a given default when a key
 * has no translation. SetControlsText replaces only texts that are translation keys, at every
 * nesting depth.
 */
using System.Windows.Forms;
using ElraFen.CommonControls.DTO;
using ElraFen.SmartBrowser.Mui;
using Xunit;

namespace ElraFen.Tests
{
    public class UiTests
    {
        private class SettingsForm : Form { }

        [Fact]
        public void SmartBrowserMui_GetStringFallsBackToTheDefault()
        {
            Assert.Equal("Fallback", SmartBrowserMui.GetString("formTitle", "Fallback"));
        }

        [Fact]
        public void SmartBrowserMui_SetControlsTextTranslatesKeysAtAnyDepth()
        {
            using var form = new SettingsForm { Text = "formTitle" };
            var panel = new Panel { Text = "not a key" };
            var button = new Button { Text = "buttonSave" };
            panel.Controls.Add(button);
            form.Controls.Add(panel);

            // The button sits inside the panel, so the walk must descend into child controls. The
            // panel's text is not a key and stays as it is.
            SmartBrowserMui.SetControlsText(form);

            Assert.Equal("Settings", form.Text);
            Assert.Equal("not a key", panel.Text);
            Assert.Equal("Save", button.Text);
        }

        [Fact]
        public void TranslateExtensions_DefaultPostfixAndUpperCase()
        {
            var browser = new ElraFen.SmartBrowser.Mui.Converters.TranslateExtension("noSuchKey", "Name") { Postfix = ":", ToUpper = true };
            var controls = new ElraFen.Wpf.Controls.Converters.TranslateExtension { Key = "noSuchKey", Postfix = ":" };

            // The missing key falls back to the default "Name". It is upper-cased and then given
            // the postfix, which gives "NAME:".
            Assert.Equal("NAME:", browser.ProvideValue(null));
            // Without a default, the key itself plus the postfix is returned. Once DefaultValue is
            // set, the default is used instead.
            Assert.Equal("noSuchKey:", controls.ProvideValue(null));
            controls.DefaultValue = "Name";
            Assert.Equal("Name:", controls.ProvideValue(null));
        }

        [Fact]
        public void EntryGuidAndName_EqualByGuidAlone()
        {
            var entry = new EntryGuidAndName { Guid = "A1", Name = "Wall" };

            // Equality and hash code depend on Guid alone, so a different Name still compares
            // equal while a different Guid does not.
            Assert.Equal(entry, new EntryGuidAndName { Guid = "A1", Name = "Floor" });
            Assert.Equal(entry.GetHashCode(), new EntryGuidAndName { Guid = "A1", Name = "Floor" }.GetHashCode());
            Assert.NotEqual(entry, new EntryGuidAndName { Guid = "B2", Name = "Wall" });
        }
    }
}
