using System;

namespace AzureTableRestAccess.Entities
{
    /// <summary>
    /// List of all possible roles for a team. All are possible currently (18,03,2019)
    /// </summary>
    [Flags]
    public enum Privileges
    {
        /// <summary>
        /// This is a flags enum, so each value must be a distinct power of two. Roles combine with
        /// bitwise OR, and the next new value would be 256.
        /// </summary>
        None = 0,
        OfficialsVisible = 1,
        MarshallsVisible= 2,
        MedicsVisible = 4,
        AllTeamsVisible = 8,

        TrackingEnabled = 16,

        DispoMode = 32,
        Messaging = 64,
        HistoryDisabled = 128
    }
}
