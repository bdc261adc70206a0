/*
 * Produces text-box mapping entry view models that share one event aggregator: Build fills an
 * entry from given values, and Empty makes a blank entry with this builder's watermark texts.
 */
using Ac.Mui;
using Prism.Events;

namespace ElraFen.CommonControls.UI.ItemsMapping.TwoTextBoxMapping
{
    public class TextBoxMappingEntryViewModelBuilder
    {
        IEventAggregator _eventAggregator;

        /// <summary>
        /// The shown constructor always assigns both properties, so its arguments replace these
        /// localized defaults.
        /// </summary>
        public string EmptyWaterMarkSource { get; set; } = Localization.GetString("globalCaptionSourceNameMap", "Please enter source name");
        public string EmptyWaterMarkTarget { get; set; } = Localization.GetString("globalCaptionTargetNameMap", "Please enter target name");

        public TextBoxMappingEntryViewModelBuilder(IEventAggregator eventAggregator, string emptyWaterMarkSource, string emptyWaterMarkTarget)
        {
            _eventAggregator = eventAggregator;
            EmptyWaterMarkSource = emptyWaterMarkSource;
            EmptyWaterMarkTarget = emptyWaterMarkTarget;
        }

        public TextBoxMappingEntryViewModel Build(string uid, string source, string target)
        {
            // Attaches the aggregator to the created entry; watermarks are not copied here.
            return TextBoxMappingEntryViewModel.Create(uid, source, target).SetEventAggregator(_eventAggregator);
        }

        public TextBoxMappingEntryViewModel Empty()
        {
            TextBoxMappingEntryViewModel result = TextBoxMappingEntryViewModel.Empty(_eventAggregator);
            // Values are copied at creation, so later changes affect only later entries.
            result.EmptyWaterMarkSource = EmptyWaterMarkSource;
            result.EmptyWaterMarkTarget = EmptyWaterMarkTarget;
            return result;
        }
    }
}
