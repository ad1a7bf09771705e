/*
 * Bundles stages, fix points, statistics and a timestamp, and writes them to one binary stream in
 * a fixed order: stage count and stages, fix point count and fix points, statistics, then the
 * timestamp through IOHelper. Deserialize reads the same order and reports failure through its
 * return value instead of throwing.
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
    public class Route :ICustomSerializable
    {
        public DateTime timestamp;
        public Statistics statistics = new Statistics();

        public List<Stage> stages = new List<Stage>();

        public List<FixPoint> fixPoints = new List<FixPoint>();


        [XmlIgnore, JsonIgnore]
        public Statistics Statistics
        {
            get { return statistics; }
            set { statistics = value; }
        }
        #region Binary Serialize / Deserialize 
        public void Serialize(System.IO.BinaryWriter br)
        {
            br.Write(this.stages.Count);
            foreach (Stage st in this.stages)
            {
                st.Serialize(br);
            }
            br.Write(this.fixPoints.Count);
            foreach (FixPoint fp in this.fixPoints)
            {
                fp.Serialize(br);
            }
            this.statistics.Serialize(br);
            IOHelper.Write(br, this.timestamp);
        }
        /// <summary>
        /// Catches any exception from the nested readers, logs it and returns false. The Stage and
        /// FixPoint readers return nothing, so their failures arrive only as exceptions. Objects
        /// read before the failure stay in the lists.
        /// </summary>
        public bool Deserialize(BinaryReader br)
        {
            try
            {
                int stageCount = br.ReadInt32();
                // The list is cleared only after the count is read, so a failure on that first
                // read leaves the old contents untouched. A zero or negative count leaves the list
                // empty.
                this.stages.Clear();
                for (int i = 0; i < stageCount; i++)
                {
                    Stage s = new Stage();
                    s.Deserialize(br);
                    this.stages.Add(s);
                }
                int fixPointCount = br.ReadInt32();
                this.fixPoints.Clear();
                for (int i = 0; i < fixPointCount; i++)
                {
                    FixPoint fp = new FixPoint();
                    fp.Deserialize(br);
                    this.fixPoints.Add(fp);
                }
                this.statistics.Deserialize(br);
                this.timestamp = IOHelper.ReadDateTime(br);
            }
            catch (Exception e)
            {
                ConsoleProxy.WriteLine("{0}, {1}", e.Message, e.StackTrace);
                return false;
            }
            return true;
        }
        #endregion

    }
}
