/*
 * Defines one sponsor record and a timestamped list of them, each with a matching binary writer
 * and reader. SponsorList writes the count, every sponsor's fields, then the timestamp. Reading
 * mirrors that order and stops at the first sponsor that fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;

namespace DataUtils
{
    [XmlRoot(IsNullable = false)]
    public class sponsor
    {
        public string name;

        public SponsorTypeEnum type;

        public MediaTypeEnum mediaType;

        public string linkMedia;

        public string linkWWW;

        public int showDuration;

        public int showLine;
        #region Binary Serialize / Deserialize 
        /// <summary>
        /// This field order is the wire format: name, type and mediaType as Int32, linkMedia,
        /// linkWWW, showDuration, showLine. Null strings are written as empty.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter br)
        {
            br.Write(name ?? "");
            br.Write((int)type);
            br.Write((int)mediaType);
            br.Write(linkMedia ?? "");
            br.Write(linkWWW ?? "");
            br.Write(showDuration);
            br.Write(showLine);
        }
        public bool Deserialize(BinaryReader br)
        {
            try
            {
                name = br.ReadString();
                // The Int32 is cast without a range check, so a value outside the enum's members
                // is kept as it is.
                type = (SponsorTypeEnum)br.ReadInt32();
                mediaType = (MediaTypeEnum)br.ReadInt32();
                linkMedia = br.ReadString();
                linkWWW = br.ReadString();
                showDuration = br.ReadInt32();
                showLine = br.ReadInt32();
            }
            catch (Exception e)
            {
                // After a failure, fields read before the exception hold their new values and
                // later fields keep their old ones.
                ConsoleProxy.WriteLine(e.Message + "\n" + e.StackTrace);
                return false;
            }
            return true;
        }
        #endregion
    }


    [XmlRoot(IsNullable = false)]
    public class SponsorList : ICustomSerializable
    {
        public DateTime timestamp;

        public List<sponsor> sponsors = new List<sponsor>();

        #region Binary Serialize / Deserialize 
        public void Serialize(System.IO.BinaryWriter br)
        {
            br.Write(sponsors.Count);
            foreach (sponsor s in sponsors)
            {
                s.Serialize(br);
            }
            IOHelper.Write(br, this.timestamp);
        }
        public bool Deserialize(BinaryReader br)
        {
            try
            {
                int sponsorCount = br.ReadInt32();
                sponsors.Clear();
                for (int i = 0; i < sponsorCount; i++)
                {
                    sponsor s = new sponsor();
                    // sponsor catches its own exceptions, so a bad record shows up here as false
                    // rather than an exception. The list then holds only the sponsors read before
                    // it, and the timestamp is not read.
                    if (!s.Deserialize(br))
                        return false;
                    sponsors.Add(s);
                }
                this.timestamp = IOHelper.ReadDateTime(br);
            }
            catch (Exception e)
            {
                ConsoleProxy.WriteLine(e.Message + "\n" + e.StackTrace);
                return false;
            }
            return true;
        }
        #endregion

    }
}
