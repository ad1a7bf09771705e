/*
 * Credentials adds a key, a group flag, a member sequence and a team description to a privileges
 * entity, and derives the device and team identifiers for one group member. DeviceId and FQNTeamId
 * take the group path only when IsGroup is set and MemberSeq is non-negative; otherwise they
 * return CredentialsKey and TeamId unchanged. GetRightsForEvent returns the categories from
 * GetSupportedCategoryList only when the event id matches and CheckValidPeriod passes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using AzureTableRestAccess;
using AzureTableRestAccess.DomObjects;
using AzureTableRestAccess.Entities;

using System.Xml.Schema;


namespace DataUtils
{
    [XmlRoot(IsNullable = false)]
    public class Credentials: PrivilegesEntity, ICustomSerializable
    {
        public int MemberSeq { get; set; }
        public string CredentialsKey { get; set; }
        public bool IsGroup { get; set; }
        public string TeamDescription { get; set; }
        [XmlIgnore]
        public string DeviceId
        {
            get
            {
                // A MemberSeq of -1, as set by the first two constructors, means no member, so a
                // group credential without a sequence yields the raw key.
                if(this.IsGroup && this.MemberSeq >= 0)
                    return GroupTeamHelper.ImeiForGroupMember(this.CredentialsKey, this.MemberSeq);
                else
                    return this.CredentialsKey;
            }
        }

        [XmlIgnore]
        public int FQNTeamId
        {
            get
            {
                if (this.IsGroup && this.MemberSeq >= 0)
                    return GroupTeamHelper.CalculateTeamIdForGroupMember((ushort)(this.TeamId), this.MemberSeq);
                else
                    return this.TeamId;
            }
        }

        public Credentials()
            : base()
        {
            // MemberSeq starts at -1 so DeviceId and FQNTeamId fall back to CredentialsKey and
            // TeamId until a member is assigned.
            MemberSeq = -1;
            CredentialsKey = "";
            TeamDescription = "";
            IsGroup = false;
        }
        public Credentials(PrivilegesEntity privileges) : base(privileges)
        {
            MemberSeq = -1;
            CredentialsKey = "";
            TeamDescription = "";
            IsGroup = false;
        }
        public Credentials(Credentials credentials)
            : base(credentials)
        {
            MemberSeq = credentials.MemberSeq;
            CredentialsKey = credentials.CredentialsKey;
            TeamDescription = credentials.TeamDescription;
            IsGroup = credentials.IsGroup;
        }

        /// <summary>
        /// Each privilege maps to one category, and Group depends only on IsGroup; with no
        /// privileges and no group the list is empty.
        /// </summary>
        public List<CategoryEnum> GetSupportedCategoryList()
        {
            List<CategoryEnum> categories = new List<CategoryEnum>();
            if (this.HasPrivilege(Privileges.OfficialsVisible))
                categories.Add(CategoryEnum.Official);
            if (this.HasPrivilege(Privileges.MarshallsVisible))
                categories.Add(CategoryEnum.MotoMarshall);
            if (this.HasPrivilege(Privileges.MedicsVisible))
                categories.Add(CategoryEnum.Medic);
            if (this.HasPrivilege(Privileges.AllTeamsVisible))
                categories.Add(CategoryEnum.Team);
            if (IsGroup)
                categories.Add(CategoryEnum.Group);
            return categories;
        }

        public List<CategoryEnum> GetRightsForEvent(Event eventData)
        {
            // A null event, a different event id and an expired period all give the same empty
            // list, so callers cannot tell them apart.
            if (eventData != null && eventData.eventId == EventId && CheckValidPeriod())
                return GetSupportedCategoryList();
            else
                return new List<CategoryEnum>();
        }

        public bool CheckValidPeriod()
        {
            // One day is added so the credential lasts through its last day: a ValidTo at midnight
            // stays valid until midnight of the next day, compared against the UTC clock.
            return ((DateTime.UtcNow) < ValidTo.AddDays(1));
        }
    }
}
