/*
 * Base for stored rows: PartitionKey plus RowKey identify a row, which carries a Timestamp.
 */
using System;

namespace AzureTableRestAccess.Entities
{
    public class TableEntity
    {
        public string PartitionKey { get; set; }
        public string RowKey { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
