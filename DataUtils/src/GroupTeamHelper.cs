/*
 * Expands a group entry into per-member identifiers: a group takes up to MaxGroupSize consecutive
 * team ids starting at its own id, and member strings get a "-seqNr" suffix. GetAllTeamIds returns
 * those consecutive ids lazily for the Group category and a single id for every other category.
 */
using System;
using System.Collections.Generic;


namespace DataUtils
{
    public static class GroupTeamHelper
    {
        public const ushort MaxGroupSize = 8;

        /// <summary>
        /// Adds the member's sequence number to the base id and caps it at the last slot, so teamId
        /// 100 gives 103 for seqNr 3 and 107 for seqNr 10.
        /// </summary>
        public static ushort CalculateTeamIdForGroupMember(ushort teamId, int seqNr)
        {
            if (seqNr < MaxGroupSize)
            {
                return (ushort)(teamId + seqNr);
            }
            else
            {
                return (ushort)(teamId + MaxGroupSize - 1); 
            }
        }

        /// <summary>
        /// Appends "-seqNr" to the value, so "X" with seqNr 2 gives "X-2";
        /// StartNumberForGroupMember uses the same format.
        /// </summary>
        public static string ImeiForGroupMember(string imei, int  seqNr)
        {
            return String.Format("{0}-{1}", imei, seqNr);
        }

        public static string StartNumberForGroupMember(string startNumber, int seqNr)
        {
            return String.Format("{0}-{1}", startNumber, seqNr);
        }

        public static IEnumerable<TeamIdInfo> GetAllGroupTeamIds(ushort teamId)
        {
            // Yields exactly MaxGroupSize entries with offsets 0 through 7, the same ids
            // CalculateTeamIdForGroupMember returns for those sequence numbers.
            for (int i = 0; i < MaxGroupSize; ++i)
            {
                yield return new TeamIdInfo((ushort)(teamId + i), i);
            }
        }

        public static IEnumerable<TeamIdInfo> GetAllTeamIds(TeamData team)
        {
            if (team.category.cat == CategoryEnum.Group)
            {
                foreach (var t in GroupTeamHelper.GetAllGroupTeamIds(team.teamId))
                    yield return t;
                yield break;
            }

            yield return new TeamIdInfo(team.teamId);
        }

        public static IEnumerable<TeamIdInfo> GetAllTeamIds(ushort teamId, CategoryEnum teamType)
        {
            if (teamType == CategoryEnum.Group)
            {
                foreach (var t in GroupTeamHelper.GetAllGroupTeamIds(teamId))
                    yield return t;
                yield break;
            }

            yield return new TeamIdInfo(teamId);
        }
    }
}
