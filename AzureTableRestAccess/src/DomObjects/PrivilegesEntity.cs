/*
 * Privilege set that DataProvider builds from a MobilePrivileges row, with the row's booleans
 * folded into one Privileges flag value. IsEmpty stays true until a matching row has been copied
 * in, so callers can tell a found grant from a default.
 */
using System;
using System.Xml.Serialization;
using AzureTableRestAccess.Entities;
using DataUtils;

namespace AzureTableRestAccess.DomObjects
{
    [XmlRoot(IsNullable = false)]
    public class PrivilegesEntity : ICustomSerializable
    {
        /// <summary>
        /// Shared static instance whose Token is String.Empty, while the parameterless constructor
        /// leaves Token null.
        /// </summary>
        static public PrivilegesEntity Empty = new PrivilegesEntity { EventId = 0, TeamId = 0, IsEmpty = true, Token = String.Empty, Flags = Privileges.None, ValidTo = DateTime.MinValue};
        public int EventId { get; set; }
        public int TeamId { get; set; }
        public DateTime ValidTo { get; set; }
        public Privileges Flags { get; set; }
        public string Token { get; set; }
        public bool IsEmpty { get; set; }

        public PrivilegesEntity()
        {
            Flags = Privileges.None;
            IsEmpty = true;
        }

        public PrivilegesEntity(PrivilegesEntity priv)
        {
            EventId = priv.EventId;
            TeamId = priv.TeamId;
            ValidTo = priv.ValidTo;
            Flags = priv.Flags;
            Token = priv.Token;
            IsEmpty = priv.IsEmpty;
        }

        /// <summary>
        /// True only when every bit of test is also set in Flags, so a combined value requires all
        /// of its flags.
        /// </summary>
        public bool HasPrivilege(Privileges test)
        {
            return Flags.HasFlag(test);
        }

        public void Serialize(System.IO.BinaryWriter br)
        {
        }

        public bool Deserialize(System.IO.BinaryReader br)
        {
            return false;
        }
    }
}
