/*
 * Legacy stored position row, one per team in partition "1" with the team id as RowKey, which
 * DataProvider.GetPositionsLegacy converts into TeamUpdate objects. Raw and on-route positions are
 * split into latitude, longitude and altitude columns, alongside rank, distances and times to
 * neighbouring teams.
 */
using System;
using Foundation;

namespace AzureTableRestAccess.Entities
{
    [Preserve(AllMembers = true)]
    public class TeamPosition : TableEntity
    {
        public int SequenceNumber { get; set; }
        public int UpdateInterval { get; set; }

        public int TeamId { get; set; }
        public int Status { get; set; }
        public string StatusName { get; set; }

        public double RawPositionLat { get; set; }
        public double RawPositionLon { get; set; }
        public double RawPositionAlt { get; set; }

        public double PositionOnRouteLat { get; set; }
        public double PositionOnRouteLon { get; set; }
        public double PositionOnRouteAlt { get; set; }

        public DateTime GpsTimeUtc { get; set; }
        public int Speed { get; set; }
        public int BatteryStatus { get; set; }
        public int Rank { get; set; }

        public double Distance { get; set; }
        public double DistanceLeft { get; set; }

        public double ToNextTeam { get; set; }
        public double ToPrevTeam { get; set; }

        public int TimeToNextTeam { get; set; }
        public int TimeToPrevTeam { get; set; }

        public double DistanceToNextTs { get; set; }
        public int TimeToNextTs { get; set; }

        public TeamPosition()
        {
            PartitionKey = "1";
        }

        /// <summary>
        /// Builds RowKey through MakeRowKey, so rows made here match keys computed from a team id
        /// alone; team 8 gives RowKey "8".
        /// </summary>
        public TeamPosition(int teamId)
            : this()
        {
            RowKey = MakeRowKey(teamId);
            TeamId = teamId;
        }

        public static string MakeRowKey(int teamId)
        {
            return teamId.ToString();
        }
    }
}
