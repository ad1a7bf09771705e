/*
 * Current stored position row for each trackable object, which DataProvider.GetPositions converts
 * into TeamUpdateV2. Unlike TeamPosition it has no id constructor: assigning TrackableObjectId
 * sets RowKey, and PartitionKey stays "1". It adds a battery percentage, its own TimeStamp beside
 * the inherited Timestamp, and the time of the last notification or incident.
 */
using System;
using Foundation;

namespace AzureTableRestAccess.Entities
{
    [Preserve(AllMembers = true)]
    public class TeamPositionV2 : TableEntity
    {
        private int _trackableObjectId;
        /// <summary>
        /// The setter derives RowKey through MakeRowKey, so object 12 gives RowKey "12"; a later
        /// RowKey assignment replaces it.
        /// </summary>
        public int TrackableObjectId {
            get { return _trackableObjectId; }
            set{
                _trackableObjectId = value;
                RowKey = MakeRowKey(value);
            }
        }
     
        public int Status { get; set; }
        public string StatusName { get; set; }

        public double RawPositionLat { get; set; }
        public double RawPositionLon { get; set; }
        public double RawPositionAlt { get; set; }

        public double CorrectedPositionLat { get; set; }
        public double CorrectedPositionLon { get; set; }
        public double CorrectedPositionAlt { get; set; }

        public DateTime GpsTimeUtc { get; set; }
        public int Speed { get; set; }
        public int BatteryPercentage { get; set; }
        public int Rank { get; set; }

        public double Distance { get; set; }
        public double DistanceLeft { get; set; }

        public double ToNextTeam { get; set; }
        public double ToPrevTeam { get; set; }

        public int TimeToNextTeam { get; set; }
        public int TimeToPrevTeam { get; set; }

        public double DistanceToNextTs { get; set; }
        public int TimeToNextTs { get; set; }

        public DateTime TimeStamp { get; set; }

        public DateTime LastNotificationOrIncidentsTimeStamp { get; set; }

        public TeamPositionV2()
        {
            PartitionKey = "1";
        }

        public static string MakeRowKey(int teamId)
        {
            return teamId.ToString();
        }
    }
}
