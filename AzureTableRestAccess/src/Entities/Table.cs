/*
 * Wraps a table name; ToString returns it, so a Table prints as its name.
 */
namespace AzureTableRestAccess.Entities
{
    public class Table
    {
        public string TableName { get; set; }

        public override string ToString()
        {
            return TableName;
        }
    }
}
