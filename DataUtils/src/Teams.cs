/*
 * Describes teams for binary and XML/JSON exchange: TeamList holds TeamData entries, and each
 * entry embeds a Category and a list of Member records. Binary writing runs top-down: TeamList
 * writes a count, each team, then a timestamp, and each team writes its members inline. Reading
 * mirrors that order and returns false at the first failure, leaving the items read so far in
 * place. Category has no binary methods of its own, so TeamData writes its two fields.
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
    public class Category
    {
        public string name { get; set; }

        public CategoryEnum cat { get; set; }
    }

    [XmlRoot(IsNullable = false)]
    public class Member
    {
        public string name { get; set; }

        public int Age { get; set; }

        public string country { get; set; }
        #region Binary Serialize / Deserialize 
        /// <summary>
        /// This order is the wire format: name, Age as Int32, then country. Null strings are
        /// written as empty.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter br)
        {
            br.Write(name ?? "");
            br.Write(Age);
            br.Write(country ?? "");
        }
        /// <summary>
        /// Logs and returns false if the stream ends or is malformed. Fields read before that keep
        /// their new values.
        /// </summary>
        public bool Deserialize(BinaryReader br)
        {
            try
            {
                name = br.ReadString();
                Age = br.ReadInt32();
                country = br.ReadString();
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

    [XmlRoot(IsNullable = false)]
    public class TeamData
    {
        public ushort teamId { get; set; }

        public string description { get; set; }

        public string image { get; set; }

        /// <summary>
        /// Hidden from XML and JSON so that the positioningType property below carries the value
        /// once. New teams start as RawPosWithCalculations.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public TeamPositioningType _positioningType = TeamPositioningType.RawPosWithCalculations;
        public TeamPositioningType positioningType
        {
            get { return _positioningType; }
            set { _positioningType = value; }
        }

        public string startNumber { get; set; }

        /// <summary>
        /// Serializers see only the public category property. The instance is created here so
        /// Serialize can read its fields, and setting null through the property makes Serialize
        /// throw.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        private Category _category = new Category();
        public Category category
        {
            get { return _category; }
            set { _category = value; }
        }

        public string name { get; set; }

        public string country { get; set; }

        /// <summary>
        /// Hidden so that the members property carries the list. Setting members to null makes both
        /// binary methods throw.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public List<Member> _members = new List<Member>();
        public List<Member> members
        {
            get { return _members; }
            set { _members = value; }
        }

        public string link 
        { 
            get; 
            set; 
        }

        public string iconImage 
        { 
            get; 
            set; 
        }

        public string phoneNumber { get; set; }

        public PushpinType pushPinType { get; set; }

        public VisibilityType visibility { get; set; }
        #region Binary Serialize / Deserialize 
        /// <summary>
        /// teamId is written as two bytes and must be read with ReadUInt16. Enums are written as
        /// Int32, and null strings as empty.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter br)
        {
            br.Write(this.teamId);
            br.Write(this.description ?? "");
            br.Write(this.image ?? "");
            br.Write((int)this.positioningType);
            br.Write(this.startNumber ?? "");
            br.Write(this.category.name ?? "");
            br.Write((int)this.category.cat);
            br.Write(this.name ?? "");
            br.Write(this.country ?? "");
            // An Int32 member count comes first, then each member's name, Age and country.
            br.Write(this.members.Count);
            foreach (Member m in this.members)
            {
                m.Serialize(br);
            }
            br.Write(this.link ?? "");
            br.Write(this.iconImage ?? "");
            br.Write(this.phoneNumber ?? "");
            br.Write((int)this.pushPinType);
            br.Write((int)this.visibility);
        }
        public bool Deserialize(BinaryReader br)
        {
            try
            {
                this.teamId = br.ReadUInt16();
                this.description = br.ReadString();
                this.image = br.ReadString();
                this.positioningType = (TeamPositioningType)br.ReadInt32();
                this.startNumber = br.ReadString();
                // A new Category replaces the old one. The members list, by contrast, is cleared
                // and refilled in place, so callers holding the old list see the new members.
                this.category = new Category();
                this.category.name = br.ReadString();
                this.category.cat = (CategoryEnum)br.ReadInt32();
                this.name = br.ReadString();
                this.country = br.ReadString();
                int memberCount = br.ReadInt32();
                this.members.Clear();
                for (int i = 0; i < memberCount; i++)
                {
                    Member m = new Member();
                    // Member catches its own exceptions, so a bad record returns false here. The
                    // remaining team fields are not read, and the team keeps the members read
                    // before it.
                    if (!m.Deserialize(br))
                        return false;
                    this.members.Add(m);
                }
                this.link = br.ReadString();
                this.iconImage = br.ReadString();
                this.phoneNumber = br.ReadString();
                this.pushPinType = (PushpinType)br.ReadInt32();
                this.visibility = (VisibilityType)br.ReadInt32();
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


    [XmlRoot(IsNullable = false)]
    public class TeamList : ICustomSerializable
    {
        public List<TeamData> teams = new List<TeamData>();
        public DateTime timestamp;

        #region Binary Serialize / Deserialize 
        public void Serialize(System.IO.BinaryWriter br)
        {
            br.Write(teams.Count);
            foreach (TeamData t in teams)
            {
                t.Serialize(br);
            }
            IOHelper.Write(br, this.timestamp);
        }
        /// <summary>
        /// Returns false if reading the count, a team or the timestamp fails. Clearing first makes a
        /// reused list hold only the stream's teams.
        /// </summary>
        public bool Deserialize(BinaryReader br)
        {
            try
            {
                int teamCount = br.ReadInt32();
                teams.Clear();
                for (int i = 0; i < teamCount; i++)
                {
                    TeamData t = new TeamData();
                    // A failing team ends the read before the timestamp is read. Teams read before
                    // it remain in the list.
                    if (!t.Deserialize(br))
                        return false;
                    teams.Add(t);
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
