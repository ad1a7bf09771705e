using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace DataUtils
{
    /// <summary>
    /// One event of the event list. Dates are UTC; localTimeDifference is the event's offset from
    /// UTC in hours; dataAvailability holds DataAvailabilityEnum bits; iTrackingInterval is in
    /// milliseconds.
    /// </summary>
    [XmlRoot(IsNullable = false)]
    public class Event
    {
        public string name;
        public ushort eventId;
        public string folderName;
        public string description;
        public string country;
        public DateTime startDate;
        public DateTime endDate;
        public double localTimeDifference;
        public int maxSelectedTeams;
        public string categoryProfiles;
        public int dataAvailability;
        public string linkWWW;
        public string linkEMail;
        public string linkFacebook;
        public string linkTwitter;
        public string iTrackingBackEnd;
        public int iTrackingPort;
        public int iTrackingInterval;
    }

    /// <summary>
    /// Persisted only through XmlSerializer: Serialize and Deserialize below write and read
    /// nothing.
    /// </summary>
    [XmlRoot(IsNullable = false)]
    public class EventList : ICustomSerializable
    {
        public List<Event> events = new List<Event>();

        public void Serialize(BinaryWriter br)
        {
        }

        public bool Deserialize(BinaryReader br)
        {
            return true;
        }
    }
}
