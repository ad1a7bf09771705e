/*
 * Reads event data from Azure table storage and turns the stored rows into domain objects. Each
 * public reader builds a table name from the event id, adds an optional OData filter and calls
 * Select, which blocks and follows continuation URLs until every page is loaded. ObjectConverters
 * converts the rows and null results are dropped; notifications are also filtered through
 * InformationExtensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AzureTableRestAccess.DataTransform;
using AzureTableRestAccess.Entities;
using AzureTableRestAccess.Requests;
using System.Globalization;
using AzureTableRestAccess.DomObjects;
using DataUtils;

namespace AzureTableRestAccess.Providers
{
    public class DataProvider
    {
        const string Storage = "lordariastorage";
        readonly AzureTableRest _tables;

        public int MaxTeams { get; set; }

        public DataProvider()
        {
            var storageHelper = new AzureStorageHelper(Storage);
            _tables = new AzureTableRest(storageHelper);
            this.MaxTeams = 20;
        }

        /// <summary>
        /// The table name is Event{id}TeamData, for example "Event42TeamData". Returns a List,
        /// while the other readers return arrays.
        /// </summary>
        public List<TeamData> GetTeams(int eventId,  string sasKey, string filter = null)
        {
            return this.Select<TeamDataEx>($"Event{MakeEvtId(eventId)}TeamData", sasKey, filter)
                .Select(t => ObjectConverters.ToTeam(t)).Where(t => t != null).ToList();  
        }

        public IEnumerable<TeamUpdate> GetPositionsLegacy(int eventId, string sasKey, string filter = null)
        {
            return this.Select<TeamPosition>($"Event{MakeEvtId(eventId)}Positions", sasKey, filter).Select(t => ObjectConverters.ToPosition(t)).Where(t => t != null).ToArray();
        }

        public IEnumerable<TeamUpdateV2> GetPositions(int eventId, string sasKey, IEnumerable<ushort> teams = null)
        {
            var filter = MakeTeamFilter(teams);
            return this.Select<TeamPositionV2>($"Event{MakeEvtId(eventId)}PositionsV2", sasKey, filter).Select(t => ObjectConverters.ToPosition(t)).Where(t => t != null).ToArray();
        }

        /// <summary>
        /// Team rows come back together with the id 0 rows. Dispatcher-only incidents are removed
        /// before returning.
        /// </summary>
        public IEnumerable<Notification> GetNotifications( int eventId, string sasKey, IEnumerable<ushort> teams)
        {
            var filter = MakeTeamFilter(teams);
            return this.Select<NotificationIncident>($"Event{MakeEvtId(eventId)}NotificationsAndIncidents", sasKey, filter).Select(t => ObjectConverters.ToNotification(t)).Where(t=>t!=null && !t.Information.IsDispatcherOnly()).ToArray();
        }

        public IEnumerable<Notification> GetSystemNotifications(int eventId, string sasKey)
        {
            var filter = $"(TrackableObjectId eq 0)";
            return this.Select<NotificationIncident>($"Event{MakeEvtId(eventId)}NotificationsAndIncidents", sasKey, filter).Select(t => ObjectConverters.ToNotification(t)).Where(t => t != null && t.Information.IsReloadCommand()).ToArray();
        }

        /// <summary>
        /// Any exception, a failed query included, yields a fresh PrivilegesEntity with IsEmpty
        /// true, and nothing is thrown to the caller.
        /// </summary>
        public PrivilegesEntity GetMobilePrivileges(string key, string sasKey)
        {
            try
            {
                return GetMobilePrivilegesInternal(key, sasKey);
            }
            catch(Exception) {
            }
            return new PrivilegesEntity();
        }

        public IEnumerable<MobilePrivileges> GetPrivileges(string sasKey, string filter = null)
        {
            return this.Select<MobilePrivileges>("MobilePrivileges", sasKey, filter);
        }

        /// <summary>
        /// IsEmpty is true from the constructor and is set false only when a row is found. Only the
        /// first matching row is used.
        /// </summary>
        private PrivilegesEntity GetMobilePrivilegesInternal(string key, string sasKey)
        {
            var privs = new PrivilegesEntity
            {
                EventId = 0,
                TeamId = 0,
                ValidTo = DateTime.MinValue
            };

            // Quotes are doubled for the OData string literal, so key a'b becomes RowKey eq
            // 'a''b'.
            var filter = $"RowKey eq '{key?.Replace("'", "''")}'";

            var priv = GetPrivileges(sasKey, filter)?.FirstOrDefault();
            if (priv != null)
            {
                privs.EventId = priv.EventId;
                privs.TeamId = priv.TeamId;
                privs.ValidTo = priv.ValidTo;
                // Each true switch adds one flag: TeamsVisible and MessagingEnabled give
                // AllTeamsVisible | Messaging, and all false gives 0.
                privs.Flags =
                    (priv.TeamsVisible ? Privileges.AllTeamsVisible : 0) |
                    (priv.MarshallsVisible ? Privileges.MarshallsVisible : 0) |
                    (priv.MedicsVisible ? Privileges.MedicsVisible : 0) |
                    (priv.OfficialsVisible ? Privileges.OfficialsVisible : 0) |
                    (priv.TrackingEnabled ? Privileges.TrackingEnabled : 0) |
                    (priv.MessagingEnabled ? Privileges.Messaging : 0);
                privs.IsEmpty = false;
            }
            return privs;
        }

        /// <summary>
        /// Azure table names are alphanumeric, so a minus sign is spelled out: 42 gives "42" and -3
        /// gives "Minus3". int.MinValue makes Math.Abs throw OverflowException.
        /// </summary>
        private string MakeEvtId(int eventId)
        {
            return eventId >= 0 ? eventId.ToString(CultureInfo.InvariantCulture) : "Minus" + Math.Abs(eventId);
        }

        private string MakeTeamFilter(IEnumerable<ushort> teams)
        {
            var ids = teams as ushort[] ?? teams?.ToArray();

            // Teams 5 and 7 give "(TrackableObjectId eq 5) or (TrackableObjectId eq 7) or
            // (TrackableObjectId eq 0)", with id 0 always appended. A null or empty list returns
            // null.
            if (ids != null && ids.Any())
            {
                var or = ids.Select(t => $"(TrackableObjectId eq {t})").Concat(new[] { "(TrackableObjectId eq 0)" });
                return string.Join(" or ", or);
            }
            return null;
        }

        private IEnumerable<T> Select<T>(string table, string sas, string filter)
        {
            try
            {
                var list = new List<T>();
                // .Result blocks until each page arrives. The first call passes table, SAS and
                // filter, and later calls pass only the continuation URL.
                var result =  _tables.SelectEntitiesAsync<T>(table, sas, filter).Result;
                list.AddRange(result.Collection);
                while (!result.Completed)
                {
                    result =  _tables.SelectEntitiesAsync<T>(result.ContinuationUrl).Result;
                    list.AddRange(result.Collection);
                }
                return list;
            }
            catch (Exception e)
            {
                // Blocking on .Result wraps failures in AggregateException, so this throws the
                // exception that ExceptionUtil.ExtractInnerMost picks from it.
                throw ExceptionUtil.ExtractInnerMost(e);
            }
        }
    }
}
