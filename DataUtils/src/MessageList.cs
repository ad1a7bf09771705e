/*
 * Stores the timestamp of the event's message list and writes or reads it through IOHelper's
 * DateTime encoding. Deserialize logs any read failure through ConsoleProxy and returns false
 * instead of throwing.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace DataUtils
{
    /// <summary>
    /// The event's messages; only their timestamp is kept.
    /// </summary>
    [XmlRoot(IsNullable = false)]
    public class MessageList : ICustomSerializable
    {
        public DateTime timestamp;

        #region Binary Serialize / Deserialize 
        public void Serialize(System.IO.BinaryWriter br)
        {
            IOHelper.Write(br, this.timestamp);
        }
        public bool Deserialize(BinaryReader br)
        {
            try
            {
                this.timestamp = IOHelper.ReadDateTime(br);
            }
            catch (Exception e)
            {
                ConsoleProxy.WriteLine(e.Message + "\n" + e.StackTrace);
                // Any exception, including a stream that ends too early, is reported as false to
                // the caller.
                return false;
            }
            return true;
        }
        #endregion
    }
}
