/*
 * Holds one point with an ID, a name, a type, an image path and a GPS position, and writes it to
 * or reads it from a binary stream. XML and JSON serializers see the public fields name, type and
 * gps, and both ignore the matching properties, so each value appears once.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using Newtonsoft.Json;

namespace DataUtils
{
    [XmlRoot(IsNullable = false)]
    public class FixPoint
    {
        public int ID
        {
            get;
            set;
        }
        public string name;
        [XmlIgnore, JsonIgnore]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public FixPointType type;

        [XmlIgnore, JsonIgnore]
        public FixPointType Type
        {
            get { return type; }
            set { type = value; }
        }
        public string PushpinPath
        {
            get;
            set;
        }

        public GPSposition gps = new GPSposition();
        [XmlIgnore, JsonIgnore]
        public GPSposition Gps
        {
            get { return gps; }
            set { gps = value; }
        }
        #region Binary Serialize / Deserialize 
        /// <summary>
        /// Writes ID, name, type as Int32, PushpinPath, then lon, lat and alt, and Deserialize must
        /// read in this exact order. Null strings are written as empty, so they come back empty
        /// rather than null.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter br)
        {
            br.Write(this.ID);
            br.Write(this.name ?? "");
            br.Write((int)this.Type);
            br.Write(this.PushpinPath ?? "");
            br.Write(this.Gps.lon);
            br.Write(this.Gps.lat);
            br.Write(this.Gps.alt);
        }
        public void Deserialize(BinaryReader br)
        {
            this.ID = br.ReadInt32();
            this.name = br.ReadString();
            this.Type = (FixPointType)br.ReadInt32();
            this.PushpinPath = br.ReadString();
            // Values are stored into the existing Gps object, so Gps must not be null.
            this.Gps.lon = br.ReadDouble();
            this.Gps.lat = br.ReadDouble();
            this.Gps.alt = br.ReadDouble();
        }
        #endregion
    }
}
