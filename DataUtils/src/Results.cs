/*
 * Serializes team rankings and passage times to a binary stream and reads them back. Results
 * writes a count, then each TeamResult in turn, then a timestamp; Deserialize reads the same
 * fields in the same order. A failure in any TeamResult makes the whole Results read return false.
 * Exceptions are logged through ConsoleProxy and turned into a false result.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace DataUtils
{
    /// <summary>
    /// One team's official ranking and its passage times at the time stations, each with the kind
    /// of data it comes from.
    /// </summary>
    [XmlRoot(IsNullable = false)]
    public class TeamResult
    {
        public ushort teamId;
        public int ranking;
        /// <summary>
        /// Each index should line up with the same index in KindOfTimesOnTimestations.
        /// </summary>
        public List<DateTime> timeOnTimestations = new List<DateTime>();
        public List<TypeOfDataEnum> KindOfTimesOnTimestations = new List<TypeOfDataEnum>();

        #region Binary Serialize / Deserialize 
        /// <summary>
        /// Order: id, ranking, time count, times, kind count, kinds. Enums are written as ints.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter br)
        {
            // Written as a 2-byte unsigned value, matching ReadUInt16 on the read side.
            br.Write(this.teamId);
            br.Write(this.ranking);
            // Both list counts are 4-byte ints. For example, two times and two kinds give id,
            // ranking, 2, two dates, 2, then two 4-byte kind values.
            br.Write(this.timeOnTimestations.Count);
            foreach (DateTime t in this.timeOnTimestations)
            {
                IOHelper.Write(br, t);
            }
            br.Write(this.KindOfTimesOnTimestations.Count);
            foreach (TypeOfDataEnum k in this.KindOfTimesOnTimestations)
            {
                // Kinds go out as their int value, so reordering or renumbering TypeOfDataEnum
                // members changes what older streams decode to.
                br.Write((int)k);
            }
        }
        public bool Deserialize(BinaryReader br)
        {
            try
            {
                this.teamId = br.ReadUInt16();
                this.ranking = br.ReadInt32();
                int timeCount = br.ReadInt32();
                // Clearing first keeps a reused instance from appending to the lists it held
                // before.
                this.timeOnTimestations.Clear();
                for (int i = 0; i < timeCount; i++)
                {
                    this.timeOnTimestations.Add(IOHelper.ReadDateTime(br));
                }
                // The kind count is read on its own and is not checked against the time count.
                int kindCount = br.ReadInt32();
                this.KindOfTimesOnTimestations.Clear();
                for (int i = 0; i < kindCount; i++)
                {
                    // Unknown int values still cast without error and yield undefined enum values.
                    this.KindOfTimesOnTimestations.Add((TypeOfDataEnum)br.ReadInt32());
                }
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

    /// <summary>
    /// All team results, stored as a count-prefixed sequence followed by a timestamp.
    /// </summary>
    [XmlRoot(IsNullable = false)]
    public class Results : ICustomSerializable
    {
        public List<TeamResult> teamResultList = new List<TeamResult>();
        public DateTime timestamp;

        #region Binary Serialize / Deserialize 
        public void Serialize(System.IO.BinaryWriter br)
        {
            br.Write(teamResultList.Count);
            foreach (TeamResult t in teamResultList)
            {
                t.Serialize(br);
            }
            IOHelper.Write(br, this.timestamp);
        }
        public bool Deserialize(BinaryReader br)
        {
            try
            {
                int resultCount = br.ReadInt32();
                // Cleared before reading; if a read fails partway, the list keeps the teams read
                // before the failure.
                teamResultList.Clear();
                for (int i = 0; i < resultCount; i++)
                {
                    TeamResult t = new TeamResult();
                    // The nested read has already logged its failure, so this only passes the
                    // false result up.
                    if (!t.Deserialize(br))
                        return false;
                    teamResultList.Add(t);
                }
                // The timestamp comes after all team results, so it is read only when every team
                // decoded.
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
