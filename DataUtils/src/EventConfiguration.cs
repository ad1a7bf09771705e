/*
 * Holds an event's settings as public properties: a modification time per data set, credentials,
 * activation and tracking flags, display units and time kind, selected teams, and tracking
 * connection details. XmlSerializer reads and writes these properties, so Loader can store the
 * configuration in its XML mode. The constructor sets the starting values for a new configuration.
 */
namespace DataUtils
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.IO;

    [XmlRoot(IsNullable = false)]
    public class EventConfiguration : ICustomSerializable
    {
        public DateTime routeModTime { get; set; }
        public DateTime teamListModTime { get; set; }
        public DateTime resultsModTime { get; set; }
        public DateTime messageListModTime { get; set; }
        public DateTime mediaModTime { get; set; }
        public DateTime sponsorsModTime { get; set; }
        public Credentials credentials { get; set; }
        public bool isActivated { get; set; }
        public bool isTracked { get; set; }
        public UnitsEnum units { get; set; }
        public bool autoUnits { get; set; }
        public TimeKind presentedTime { get; set; }
        public List<Int32> selectedTeams { get; set; }
        public bool isSelectedTeamsDefault { get; set; }
        public bool isTrackingConfigured { get; set; }
        public string backEndIpAddress { get; set; }
        public Int32 port { get; set; }
        public Int32 interval { get; set; }
        public DateTime endTrackingTime { get; set; }
        public Int32 mapMode { get; set; }

        /// <summary>
        /// version is a public field, so XmlSerializer writes and reads it along with the
        /// properties; a file that lacks it keeps the value 3.
        /// </summary>
        public int version = 3;

        /// <summary>
        /// port, interval, mapMode and endTrackingTime are not set here and keep their type
        /// defaults: zero, and DateTime.MinValue for the time.
        /// </summary>
        public EventConfiguration()
        {
            // Every modification time starts at DateTime.MinValue, so any real time stamp compares
            // as later.
            routeModTime = DateTime.MinValue;
            teamListModTime = DateTime.MinValue;
            messageListModTime = DateTime.MinValue;
            resultsModTime = DateTime.MinValue;
            mediaModTime = DateTime.MinValue;
            sponsorsModTime = DateTime.MinValue;
            credentials = null;
            isActivated = false;
            isTracked = false;
            isTrackingConfigured = false;
            backEndIpAddress = "";
            units = UnitsEnum.Metric;
            presentedTime = TimeKind.Local;
            autoUnits = true;
            // selectedTeams starts as an empty list rather than null, so callers can enumerate or
            // add to it without a null check.
            selectedTeams = new List<int>();
            isSelectedTeamsDefault = true;
        }

        public void Serialize(BinaryWriter br)
        {

        }

        public bool Deserialize(BinaryReader br)
        {
            return true;
        }

    }
}
