/*
 * Maps a dialog icon kind to a ControlTemplate looked up by key from SharedResources. Templates
 * are fetched once per instance as fields are initialised, and Get only picks one of them, with a
 * fallback for unlisted kinds.
 */
using System.Windows;
using System.Windows.Controls;
using ElraFen.Wpf.Controls;

namespace ElraFen.CommonControls.UI.DialogService
{
    public class MessageDialogIconTemplateProvider
    {
        /// <summary>
        /// The `as` cast leaves a field null when the resource is not a ControlTemplate, and Get
        /// then returns that null. The fallback template reuses the info key.
        /// </summary>
        private ControlTemplate _noneTemplate = SharedResources.GetResource("Icon_Info") as ControlTemplate;
        private ControlTemplate _informationTemplate = SharedResources.GetResource("Icon_Info") as ControlTemplate;
        private ControlTemplate _successTemplate = SharedResources.GetResource("Icon_Success") as ControlTemplate;
        private ControlTemplate _warningTemplate = SharedResources.GetResource("Icon_Warning") as ControlTemplate;
        private ControlTemplate _errorTemplate = SharedResources.GetResource("Icon_Error") as ControlTemplate;
        private ControlTemplate _questionTemplate = SharedResources.GetResource("Icon_QuestionMark") as ControlTemplate;
        /// <summary>
        /// Exclamation reuses the warning key, so both kinds get the same template.
        /// </summary>
        private ControlTemplate _exclamationTemplate = SharedResources.GetResource("Icon_Warning") as ControlTemplate;

        public ControlTemplate Get(MessageDialogIcon icon)
        {
            switch (icon)
            {
                case MessageDialogIcon.Success:
                    return _successTemplate;
                case MessageDialogIcon.Information:
                    return _informationTemplate;
                case MessageDialogIcon.Warning:
                    return _warningTemplate;
                case MessageDialogIcon.Error:
                    return _errorTemplate;
                case MessageDialogIcon.Question:
                    return _questionTemplate;
                case MessageDialogIcon.Exclamation:
                    return _exclamationTemplate;
                // Catches every value without its own case, including an integer cast to the enum,
                // and returns the info-keyed fallback instead of throwing.
                default:
                    return _noneTemplate;
            }
        }
    }
}
