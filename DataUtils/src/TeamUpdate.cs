using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace DataUtils
{
    /// <summary>
    /// Live state of one team: status, positions, ranking and gaps. Distances are in km, times in
    /// seconds.
    /// </summary>
    [XmlRoot(IsNullable = false)]
    public class TeamUpdate
    {
        public ushort teamId;
        public TrackerStatusEnum status;

        public GPSposition rawPosition = new GPSposition();
        [XmlIgnore, JsonIgnore]
        public GPSposition RawPosition
        {
            get { return rawPosition; }
            set { rawPosition = value; }
        }

        public GPSposition positionOnRoute = new GPSposition();
        [XmlIgnore, JsonIgnore]
        public GPSposition PositionOnRoute
        {
            get { return positionOnRoute; }
            set { positionOnRoute = value; }
        }

        public List<GPSposition> estimatedPositions = new List<GPSposition>();
        public DateTime GPSTimeUTC;
        public double speed;
        public int batteryStatus;
        public int rank;
        public double distance;
        public double distanceLeft;
        public double toNextTeam;
        public double toPrevTeam;
        public int timeToNextTeam;
        public int timeToPrevTeam;
        public int timeToNextTS;
        public double distanceToNextTS;
    }

    /// <summary>
    /// One poll of the event: the modification times of its data files, the poll interval in
    /// seconds and the teams' updates.
    /// </summary>
    [XmlRoot(IsNullable = false)]
    public class PositionsUpdate
    {
        public DateTime routeModTime;
        public DateTime teamListModTime;
        public DateTime resultsModTime;
        public DateTime messageListModTime;
        public DateTime mediaModTime;
        public DateTime sponsorsModTime;
        public int updateInterval;

        public List<TeamUpdate> teamUpdateList = new List<TeamUpdate>();
        [XmlIgnore, JsonIgnore]
        public List<TeamUpdate> TeamUpdateList
        {
            get { return teamUpdateList; }
            set { teamUpdateList = value; }
        }
    }
}
