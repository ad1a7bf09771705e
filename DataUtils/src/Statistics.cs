/*
 * Stores distance, altitude and elevation summary values plus two GPS coordinates; nothing here
 * computes them. The binary form has a fixed size: eight doubles, then lon, lat and alt of each
 * coordinate, fourteen doubles or 112 bytes in all. There is no count or marker, so the reader
 * must match this order exactly.
 */
using System.Xml.Serialization;
using System.IO;
using Newtonsoft.Json;

namespace DataUtils
{
    [XmlRoot(IsNullable = true)]
    public class Statistics
    {
        public double distance
        {
            get;
            set;
        }
        public double maxAlt
        {
            get;
            set;
        }
        public double minAlt
        {
            get;
            set;
        }
        public double avgAlt
        {
            get;
            set;
        }
        public double summaryElevation
        {
            get;
            set;
        }
        public double summaryElevationPercentage
        {
            get;
            set;
        }
        public double summaryDepression
        {
            get;
            set;
        }
        public double summaryDepressionPercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Public, so JSON, which serializes public fields, writes it. XML skips it and uses the
        /// LeftTopCoordinate property instead, which JSON skips, so each format carries the
        /// coordinate once, under a different name.
        /// </summary>
        [XmlIgnore]
        public GPSposition _leftTopCoordinate = new GPSposition();
        [JsonIgnore]
        public GPSposition LeftTopCoordinate
        {
            get
            {
                return _leftTopCoordinate;
            }
            set
            {
                _leftTopCoordinate = value;
            }
        }
        /// <summary>
        /// Split the same way as _leftTopCoordinate: JSON writes this field, and XML writes the
        /// RightBottomCoordinate property.
        /// </summary>
        [XmlIgnore]
        public GPSposition _rightBottomCoordinate = new GPSposition();

        [JsonIgnore]
        public GPSposition RightBottomCoordinate
        {
            get
            {
                return _rightBottomCoordinate;
            }
            set
            {
                _rightBottomCoordinate = value;
            }
        }
        #region Binary Serialize / Deserialize 
        public void Serialize(System.IO.BinaryWriter br)
        {
            br.Write(this.distance);
            br.Write(this.maxAlt);
            br.Write(this.minAlt);
            br.Write(this.avgAlt);
            br.Write(this.summaryElevation);
            br.Write(this.summaryElevationPercentage);
            br.Write(this.summaryDepression);
            br.Write(this.summaryDepressionPercentage);
            br.Write(this.LeftTopCoordinate.lon);
            br.Write(this.LeftTopCoordinate.lat);
            br.Write(this.LeftTopCoordinate.alt);
            br.Write(this.RightBottomCoordinate.lon);
            br.Write(this.RightBottomCoordinate.lat);
            br.Write(this.RightBottomCoordinate.alt);
        }
        /// <summary>
        /// Reads through the properties into the existing coordinate objects, so a coordinate set
        /// to null makes this throw. There is no try block, so exceptions go to the caller.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            this.distance = br.ReadDouble();
            this.maxAlt = br.ReadDouble();
            this.minAlt = br.ReadDouble();
            this.avgAlt = br.ReadDouble();
            this.summaryElevation = br.ReadDouble();
            this.summaryElevationPercentage = br.ReadDouble();
            this.summaryDepression = br.ReadDouble();
            this.summaryDepressionPercentage = br.ReadDouble();
            this.LeftTopCoordinate.lon = br.ReadDouble();
            this.LeftTopCoordinate.lat = br.ReadDouble();
            this.LeftTopCoordinate.alt = br.ReadDouble();
            this.RightBottomCoordinate.lon = br.ReadDouble();
            this.RightBottomCoordinate.lat = br.ReadDouble();
            this.RightBottomCoordinate.alt = br.ReadDouble();
        }
        #endregion
    }
}
