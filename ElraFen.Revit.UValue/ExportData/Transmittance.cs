using System.Xml.Serialization;

namespace ElraFen.Revit.UValue.ExportData
{
    /// <summary>
    /// The visual light transmittance of a window type: the value is the element text, the unit an
    /// attribute.
    /// </summary>
    public class Transmittance
    {
        private string unit = string.Empty;

        private string transmittanceVal = string.Empty;

        public Transmittance(string unit, string transmittanceVal)
        {
            TransmittanceVal = transmittanceVal;
            Unit = unit;
        }

        /// <summary>
        /// Parameterless constructor required by XmlSerializer.
        /// </summary>
        public Transmittance()
        {
        }

        [XmlText]
        public string TransmittanceVal
        {
            get { return transmittanceVal; }
            set { if (!string.IsNullOrEmpty(value)) transmittanceVal = value; }
        }

        [XmlAttribute("unit")]
        public string Unit
        {
            get { return unit; }
            set { if (!string.IsNullOrEmpty(value)) unit = value; }
        }
    }
}
