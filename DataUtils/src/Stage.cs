/*
 * Describes a stretch between two fix points, with its GPS track, statistics, distance from race
 * start and a productive flag, and serializes them in binary. The nested FixPoint and Statistics
 * objects write themselves in the middle of the sequence, so Deserialize must read in the same
 * order. XML and JSON carry the public fields and ignore the PascalCase properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using Newtonsoft.Json;

namespace DataUtils
{
    [XmlRoot(IsNullable = false)]
    public class Stage
    {
        public int sequenceNumber { get; set; }
        public string name { get; set; }

        /// <summary>
        /// Created up front so Deserialize can fill them in place. Replacing either with null makes
        /// Serialize and Deserialize throw.
        /// </summary>
        public FixPoint beginPoint = new FixPoint();
        public FixPoint endPoint = new FixPoint();

        public List<GPSposition> gpsPoints = new List<GPSposition>();
        public Statistics statistics = new Statistics();
        public double distanceFromRaceStart { get; set; }
        /// <summary>
        /// A new Stage keeps true until the value is set or read from a stream.
        /// </summary>
        public bool isProductive = true;

        [XmlIgnore, JsonIgnore]
        public FixPoint BeginPoint
        {
            get { return beginPoint; }
            set { beginPoint = value; }
        }
        [XmlIgnore, JsonIgnore]
        public FixPoint EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }
        [XmlIgnore, JsonIgnore]
        public List<GPSposition> GpsPoints
        {
            get { return gpsPoints; }
            set { gpsPoints = value; }
        }
        [XmlIgnore, JsonIgnore]
        public Statistics Statistics
        {
            get { return statistics; }
            set { statistics = value; }
        }
        [XmlIgnore, JsonIgnore]
        public bool IsProductive
        {
            get { return isProductive; }
            set { isProductive = value; }
        }

        #region Binary Serialize / Deserialize 
        public void Serialize(System.IO.BinaryWriter br)
        {
            br.Write(this.sequenceNumber);
            br.Write(this.name ?? "");
            this.beginPoint.Serialize(br);
            this.endPoint.Serialize(br);

            // Each point is written inline as three doubles (lon, lat, alt) after the Int32 count.
            // Example: 10 points take 4 + 240 bytes.
            br.Write(this.gpsPoints.Count);
            foreach(GPSposition gps in this.gpsPoints)
            {
                br.Write(gps.lon);
                br.Write(gps.lat);
                br.Write(gps.alt);
            }
            this.statistics.Serialize(br);
            br.Write(this.distanceFromRaceStart);
            br.Write(this.isProductive);
        }
        /// <summary>
        /// Has no try block, so a short or corrupt stream throws out to the caller;
        /// Route.Deserialize catches it.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            this.sequenceNumber = br.ReadInt32();
            this.name = br.ReadString();
            this.beginPoint.Deserialize(br);
            this.endPoint.Deserialize(br);

            int gpsCount = br.ReadInt32();
            this.gpsPoints.Clear();
            for (int i = 0; i < gpsCount; i++)
            {
                double lon = br.ReadDouble();
                double lat = br.ReadDouble();
                double alt = br.ReadDouble();
                // New GPSposition objects fill the cleared list, so old point objects held
                // elsewhere are not changed.
                this.gpsPoints.Add(new GPSposition(lon, lat, alt));
            }
            this.statistics.Deserialize(br);
            this.distanceFromRaceStart = br.ReadDouble();
            this.isProductive = br.ReadBoolean();
        }
        #endregion
    }
}
