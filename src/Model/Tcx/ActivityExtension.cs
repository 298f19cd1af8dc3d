using System.Xml.Serialization;

namespace Dravadex.Model.Tcx
{
    /// <summary>
    /// Trackpoint extension (TPX) of the Activity Extension v2 schema, placed in a trackpoint's
    /// Extensions. Speed and Watts are written only when their Specified flag is set.
    /// </summary>
    [XmlType(Namespace = "http://www.garmin.com/xmlschemas/ActivityExtension/v2")]
    [XmlRoot("TPX", Namespace = "http://www.garmin.com/xmlschemas/ActivityExtension/v2")]
    public class ActivityTrackpointExtension_t
    {
        public double Speed { get; set; }

        [XmlIgnore]
        public bool SpeedSpecified { get; set; }

        public ushort Watts { get; set; }

        [XmlIgnore]
        public bool WattsSpecified { get; set; }

        [XmlAttribute]
        public CadenceSensorType_t CadenceSensor { get; set; }

        [XmlIgnore]
        public bool CadenceSensorSpecified { get; set; }

        /// <summary>
        /// Gives the TPX element as XML text, without an XML declaration.
        /// </summary>
        public string Serialize()
        {
            return XsdExtensionHelper.Convert(this).OuterXml;
        }
    }

    [XmlType(Namespace = "http://www.garmin.com/xmlschemas/ActivityExtension/v2")]
    public enum CadenceSensorType_t
    {
        Footpod,
        Bike
    }
}
