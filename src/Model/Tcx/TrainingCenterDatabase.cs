using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Dravadex.Model.Tcx
{
    /// <summary>
    /// Root of a Training Center Database (TCX v2) file. Elements are written in declaration order,
    /// which follows the schema.
    /// </summary>
    [XmlType(Namespace = TrainingCenterDatabase_t.Namespace)]
    [XmlRoot("TrainingCenterDatabase", Namespace = TrainingCenterDatabase_t.Namespace)]
    public class TrainingCenterDatabase_t
    {
        internal const string Namespace = "http://www.garmin.com/xmlschemas/TrainingCenterDatabase/v2";

        public ActivityList_t Activities { get; set; }

        public AbstractSource_t Author { get; set; }

        /// <summary>
        /// Writes the database as indented UTF-8 XML, replacing any existing file.
        /// </summary>
        public void SaveToFile(string fileName)
        {
            var serializer = new XmlSerializer(typeof(TrainingCenterDatabase_t));
            var settings = new XmlWriterSettings {Indent = true, Encoding = Encoding.UTF8};
            using (var writer = XmlWriter.Create(fileName, settings))
            {
                serializer.Serialize(writer, this);
            }
        }
    }

    [XmlType(Namespace = TrainingCenterDatabase_t.Namespace)]
    public class ActivityList_t
    {
        [XmlElement("Activity")]
        public List<Activity_t> Activity { get; set; }
    }

    [XmlType(Namespace = TrainingCenterDatabase_t.Namespace)]
    public class Activity_t
    {
        public DateTime Id { get; set; }

        [XmlElement("Lap")]
        public List<ActivityLap_t> Lap { get; set; }

        [XmlAttribute]
        public Sport_t Sport { get; set; }
    }

    [XmlType(Namespace = TrainingCenterDatabase_t.Namespace)]
    public enum Sport_t
    {
        Running,
        Biking,
        Other
    }

    [XmlType(Namespace = TrainingCenterDatabase_t.Namespace)]
    public class ActivityLap_t
    {
        public double TotalTimeSeconds { get; set; }

        public double DistanceMeters { get; set; }

        public HeartRateInBeatsPerMinute_t AverageHeartRateBpm { get; set; }

        [XmlArrayItem("Trackpoint")]
        public List<Trackpoint_t> Track { get; set; }

        [XmlAttribute]
        public DateTime StartTime { get; set; }
    }

    [XmlType(Namespace = TrainingCenterDatabase_t.Namespace)]
    public class HeartRateInBeatsPerMinute_t
    {
        public byte Value { get; set; }
    }

    /// <summary>
    /// One sample of the track. DistanceMeters and Cadence are written only when their Specified
    /// flag is set.
    /// </summary>
    [XmlType(Namespace = TrainingCenterDatabase_t.Namespace)]
    public class Trackpoint_t
    {
        public DateTime Time { get; set; }

        public double DistanceMeters { get; set; }

        [XmlIgnore]
        public bool DistanceMetersSpecified { get; set; }

        public HeartRateInBeatsPerMinute_t HeartRateBpm { get; set; }

        public byte Cadence { get; set; }

        [XmlIgnore]
        public bool CadenceSpecified { get; set; }

        public Extensions_t Extensions { get; set; }
    }

    [XmlType(Namespace = TrainingCenterDatabase_t.Namespace)]
    public class Extensions_t
    {
        [XmlAnyElement]
        public List<XmlElement> Any { get; set; }
    }

    /// <summary>
    /// Author of the file; written with the xsi:type of the concrete source.
    /// </summary>
    [XmlType(Namespace = TrainingCenterDatabase_t.Namespace)]
    [XmlInclude(typeof(Application_t))]
    public abstract class AbstractSource_t
    {
        public string Name { get; set; }
    }

    [XmlType(Namespace = TrainingCenterDatabase_t.Namespace)]
    public class Application_t : AbstractSource_t
    {
        public string LangID { get; set; }
    }
}
