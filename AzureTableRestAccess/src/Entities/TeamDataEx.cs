/*
 * Stored extended team profile, one row per team in partition "1" with the team id as RowKey.
 * Besides display fields it carries ten fixed member slots, each with a name, an optional age, an
 * optional birth date and a country, plus an optional sorting priority. Equality and hashing look
 * only at TeamId, Public, StartNumber and Name, so rows that differ in any other field still count
 * as equal in sets and dictionaries. DataProvider.GetTeams reads these rows and converts each into
 * a TeamData.
 */
using System;
using Foundation;

namespace AzureTableRestAccess.Entities
{
    [Preserve(AllMembers = true)]
    public class TeamDataEx : TableEntity
    {
        // RowKey -> TeamId

        public int TeamId { get; set; }

        public string Description { get; set; }
        public string Image { get; set; }
        public string StartNumber { get; set; }
        public string Name { get; set; }
        public string CountryShort { get; set; }
        public string Link { get; set; }
        public string IconImage { get; set; }
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Each type code is stored next to a separate name string.
        /// </summary>
        public int PositioningType { get; set; }
        public string PositioningTypeName { get; set; }

        public int PushPinType { get; set; }
        public string PushPinTypeName { get; set; }

        public bool Public { get; set; }

        public string CategoryName { get; set; }
        public int CategoryType { get; set; }
        public string CategoryTypeName { get; set; }

        /// <summary>
        /// Member slots 1 to 10 share one layout; age and birth date are nullable, so an empty or
        /// partly filled slot stores no value for them.
        /// </summary>
        public string Member1Name { get; set; }
        public Nullable<int> Member1Age { get; set; }
        public Nullable<DateTime> Member1BirthDate { get; set; }
        public string Member1CountryShort { get; set; }

        public string Member2Name { get; set; }
        public Nullable<int> Member2Age { get; set; }
        public Nullable<DateTime> Member2BirthDate { get; set; }
        public string Member2CountryShort { get; set; }

        public string Member3Name { get; set; }
        public Nullable<int> Member3Age { get; set; }
        public Nullable<DateTime> Member3BirthDate { get; set; }
        public string Member3CountryShort { get; set; }

        public string Member4Name { get; set; }
        public Nullable<int> Member4Age { get; set; }
        public Nullable<DateTime> Member4BirthDate { get; set; }
        public string Member4CountryShort { get; set; }

        public string Member5Name { get; set; }
        public Nullable<int> Member5Age { get; set; }
        public Nullable<DateTime> Member5BirthDate { get; set; }
        public string Member5CountryShort { get; set; }

        public string Member6Name { get; set; }
        public Nullable<int> Member6Age { get; set; }
        public Nullable<DateTime> Member6BirthDate { get; set; }
        public string Member6CountryShort { get; set; }

        public string Member7Name { get; set; }
        public Nullable<int> Member7Age { get; set; }
        public Nullable<DateTime> Member7BirthDate { get; set; }
        public string Member7CountryShort { get; set; }

        public string Member8Name { get; set; }
        public Nullable<int> Member8Age { get; set; }
        public Nullable<DateTime> Member8BirthDate { get; set; }
        public string Member8CountryShort { get; set; }

        public string Member9Name { get; set; }
        public Nullable<int> Member9Age { get; set; }
        public Nullable<DateTime> Member9BirthDate { get; set; }
        public string Member9CountryShort { get; set; }

        public string Member10Name { get; set; }
        public Nullable<int> Member10Age { get; set; }
        public Nullable<DateTime> Member10BirthDate { get; set; }
        public string Member10CountryShort { get; set; }

        /// <summary>
        /// Nullable, so a row without a priority can be told apart from priority 0.
        /// </summary>
        public Nullable<int> SortingPriority { get; set; }


        public TeamDataEx()
        {
            PartitionKey = "1"; 
        }

        /// <summary>
        /// Sets TeamId and RowKey together; teamId 15 gives RowKey "15".
        /// </summary>
        public TeamDataEx(int teamId)
            : this()
        {
            TeamId = teamId;
            RowKey = teamId.ToString();
        }

        /// <summary>
        /// XORs the hashes of the same four fields Equals compares, using 0 for a null StartNumber
        /// or Name, so equal objects always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return TeamId.GetHashCode() ^ Public.GetHashCode() ^
                   (StartNumber == null ? 0 : StartNumber.GetHashCode()) ^
                   (Name == null ? 0 : Name.GetHashCode());
        }

        /// <summary>
        /// Null or a non-TeamDataEx argument gives false; static object.Equals lets either string
        /// be null, and two nulls match.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as TeamDataEx;
            return other != null &&
                   TeamId.Equals(other.TeamId) &&
                   Public.Equals(other.Public) &&
                   Equals(StartNumber, other.StartNumber) &&
                   Equals(Name, other.Name);
        }
    }
}
