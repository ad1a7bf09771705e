/*
 * Holds four access strings, one per named table group.
 */
using System;
using Foundation;

namespace AzureTableRestAccess.Entities
{
    [Preserve(AllMembers = true)]
    public class SasKeysV2
    {
        public string TeamData { get; set; }
        public string FixPoints { get; set; }
        public string Positions { get; set; }
        public string Notifications { get; set; }

        /// <summary>
        /// True only when all four strings are non-null and non-empty; whitespace-only values still
        /// count as set.
        /// </summary>
        public bool Valid()
        {
            return !String.IsNullOrEmpty(TeamData)
                && !String.IsNullOrEmpty(FixPoints)
                && !String.IsNullOrEmpty(Positions)
                && !String.IsNullOrEmpty(Notifications);
        }
    }
}
