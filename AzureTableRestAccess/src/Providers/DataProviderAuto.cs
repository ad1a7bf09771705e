/*
 * Lets callers read an event's teams, positions and notifications by event id alone. Each read
 * first gets the event's SAS keys from a key service over HTTP, then passes the key for the table
 * it needs to DataProvider. Only one event's keys are cached, and they are replaced when another
 * event is asked for or they are no longer valid. Privilege lookups fetch their own key on every
 * call.
 */
using System;
using System.Collections.Generic;
using AzureTableRestAccess.DomObjects;
using AzureTableRestAccess.Entities;
using DataUtils;
using Newtonsoft.Json;

namespace AzureTableRestAccess.Providers
{
    /// <summary>
    /// DataProvider without the SAS arguments: the keys come from the key service named by the
    /// setting LORDARIA_SAS_URL. An event's keys are kept while they are valid and the same event
    /// is asked for.
    /// </summary>
    public class DataProviderAuto
    {
        /// <summary>
        /// Used only when the LORDARIA_SAS_URL setting is absent.
        /// </summary>
        const string SasUrl = "http://eventstorage.example/sas";
        readonly DataProvider _provider = new DataProvider();
        readonly string _sasUrl = Environment.GetEnvironmentVariable("LORDARIA_SAS_URL") ?? SasUrl;
        /// <summary>
        /// Holds one event's keys at a time, so alternating between events refetches each time:
        /// asking for event 5, then 7, then 5 again makes three key requests.
        /// </summary>
        CachedEvtSasKeys _cachedKeys;

        public List<TeamData> GetTeams(int eventId, string filter = null)
        {
            return _provider.GetTeams(eventId, GetEventKeys(eventId).TeamData, filter);
        }

        public IEnumerable<TeamUpdateV2> GetPositions(int eventId, IEnumerable<ushort> teams = null)
        {
            return _provider.GetPositions(eventId, GetEventKeys(eventId).Positions, teams);
        }

        public IEnumerable<Notification> GetNotifications(int eventId, IEnumerable<ushort> teams)
        {
            return _provider.GetNotifications(eventId, GetEventKeys(eventId).Notifications, teams);
        }

        public IEnumerable<Notification> GetSystemNotifications(int eventId)
        {
            return _provider.GetSystemNotifications(eventId, GetEventKeys(eventId).Notifications);
        }

        /// <summary>
        /// Null when the key service cannot be reached; otherwise as DataProvider.GetMobilePrivileges.
        /// </summary>
        public PrivilegesEntity GetMobilePrivileges(string key)
        {
            string sasKey;
            try
            {
                // Fetched on every call, with no caching.
                sasKey = Get(_sasUrl + "/privileges");
            }
            catch (Exception)
            {
                // Any failure of the key request becomes null here, while failures inside
                // DataProvider still propagate.
                return null;
            }
            return _provider.GetMobilePrivileges(key, sasKey);
        }

        private SasKeysV2 GetEventKeys(int eventId)
        {
            var cached = _cachedKeys;
            // Refetches when nothing is cached yet, the event differs, or the cached keys report
            // themselves invalid.
            if (cached == null || cached.EventId != eventId || !cached.Keys.Valid())
            {
                // An unreachable service or bad JSON throws to the caller of GetTeams and the
                // other readers; nothing is caught here.
                cached = new CachedEvtSasKeys(eventId, JsonConvert.DeserializeObject<SasKeysV2>(Get($"{_sasUrl}/events/{eventId}")));
                _cachedKeys = cached;
            }
            return cached.Keys;
        }

        private string Get(string url)
        {
            // Blocks the calling thread on the shared HttpClient; GetStringAsync throws on a
            // non-success status.
            return AzureTableRest.Client.GetStringAsync(url).GetAwaiter().GetResult();
        }
    }
}
