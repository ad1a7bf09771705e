/*
 * Stored team row in partition "1", keyed by event and team together so one table can hold the
 * teams of several events. ToString returns that RowKey. ToCsv writes the fields in the column
 * order that ToCsvHeaders lists.
 */
using Foundation;

namespace AzureTableRestAccess.Entities
{
    [Preserve(AllMembers = true)]
    public class Team : TableEntity
    {
        private const string RowKeyFormat = "{0}-{1}";

        public int TeamId { get; set; }
        public int Type { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }
        public string Country { get; set; }
        public string ActiveTracker { get; set; }
        public int Status { get; set; }
        public int EventId { get; set; }
        public string TrackersCsv { get; set; }

        public Team()
        {
            PartitionKey = "1";
        }

        public Team(int teamId, int eventId)
            : this()
        {
            RowKey = MakeRowKey(teamId, eventId);
            TeamId = teamId;
            EventId = eventId;
        }

        /// <summary>
        /// Event id comes first despite the parameter order: teamId 7 with eventId 3 gives "3-7".
        /// </summary>
        private string MakeRowKey(int teamId, int eventId)
        {
            return string.Format(RowKeyFormat, eventId, teamId);
        }

        public override string ToString()
        {
            return RowKey;
        }

        public static string ToCsvHeaders()
        {
            return "PartitionKey,RowKey,TeamId,Type,Number,Name,Country,ActiveTracker,Status,EventId,TrackersCsv";
        }

        /// <summary>
        /// Values are written unquoted, and a null string field leaves its column empty.
        /// </summary>
        public string ToCsv()
        {
            return $"{PartitionKey},{RowKey},{TeamId},{Type},{Number},{Name},{Country},{ActiveTracker},{Status},{EventId},{TrackersCsv}";
        }
    }
}
