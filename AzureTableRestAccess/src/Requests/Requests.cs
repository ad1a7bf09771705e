/*
 * Declares enums for request verbs, request outcomes and the kinds of notifications and incidents.
 */
using DataUtils;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace AzureTableRestAccess.Requests
{
    /// <summary>
    /// The members have no explicit values, so Get is 0 and Head is 5, and reordering them changes
    /// their numbers.
    /// </summary>
    public enum OperationType
    {
        Get,
        Post,
        Put,
        Delete,
        Merge,
        Head
    }

    /// <summary>
    /// Response status for web service request
    /// </summary>
    public enum OperationResult
    {
        Ok,
        ResourceDoesNotExist,
        Failed
    }
}

namespace AzureTableRestAccess.DomObjects
{
    /// <summary>
    /// Domain object for informations and incidents 
    /// </summary>
    public enum InformationType
    {
        /// <summary>
        /// ToNotification casts raw incident integers to these values, numbered from 1.
        /// </summary>
        NoMovementIncident = 1,
        SosIncident = 2,
        GotLeadershipNotification = 3,
        LostLeadershipNotification = 4,
        MaximumLateOnTrackNotification = 5,
        NewMeasurementNotification = 6,
        NoTrackerSignalNotification = 7,
        OffRoutelNotification = 8,
        RankingChangeNotification = 9,
        NewTeamsConfigurationAvailableNotification = 10,
        NewRoutesConfigurationAvailableNotification = 11
    };
}
