/*
 * Object model for writing window type data as XML through XmlSerializer attributes. A WindowType
 * becomes an element with id and openingType attributes, Name and Description child elements, a
 * U-value element and a Transmittance element. It also gets one SolarHeatGainCoeff element per
 * list entry, each holding its value as element text, with unit and solarIncidentAngle attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace ElraFen.Revit.UValue.ExportData
{
    public class WindowType
    {
        [XmlElement(ElementName = "U-value")]
        public UValue uvalue;
      
        /// <summary>
        /// XmlElement on a list writes each entry as a sibling SolarHeatGainCoeff element with no
        /// wrapping element, and a null list writes none.
        /// </summary>
        [XmlElement(ElementName = "SolarHeatGainCoeff", Type = typeof(SolarHeatGainCoeff))]
        public List<SolarHeatGainCoeff> SolarHeatGainCoeff;
        
        [XmlElement(ElementName = "Transmittance")]
        public Transmittance transmittance;

        /// <summary>
        /// Each string property here starts as an empty string, and its setter ignores null or
        /// empty input. A set value therefore can't be cleared, and an unset property serializes as
        /// an empty string, never as null.
        /// </summary>
        private string id = string.Empty;

        [XmlAttribute(AttributeName = "id")]
        public string ID
        {
            get { return id; }
            set { if (!string.IsNullOrEmpty(value)) id = value; }
        }

        private string openingType = string.Empty;

        [XmlAttribute(AttributeName = "openingType")]
        public string OpeningType
        {
            get { return openingType; }
            set { if (!string.IsNullOrEmpty(value)) openingType = value; }
        }

        private string name = string.Empty;

        [XmlElement(ElementName = "Name")]
        public string Name
        {
            get { return name; }
            set { if (!string.IsNullOrEmpty(value)) name = value; }
        }

        private string description = string.Empty;

        [XmlElement(ElementName = "Description")]
        public string Description
        {
            get { return description; }
            set { if (!string.IsNullOrEmpty(value)) description = value; }
        }

        /// <summary>
        /// XmlSerializer needs the parameterless constructors to create instances when reading.
        /// </summary>
        public WindowType()
        {
        }
        public WindowType(string id, string openingType)
        {
            ID = id;
            OpeningType = openingType;
        }
    }

    public class SolarHeatGainCoeff
    {
        private string unit = string.Empty;

        private string solarIncidentAngle = string.Empty;

        private string solarHeatGainCoeffVal = string.Empty;
    
        /// <summary>
        /// Arguments go through the property setters, so empty or null arguments leave the
        /// empty-string defaults.
        /// </summary>
        public SolarHeatGainCoeff(string unit, string solarIncidentAngle, string solarHeatGainCoeffVal)
        {
            SolarHeatGainCoeffVal = solarHeatGainCoeffVal;
            Unit = unit;
            SolarIncidentAngle = solarIncidentAngle;
        }

        public SolarHeatGainCoeff()
        {
        }

        [XmlText]
        public string SolarHeatGainCoeffVal
        {
            get { return solarHeatGainCoeffVal; }
            set { if (!string.IsNullOrEmpty(value)) solarHeatGainCoeffVal = value; }
        }

        [XmlAttribute("unit")]
        public string Unit
        {
            get { return unit; }
            set { if (!string.IsNullOrEmpty(value)) unit = value; }
        }

        [XmlAttribute("solarIncidentAngle")]
        public string SolarIncidentAngle
        {
            get { return solarIncidentAngle; }
            set { if (!string.IsNullOrEmpty(value)) solarIncidentAngle = value; }
        }
    }
}
