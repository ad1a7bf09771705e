/*
 * Stored notification or incident row whose table keys follow its ids: TrackableObjectId becomes
 * the PartitionKey and IncidentOrNotificationId the RowKey. GetSystemNotifications reads the rows
 * stored under TrackableObjectId 0.
 */
using System;
using Foundation;

namespace AzureTableRestAccess.Entities
{
    [Preserve(AllMembers = true)]
    public class NotificationIncident : TableEntity
    {
        public int IncidentOrNotificationType { get; set; }
        public string Text { get; set; }
        public DateTime TimeStamp { get; set; }

        private int _incidentOrNotificationId;
        public int IncidentOrNotificationId
        {
            get { return _incidentOrNotificationId; }
            // Overwrites RowKey, so whichever of the two is assigned last wins; id 42 gives RowKey
            // "42".
            set
            {
                _incidentOrNotificationId = value;
                RowKey = value.ToString();
            }
        }

        private int _trackableObjectId;
        public int TrackableObjectId
        {
            get { return _trackableObjectId; }
            set
            {
                _trackableObjectId = value;
                PartitionKey = value.ToString();
            }
        }
    }
}
