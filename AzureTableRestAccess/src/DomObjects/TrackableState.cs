using AzureTableRestAccess.Entities;
using System.Linq.Expressions;

namespace AzureTableRestAccess.DomObjects
{
    /// <summary>
    /// Stored status integers are cast directly to this enum by ToPosition, so the numbers are part
    /// of the storage format and must not be renumbered. There is no member for 0.
    /// </summary>
    public enum TrackableState
    {
        /// <summary>
        /// Waiting for start
        /// </summary>
        DidNotStart = 1,

        /// <summary>
        /// Aborted
        /// </summary>
        DidNotFinish = 2,

        /// <summary>
        /// Got flag at non-authorized time
        /// </summary>
        Disqualified = 3,

        /// <summary>
        /// Finished
        /// </summary>
        Finished = 4,

        /// <summary>
        /// Trackable on its way
        /// </summary>
        Running = 5,

        /// <summary>
        /// Before GPS Timestamp is inside PreStartTimeWindow
        /// </summary>
        WarmingUp = 6,

        /// <summary>
        /// Running, but distance to route is above route.OffRouteLimit
        /// </summary>
        OffRoute = 7,

        /// <summary>
        /// No valid positions for 5 seconds
        /// </summary>
        NoSignal = 8
    }
}
