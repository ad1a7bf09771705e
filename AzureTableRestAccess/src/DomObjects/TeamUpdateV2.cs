/*
 * Latest position of one tracked team, which DataProvider.GetPositions produces from
 * TeamPositionV2 rows. It holds raw and on-route fixes, rank, distances to neighbouring teams and
 * timestamps.
 */
using System;
using DataUtils;

namespace AzureTableRestAccess.DomObjects
{
    public class TeamUpdateV2
    {
        public ushort TeamId { get; set; }
        public TrackableState Status { get; set; }

        public GPSposition RawPosition { get; set; }
        public GPSposition PositionOnRoute { get; set; }

        public DateTime GpsTimeUtc { get; set; }
        public int Speed { get; set; }
        public int BatteryPercentage { get; set; }

        public int Rank { get; set; }
        public double Distance { get; set; }
        public double DistanceLeft { get; set; }

        public double ToNextTeam { get; set; }
        public double ToPrevTeam { get; set; }

        public double DistanceToNextTs { get; set; }
        public DateTime TimeStamp { get; set; }
        public DateTime LastNotificationTime { get; set; }
    }
}
