using System.Xml.Serialization;

namespace ElraFen.Revit.UValue.ExportData
{
    /// <summary>
    /// The thermal transmittance of a window type: the value is the element text, the unit an
    /// attribute.
    /// </summary>
    public class UValue
    {
        private string unit = string.Empty;

        private string uValueVal = string.Empty;

        public UValue(string unit, string uValueVal)
        {
            UValueVal = uValueVal;
            Unit = unit;
        }

        /// <summary>
        /// Parameterless constructor required by XmlSerializer.
        /// </summary>
        public UValue()
        {
        }

        [XmlText]
        public string UValueVal
        {
            get { return uValueVal; }
            set { if (!string.IsNullOrEmpty(value)) uValueVal = value; }
        }

        [XmlAttribute("unit")]
        public string Unit
        {
            get { return unit; }
            set { if (!string.IsNullOrEmpty(value)) unit = value; }
        }
    }
}
