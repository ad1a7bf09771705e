/*
 * Stored row of mobile privileges for one key, event and team, kept in partition "1" with the key
 * as RowKey. DataProvider looks a row up by RowKey and folds its six boolean switches into a
 * Privileges flag value.
 */
using Foundation;
using System;

namespace AzureTableRestAccess.Entities
{
    [Preserve(AllMembers = true)]
    public class MobilePrivileges : TableEntity
    {
        public string Key { get; set; }
        // mapped on RowKey
        public int EventId { get; set; }

        public int TeamId { get; set; }

        public bool MessagingEnabled { get; set; }
        public bool TrackingEnabled { get; set; }
        public bool OfficialsVisible { get; set; }
        public bool MarshallsVisible { get; set; }
        public bool MedicsVisible { get; set; }
        public bool TeamsVisible { get; set; }
        public DateTime ValidTo { get; set; }

        public MobilePrivileges()
        {
            PartitionKey = "1";
        }

        /// <summary>
        /// Sets RowKey and Key to the same key, so DataProvider's RowKey lookup finds the row.
        /// </summary>
        public MobilePrivileges(string key, int eventId, int teamId, DateTime validTo) : this()
        {
            RowKey = key;
            Key = key;
            EventId = eventId;
            TeamId = teamId;
            ValidTo = validTo;
        }
    }
}
