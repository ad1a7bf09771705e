/*
 * Notification record that DataProvider builds from stored NotificationIncident rows and filters
 * by its Information kind.
 */
using System;

namespace AzureTableRestAccess.DomObjects
{
    public class Notification
    {
        public ushort TeamId { get; set; }
        public InformationType Information { get; set; }

        public string Text { get; set; }

        public DateTime TimeStamp { get; set; }       
    }
}
