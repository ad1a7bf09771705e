/*
 * Keeps the client-side state of one tracked event: the event list, and for the chosen event its
 * route, teams, results, messages, sponsors and live positions, each held in an ObjectState that
 * listeners watch. Init starts a timer that polls the event list every three seconds until a list
 * arrives. SelectEvent then clears old data, loads the stored per-event configuration, and
 * StartEventMonitoring fetches the teams on a task, after which a timer polls positions every
 * updateInterval milliseconds. Route, team and results data that arrive are stamped, written to
 * the cache folder, and their times saved into eventConfiguration, so later loads can use the
 * cache. Shared dictionaries and lists are rebuilt under lock(this) and swapped in whole, and a
 * fetch's reply is applied only while currentEvent still has the eventId captured before the
 * fetch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using AzureTableRestAccess;
using AzureTableRestAccess.Providers;
using AzureTableRestAccess.DomObjects;

namespace DataUtils
{
    /// <summary>
    /// Timer callbacks and Task.Factory tasks call into this class on pool threads, which is why
    /// the team, result, route and position state is changed under lock(this).
    /// </summary>
    public class DataEngine
    {
        /// <summary>
        /// Raised with the caught exception when a position fetch on the polling task throws.
        /// </summary>
        public event ConnectionIssueNotify OnConnectionFail;
        /// <summary>
        /// OnDataBeginCleared fires before Clear wipes the per-event data, and OnDataCleared fires
        /// after it.
        /// </summary>
        public event ObjectUpdateNotify OnDataBeginCleared;
        public event ObjectUpdateNotify OnDataCleared;

        /// <summary>
        /// Base for the event list and the per-event folders; Init replaces it, and SelectEvent
        /// builds eventUrl as rootUrl + "/" + the event's folderName.
        /// </summary>
        private string rootUrl = "http://tracking.example/events/Rel2/";
        private string eventUrl = "";

        /// <summary>
        /// Position polling period in milliseconds, 60000 being one minute;
        /// HandlePositionsUpdateReceived sets it from a value in seconds times 1000.
        /// </summary>
        int updateInterval = 60000;

        /// <summary>
        /// Starts with an empty EventList so SelectEvent and FindEventByName can enumerate events
        /// before the first download arrives.
        /// </summary>
        public ObjectState<EventList> events = new ObjectState<EventList>(new EventList(), ObjectStateEnum.Unknown);
        public ObjectState<Route> route = new ObjectState<Route>();
        public ObjectState<TeamList> teams = new ObjectState<TeamList>();
        public List<TeamData> allTeams = new List<TeamData>();
        /// <summary>
        /// Team ids whose positions are requested; after LoadEventConfiguration this is the same
        /// list instance as eventConfiguration.selectedTeams.
        /// </summary>
        public List<int> selectedTeams = new List<int>();
        public ObjectState<Results> results = new ObjectState<Results>();
        public ObjectState<MessageList> messages = new ObjectState<MessageList>();
        public ObjectState<SponsorList> sponsors = new ObjectState<SponsorList>();
        public ObjectState<PositionsUpdate> positions = new ObjectState<PositionsUpdate>();

        /// <summary>
        /// TeamInfos holds only visible teams that are also selected. TeamCategories has one list
        /// of team ids per category, at the position CategoryIdx gives for the category name, and
        /// CategoryNames is parallel to it.
        /// </summary>
        public Dictionary<int, TeamInfo> TeamInfos = new Dictionary<int, TeamInfo>();
        public List<List<int>> TeamCategories = new List<List<int>>();
        public Dictionary<string, int> CategoryIdx = new Dictionary<string, int>();
        public List<string> CategoryNames = new List<string>();
        /// <summary>
        /// Cumulative route distance at each stage boundary: entry 0 is 0.0 and each later entry
        /// adds one stage's distance, so it has one more entry than the route has stages.
        /// </summary>
        public List<double> FixpointDistances = new List<double>();
        public EventConfiguration eventConfiguration = new EventConfiguration();

        /// <summary>
        /// -1 means no limit on selected teams; a positive value is the event's maximum.
        /// </summary>
        public int MAX_SELECTION = -1;

        public string cacheLocation = "";
        public Event currentEvent;

        public DataProviderAuto tableDataRest;

        /// <summary>
        /// Categories whose non-public teams are still shown; ReloadTeamList filters on it.
        /// </summary>
        List<CategoryEnum> supportedAdditionalCategories = new List<CategoryEnum>();
        /// <summary>
        /// Push-pin profile per category position, parsed from currentEvent.categoryProfiles by
        /// LoadProfiles.
        /// </summary>
        List<int> categoryProfiles = new List<int>();

        /// <summary>
        /// Position poll timer; it is null whenever monitoring is stopped, which Resume relies on.
        /// </summary>
        private Timer timer;
        private Timer eventListTimer;

        public bool cacheEnabled;

        /// <summary>
        /// While true, PositionsUpdateThread returns without fetching, although the timer keeps
        /// firing.
        /// </summary>
        public bool isPaused = false;

        /// <summary>
        /// Must run before SelectEvent, because tableDataRest is created here. The event list timer
        /// fires at once (due time 0) and then every 3000 ms until HandleEventListReceived disposes
        /// it.
        /// </summary>
        public void Init(string _rootUrl)
        {
            rootUrl = _rootUrl;
            tableDataRest = new AzureTableRestAccess.Providers.DataProviderAuto();
            eventListTimer = new Timer(EventListRequestThread, null, 0, 3000);
        }

        void EventListRequestThread(object state)
        {
            // DateTime.Now.Ticks is appended as a query value so each request URL differs and an
            // HTTP cache does not answer with an earlier copy.
            Loader.RequestObjectFromUrl<EventList>(rootUrl + "/events2.xml?x=" + DateTime.Now.Ticks.ToString(), HandleEventListReceived, SerializationMode.Xml);
        }

        /// <summary>
        /// Stops both the position timer and the event list timer; each is set to null so a second
        /// Stop does nothing.
        /// </summary>
        public void Stop()
        {
            StopEventMonitoring();
            // The event list stops asking too, when it has not loaded yet
            if (eventListTimer != null)
            {
                eventListTimer.Dispose();
                eventListTimer = null;
            }
        }


        /// <summary>
        /// Maps each team's passing time at time station idx to its team id, negated when that time
        /// is estimated. It needs results.Value loaded and an idx within FixpointDistances. Because
        /// teams are taken in time order and the dictionary is filled in that order, enumerating
        /// the result yields passing order.
        /// </summary>
        public Dictionary<DateTime, int> GetTSResult(int idx)
        {
            Dictionary<DateTime, int> rs = new Dictionary<DateTime, int>();

            int ticks = 0;
            double fromLen = FixpointDistances[idx];
            double toLen = idx + 1 < FixpointDistances.Count ? FixpointDistances[idx + 1] : double.MaxValue;

            // Taken in the order of passing this station, so the rows come in time order.
            foreach (TeamResult r in results.Value.teamResultList.OrderBy(r => idx < r.timeOnTimestations.Count ? r.timeOnTimestations[idx] : DateTime.MaxValue))
            {
                // Teams without a time for this station were sorted last using DateTime.MaxValue
                // and are skipped here.
                if (idx >= r.timeOnTimestations.Count)
                    continue;

                // The sign carries the kind of time: team 7 with an estimated time is stored as
                // -7, and with a measured time as 7.
                int value = r.KindOfTimesOnTimestations[idx] == TypeOfDataEnum.Estimated ? -r.teamId : r.teamId;

                // Equal passing times would collide as keys, so later ones are moved by a counter
                // shared across all collisions. For example, if three teams pass at the same
                // instant, the second gets +1 tick and the third +2 ticks.
                if (rs.ContainsKey(r.timeOnTimestations[idx]))
                    rs.Add(r.timeOnTimestations[idx].AddTicks(++ticks), value);
                else
                    rs.Add(r.timeOnTimestations[idx], value);              
            }

            return rs;
        }

        /// <summary>
        /// The filter is matched against upper-cased name, start number and member names, so it has
        /// to be given in upper case to match letters; a team matches if any one of these contains
        /// it.
        /// </summary>
        public List<TeamData> SearchTeams(string filter)
        {
            return allTeams.Where(t => t.name.ToUpper().Contains(filter) || t.startNumber.ToUpper().Contains(filter) || t.members.Any(m => m.name.ToUpper().Contains(filter))).ToList();
        }

        /// <summary>
        /// A team counts as on the map only with an update, a position away from 0,0 and a status
        /// of Running, NotUpToDate or Offroad; finished, disqualified and similar teams are left
        /// off.
        /// </summary>
        public static bool IsTeamOnTheMap(TeamInfo team)
        {
            if (team != null && team.update != null && HasTeamPosition(team))
            {
                if (team.update.status == TrackerStatusEnum.Running || team.update.status == TrackerStatusEnum.NotUpToDate || team.update.status == TrackerStatusEnum.Offroad)
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// Does no null checks itself; callers must make sure team.update is set, as IsTeamOnTheMap
        /// does before calling.
        /// </summary>
        public static bool HasTeamPosition(TeamInfo team)
        {
            return HasTeamPosition(team.update.PositionOnRoute);
        }

        /// <summary>
        /// Coordinates within 0.0001 degrees of zero on both axes count as no position. This
        /// includes the 0,0,0 placeholder that GetTeamUpdate creates.
        /// </summary>
        public static bool HasTeamPosition(GPSposition pos)
        {     
            return Math.Abs(pos.lat) > 0.0001 || Math.Abs(pos.lon) > 0.0001;
        }

        /// <summary>
        /// A rank of 0 means the team has no valid rank.
        /// </summary>
        public static bool IsTeamRankValid(TeamInfo team)
        {
            return team != null && team.update != null && team.update.rank != 0;
        }
        
        /// <summary>
        /// Parses the comma-separated profile list, skipping entries that are not integers, so
        /// later entries move up a place: "3,1,x,2" gives [3,1,2]. The list is empty when the event
        /// has no profile string.
        /// </summary>
        private void LoadProfiles()
        {
            categoryProfiles.Clear();
            if (currentEvent != null && currentEvent.categoryProfiles != null && currentEvent.categoryProfiles != "")
            {
                string[] profiles = currentEvent.categoryProfiles.Trim().Split(',');
                int prof = 0;
                foreach (string p in profiles)
                {
                    if (int.TryParse(p, out prof))
                        categoryProfiles.Add(prof);
                }                
            }
        }

        /// <summary>
        /// Looks up the team's category position and returns the profile at that position, or the
        /// position itself when no profile exists there. For example, with profiles [3,1], category
        /// 0 gives 3 and category 2 gives 2. A category name missing from CategoryIdx throws
        /// KeyNotFoundException.
        /// </summary>
        public int GetTeamPushPinIdx(TeamData t)
        {
            int idx = CategoryIdx[t.category.name];
            if (idx < categoryProfiles.Count)
                return categoryProfiles[idx];
            return idx;
        }

        /// <summary>
        /// Display text for a tracker status; Hidden shows as "unknown", while Unknown and any
        /// unlisted value show as "no signal".
        /// </summary>
        public static string GetTrackerStatusName(TrackerStatusEnum status)
        {
            switch (status)
            {
                case TrackerStatusEnum.Disqualified:
                    return "disqualified";
                case TrackerStatusEnum.DoesNotFinished:
                    return "DNF";
                case TrackerStatusEnum.DoesNotStart:
                    return "DNS";
                case TrackerStatusEnum.Finished:
                    return "finished";
                case TrackerStatusEnum.Hidden:
                    return "unknown";
                case TrackerStatusEnum.NotUpToDate:
                    return "no signal";
                case TrackerStatusEnum.Offroad:
                    return "off route";
                case TrackerStatusEnum.ReadyToGo:
                    return "ready";
                case TrackerStatusEnum.Running:
                    return "running";
                case TrackerStatusEnum.Unknown:
                    return "no signal";
                default:
                    return "no signal";
            }
        }

        /// <summary>
        /// Reads &lt;folderName&gt;&lt;eventId&gt;.xml from cacheLocation and falls back to a fresh
        /// EventConfiguration when nothing is stored. It requires currentEvent to be set.
        /// </summary>
        public void LoadEventConfiguration()
        {            
            lock (eventConfiguration)
            {
                ConsoleProxy.WriteLine("Loading event configuration: {0}", currentEvent.folderName + currentEvent.eventId.ToString() + ".xml");
                EventConfiguration temp = 
                    Loader.GetObjectFromFile<EventConfiguration>(PathProxy.Combine(cacheLocation, currentEvent.folderName + currentEvent.eventId.ToString() + ".xml"), SerializationMode.Xml);

                if (temp != null)
                {
                    eventConfiguration = temp;
                }
                else
                {
                    ConsoleProxy.WriteLine("Not found stored configuration");
                    eventConfiguration = new EventConfiguration();
                }

                // An event is forced inactive and untracked once a full day has passed since its
                // endDate; for example, an event ending at noon is switched off from noon the next
                // day.
                if (DateTime.UtcNow >= currentEvent.endDate.AddDays(1))
                {
                    eventConfiguration.isActivated = false;
                    eventConfiguration.isTracked = false;
                }

                // The two names now share one list, so later edits to selectedTeams are what
                // SaveEventConfiguration writes back.
                selectedTeams = eventConfiguration.selectedTeams;
                
            }

            ConsoleProxy.WriteLine("Event configuration [ key={0}, isTracked={1}, isActive={2}, route={3}, teams={4}, result={5} ]",
                eventConfiguration.credentials == null ? "" : eventConfiguration.credentials.CredentialsKey,
                eventConfiguration.isTracked,
                eventConfiguration.isActivated,
                eventConfiguration.routeModTime,
                eventConfiguration.teamListModTime,
                eventConfiguration.resultsModTime);
        }

        /// <summary>
        /// Copies the current selection into the configuration and writes it to the same per-event
        /// XML path that LoadEventConfiguration reads, returning Loader.SaveObject's result.
        /// </summary>
        public bool SaveEventConfiguration()
        {
            bool result = false;
                        
            lock (eventConfiguration)
            {
                eventConfiguration.selectedTeams = selectedTeams;
                
                ConsoleProxy.WriteLine("Storing event configuration: {0}", currentEvent.folderName + ".xml");
                result = Loader.SaveObject<EventConfiguration>(eventConfiguration, PathProxy.Combine(cacheLocation, currentEvent.folderName + currentEvent.eventId.ToString() + ".xml"), SerializationMode.Xml);
            }

            return result;
        }

        /// <summary>
        /// Returns false without doing anything when the named event is already current or is not
        /// in the list. The order matters: polling stops and Clear runs before currentEvent is set,
        /// since Clear nulls currentEvent. The configuration then loads before the profiles, and
        /// monitoring starts last, because it reads eventUrl and currentEvent.
        /// </summary>
        public bool SelectEvent(string eventName)
        {
            if (currentEvent == null || currentEvent.name != eventName)
            {
                foreach (Event e in events.Value.events)
                {
                    if (e.name == eventName)
                    {
                        StopEventMonitoring();
                        Clear();
                        currentEvent = e;
                        // Values of 0 or below become -1, meaning no selection limit.
                        MAX_SELECTION = e.maxSelectedTeams <= 0 ? -1 : e.maxSelectedTeams;
                        
                        eventUrl = rootUrl + "/" + e.folderName;
                        LoadEventConfiguration();
                        LoadProfiles();
                        StartEventMonitoring();

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null for a null name or when no event matches; otherwise the first event with
        /// that name.
        /// </summary>
        public Event FindEventByName(string name)
        {
            if (name == null)
                return null;
            return events.Value.events.FirstOrDefault(e => e.name == name);
        }
        /// <summary>
        /// Same steps as SelectEvent(string), except that the rights are stored before
        /// StartEventMonitoring, so the first team list is already filtered by them.
        /// </summary>
        public bool SelectEvent(string eventName, List<CategoryEnum> rights)
        {
            if (currentEvent == null || currentEvent.name != eventName)
            {
                foreach (Event e in events.Value.events)
                {
                    if (e.name == eventName)
                    {
                        StopEventMonitoring();
                        Clear();
                        currentEvent = e;
                        MAX_SELECTION = e.maxSelectedTeams <= 0 ? -1 : e.maxSelectedTeams;

                        eventUrl = rootUrl + "/" + e.folderName;
                        LoadEventConfiguration();
                        LoadProfiles();
                        supportedAdditionalCategories = rights;
                        StartEventMonitoring();

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Linear search of the loaded results; returns null when the team has no result.
        /// </summary>
        TeamResult GetTeamResult(int nr)
        {
            foreach (TeamResult t in results.Value.teamResultList)
            {
                if (nr == t.teamId)
                    return t;
            }
            return null;
        }

        /// <summary>
        /// When the team has no update yet, a placeholder with Unknown status and zero positions is
        /// returned, which HasTeamPosition reads as no position.
        /// </summary>
        TeamUpdate GetTeamUpdate(int nr)
        {
            foreach (TeamUpdate tu in positions.Value.TeamUpdateList)
            {
                if (nr == tu.teamId)
                    return tu;
            }
            return new TeamUpdate() { teamId = (ushort)nr, status = TrackerStatusEnum.Unknown, PositionOnRoute = new GPSposition(0, 0, 0), RawPosition = new GPSposition(0, 0, 0), GPSTimeUTC = DateTime.UtcNow };
        }

        /// <summary>
        /// Empties every per-event collection and ObjectState and nulls currentEvent, with the
        /// begin and end events fired around it. The event list and eventConfiguration are kept.
        /// </summary>
        private void Clear()
        {
            if (OnDataBeginCleared != null)
                OnDataBeginCleared();

            currentEvent = null;

            route.Clear();
                        
            TeamInfos.Clear();
            TeamCategories.Clear();
            CategoryIdx.Clear();
            CategoryNames.Clear();
            categoryProfiles.Clear();
            allTeams.Clear();
            selectedTeams.Clear();

            teams.Clear();
            results.Clear();

            messages.Clear();
            positions.Clear();
            sponsors.Clear();

            if (OnDataCleared != null)
                OnDataCleared();
        }

        private void StopEventMonitoring()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Clears the pause flag and, when a position timer exists, polls at once instead of
        /// waiting up to updateInterval.
        /// </summary>
        public void Resume()
        {
            isPaused = false;
            // An immediate refresh runs only when monitoring is active, meaning after
            // StartEventMonitoring's team fetch has set up the timer.
            if (timer != null)
                PositionsUpdateThread(null);
        }

        public void Pause()
        {
            isPaused = true;
        }

        /// <summary>
        /// Team fetching runs on a task, and the position timer is created only after that team
        /// list has been applied. Route and results are requested through Loader alongside it.
        /// </summary>
        private void StartEventMonitoring()
        {
            StopEventMonitoring();
            Task.Factory.StartNew(() =>
            {
                TeamList teams = new TeamList();
                // The event id is captured before the blocking fetch and compared afterwards, so
                // teams fetched for an event that has since been replaced are not applied.
                ushort eventId = currentEvent.eventId;
                teams.teams = tableDataRest.GetTeams((int)currentEvent.eventId, null);
                if (eventId == currentEvent.eventId)
                {
                    HandleTeamListReceived2(teams);

                    // The same event chosen again while its first fetch ran: that fetch's timer goes
                    StopEventMonitoring();
                    // Due time 0 makes the first position poll run immediately, then every
                    // updateInterval milliseconds.
                    timer = new Timer(PositionsUpdateThread, null, 0, updateInterval);
                }
            });

            Loader.RequestObjectFromUrl<Route>(eventUrl + "/route.dat?x=" + DateTime.Now.Ticks.ToString(), HandleRouteReceived2, SerializationMode.CustomBin);
            Loader.RequestObjectFromUrl<Results>(eventUrl + "/results.dat?x=" + DateTime.Now.Ticks.ToString(), HandleResultsReceived, SerializationMode.CustomBin);

        }

        /// <summary>
        /// Builds the request with 0 in slot 0, which asks for the control entry, followed by the
        /// selected team ids; for example, selection [12, 40] gives [0, 12, 40].
        /// </summary>
        private void PositionsUpdateThread(object obj)
        {
            if (isPaused)
                return;

            ushort[] request = new ushort[selectedTeams.Count + 1];
            request[0] = 0; // use 0 for route
            for (int i = 1; i < request.Count(); i++)
                request[i] = (ushort)selectedTeams[i - 1]; 

            // The fetch runs on a task, and any exception it throws is handed to OnConnectionFail
            // instead of leaving the task.
            Task.Factory.StartNew(() =>
            {
                try
                {

                    // The captured id guards against applying positions after another event was
                    // selected during the fetch.
                    ushort eventId = currentEvent.eventId;
                    IEnumerable<TeamUpdateV2> updates = tableDataRest.GetPositions((int)currentEvent.eventId, request);
                    if (eventId == currentEvent.eventId)
                        HandlePositionsUpdateReceived2(updates);

                }
                 catch (Exception e)
                {
                    if (OnConnectionFail != null)
                        OnConnectionFail(e);
                }
            });
        }

        /// <summary>
        /// Splits the entry with TeamId 0, the control entry, from the team entries. Each team
        /// entry is converted, attached to its TeamInfo if that team is loaded, and used to
        /// recompute rank. Categories are then re-sorted and the positions published. Outside the
        /// lock, a control time newer than the stored team-list or route time triggers a
        /// notification check.
        /// </summary>
        private void HandlePositionsUpdateReceived2(IEnumerable<TeamUpdateV2> obj)
        {
            TeamUpdateV2 control = null;
            lock (this)
            {
                positions.BeginUpdate();

                List<TeamUpdate> updates = new List<TeamUpdate>();

                foreach (TeamUpdateV2 dto in obj)
                {
                    if (dto.TeamId == 0)
                    {
                        //RTR is equal to team ID = 0
                        control = dto;
                    }
                    else
                    {
                        TeamUpdate teamUpdate = ConvertToTeamUpdateV1(dto);
                        updates.Add(teamUpdate);
                       
                        if (TeamInfos.ContainsKey((int)dto.TeamId))
                        {
                            TeamInfo info = TeamInfos[(int)dto.TeamId];
                            info.update = teamUpdate;
                            UpdateRanking(info);
                        }
                    }
                }

                // The published update carries the mod times and interval stored in
                // eventConfiguration, not values from the fetched data.
                PositionsUpdate update = new PositionsUpdate() { routeModTime = eventConfiguration.routeModTime, teamListModTime = eventConfiguration.teamListModTime, updateInterval = eventConfiguration.interval, teamUpdateList = updates };
                SortTeamList(TeamCategories);
                positions.Update(update);

            }
            if (control != null)
            {
                //event or route has been updated
                if (control.LastNotificationTime > eventConfiguration.teamListModTime || control.LastNotificationTime > eventConfiguration.routeModTime)
                {
                    // The notification fetch and reloads run on their own task. A newer route
                    // notification re-downloads the route, and a newer team notification refetches
                    // the teams from the provider.
                    Task.Factory.StartNew(() =>
                    {
                        IEnumerable<Notification> notifications = tableDataRest.GetSystemNotifications((int)currentEvent.eventId);
                        bool routeUpdate = notifications.Any(x => x.Information == InformationType.NewRoutesConfigurationAvailableNotification && x.TimeStamp > eventConfiguration.routeModTime);
                        bool teamListUpdate = notifications.Any(x => x.Information == InformationType.NewTeamsConfigurationAvailableNotification && x.TimeStamp > eventConfiguration.teamListModTime);
                        //Update route?
                        if (routeUpdate)
                        {
                            Loader.RequestObjectFromUrl<Route>(eventUrl + "/route.dat?x=" + DateTime.Now.Ticks.ToString(), HandleRouteReceived2, SerializationMode.CustomBin);
                        }
                        //Update team list?
                        if (teamListUpdate)
                        {
                            TeamList teams = new TeamList();
                            teams.teams = tableDataRest.GetTeams((int)currentEvent.eventId, null);
                            HandleTeamListReceived2(teams);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Fields that the V2 data lacks, such as the time-to values and the estimated positions,
        /// are set to zero or an empty list. The status also depends on whether the route position
        /// is non-zero.
        /// </summary>
        private TeamUpdate ConvertToTeamUpdateV1(TeamUpdateV2 u)
        {
            return new TeamUpdate() {   batteryStatus = u.BatteryPercentage,
                                        distance = u.Distance,
                                        distanceLeft = u.DistanceLeft,
                                        distanceToNextTS = u.DistanceToNextTs,
                                        estimatedPositions = new List<GPSposition>(),
                                        positionOnRoute = u.PositionOnRoute,
                                        GPSTimeUTC = u.GpsTimeUtc,
                                        rank = u.Rank,
                                        rawPosition = u.RawPosition,
                                        speed = u.Speed,
                                        status = ConvertToTeamStatusV1(u.Status, HasTeamPosition(u.PositionOnRoute)),
                                        teamId = u.TeamId,
                                        timeToNextTeam = 0,
                                        timeToNextTS = 0,
                                        timeToPrevTeam = 0,
                                        toNextTeam = u.ToNextTeam,
                                        toPrevTeam = u.ToPrevTeam
                                    };
        }

        /// <summary>
        /// NoSignal and any unlisted state become NotUpToDate when a position exists and Unknown
        /// otherwise. As a result, IsTeamOnTheMap keeps a silent tracker at its last position only
        /// if it had one.
        /// </summary>
        private TrackerStatusEnum ConvertToTeamStatusV1(TrackableState s, bool hasPosition)
        {
            switch (s)
            {
                case TrackableState.DidNotFinish:
                    return TrackerStatusEnum.DoesNotFinished;
                case TrackableState.DidNotStart:
                    return TrackerStatusEnum.DoesNotStart;
                case TrackableState.Disqualified:
                    return TrackerStatusEnum.Disqualified;
                case TrackableState.Finished:
                    return TrackerStatusEnum.Finished;
                case TrackableState.OffRoute:
                    return TrackerStatusEnum.Offroad;
                case TrackableState.Running:
                    return TrackerStatusEnum.Running;
                case TrackableState.WarmingUp:
                    return TrackerStatusEnum.ReadyToGo;
                case TrackableState.NoSignal:
                    return hasPosition ? TrackerStatusEnum.NotUpToDate : TrackerStatusEnum.Unknown;
                default:
                    return hasPosition ? TrackerStatusEnum.NotUpToDate : TrackerStatusEnum.Unknown;
            }

        }

        /// <summary>
        /// For route, teams and results, whenever the announced mod time differs from the held
        /// timestamp and Invalidate returns true, it first tries the cache file, provided the
        /// announced time equals the time recorded for that file. It downloads when the timestamp
        /// still differs. It then attaches every team update and re-sorts the categories.
        /// </summary>
        private void HandlePositionsUpdateReceived(PositionsUpdate obj)
        {

            if (obj != null)
            {
                if (updateInterval != obj.updateInterval)
                {
                    // The incoming interval is in seconds; 30 becomes 30000 ms, and the running
                    // timer is rescheduled to it.
                    updateInterval = obj.updateInterval * 1000;
                    timer.Change(updateInterval, updateInterval);
                }

                if (obj.routeModTime != route.Value.timestamp)
                {
                    if (route.Invalidate())
                    {
                        // The cached route file is used only when the stored route time equals the
                        // time just announced.
                        if (obj.routeModTime == eventConfiguration.routeModTime)
                        {
                            ConsoleProxy.WriteLine("Loading cache {0}... ", currentEvent.folderName + currentEvent.eventId.ToString() + "_Route.dat");
                            Route temp = Loader.GetObjectFromFile<Route>(PathProxy.Combine(cacheLocation, currentEvent.folderName + currentEvent.eventId.ToString() + "_Route.dat"), SerializationMode.CustomBin);

                            ReloadRoute(temp);
                            ConsoleProxy.WriteLine(" {0}", temp != null ? " done" : " fail");

                            if (temp != null)
                                ConsoleProxy.WriteLine("Loaded route from cache {0} {1}", temp.stages.Count, temp.stages[temp.stages.Count - 1].gpsPoints.Count);
                        }

                        // Checked again because a cache hit updates route.Value; only a
                        // still-different timestamp leads to a download.
                        if (obj.routeModTime != route.Value.timestamp)
                        {
                            Loader.RequestObjectFromUrl<Route>(eventUrl + "/route.dat?x=" + DateTime.Now.Ticks.ToString(), HandleRouteReceived, SerializationMode.CustomBin);
                            ConsoleProxy.WriteLine("Downloading...  {0}", (eventUrl + "/route.dat"));
                        }
                    }
                }

                if (obj.teamListModTime != teams.Value.timestamp)
                {
                    if (teams.Invalidate())
                    {
                        if (obj.teamListModTime == eventConfiguration.teamListModTime)
                        {
                            ConsoleProxy.WriteLine("Loading cache {0}... ", currentEvent.folderName + currentEvent.eventId.ToString() + "_TeamList_new.dat");
                            TeamList temp2 = Loader.GetObjectFromFile<TeamList>(PathProxy.Combine(cacheLocation, currentEvent.folderName + currentEvent.eventId.ToString() + "_TeamList_new.dat"), SerializationMode.CustomBin);

                            ReloadTeamList(temp2);
                            ConsoleProxy.WriteLine(" {0}", temp2 != null ? " done" : " fail");
                        }

                        if (obj.teamListModTime != teams.Value.timestamp)
                        {
                            ConsoleProxy.WriteLine("Downloading...  {0}", (eventUrl + "/teams_new.dat"));
                            Loader.RequestObjectFromUrl<TeamList>(eventUrl + "/teams_new.dat?x=" + DateTime.Now.Ticks.ToString(), HandleTeamListReceived, SerializationMode.CustomBin);
                        }
                    }
                }

                if (obj.resultsModTime != results.Value.timestamp)
                {
                    if (results.Invalidate())
                    {
                        if (obj.resultsModTime == eventConfiguration.resultsModTime)
                        {
                            ConsoleProxy.WriteLine("Loading cache {0}... ", currentEvent.folderName + currentEvent.eventId.ToString() + "_Results.dat");
                            Results temp3 = Loader.GetObjectFromFile<Results>(PathProxy.Combine(cacheLocation, currentEvent.folderName + currentEvent.eventId.ToString() + "_Results.dat"), SerializationMode.CustomBin);

                            ReloadResults(temp3);
                            ConsoleProxy.WriteLine(" {0}", temp3 != null ? " done" : " fail");
                        }

                        if (obj.resultsModTime != results.Value.timestamp)
                        {
                            ConsoleProxy.WriteLine("Downloading...  {0}", (eventUrl + "/results.dat"));
                            Loader.RequestObjectFromUrl<Results>(eventUrl + "/results.dat?x=" + DateTime.Now.Ticks.ToString(), HandleResultsReceived, SerializationMode.CustomBin);
                        }
                    }
                }

                // Messages and sponsors have no cache and are both compared against mediaModTime.
                if (obj.mediaModTime != messages.Value.timestamp)
                {
                    if (messages.Invalidate())
                        Loader.RequestObjectFromUrl<MessageList>(eventUrl + "/messages.dat?x=" + DateTime.Now.Ticks.ToString(), HandleMessageListReceived, SerializationMode.CustomBin);
                }

                if (obj.mediaModTime != sponsors.Value.timestamp)
                {
                    if (messages.Invalidate())
                        Loader.RequestObjectFromUrl<SponsorList>(eventUrl + "/sponsors.dat?x=" + DateTime.Now.Ticks.ToString(), HandleSponsorListReceived, SerializationMode.CustomBin);
                }

                lock (this)
                {

                    positions.BeginUpdate();

                    foreach (TeamUpdate u in obj.TeamUpdateList)
                    {
                        if (TeamInfos.ContainsKey(u.teamId))
                        {
                            TeamInfo info = TeamInfos[u.teamId];

                            info.update = u;
                            UpdateRanking(info);
                        }
                    }

                    SortTeamList(TeamCategories);

                    positions.Update(obj);

                }
            }
        }

        /// <summary>
        /// Stamped with the local UtcNow, which differs from the stored routeModTime, so every
        /// received route is written to the cache and the configuration saved.
        /// </summary>
        private void HandleRouteReceived2(Route obj)
        {
            if (obj != null)
            {
                obj.timestamp = DateTime.UtcNow;
                
                if (obj.timestamp != eventConfiguration.routeModTime)
                {
                    ConsoleProxy.WriteLine("Store route in cache {0} {1}", obj.stages.Count, obj.stages[obj.stages.Count - 1].gpsPoints.Count);
                    Loader.SaveObject<Route>(obj, PathProxy.Combine(cacheLocation, currentEvent.folderName + currentEvent.eventId.ToString() + "_Route.dat"), SerializationMode.CustomBin);
                    eventConfiguration.routeModTime = obj.timestamp;
                    SaveEventConfiguration();
                }

                ReloadRoute(obj);
            }
        }

        /// <summary>
        /// Stamped with the mod time from the last positions update, so the cache entry matches
        /// that announced time on later checks.
        /// </summary>
        private void HandleRouteReceived(Route obj)
        {
            if (obj != null)
            {
                obj.timestamp = positions.Value.routeModTime;
                if (obj.timestamp != eventConfiguration.routeModTime)
                {
                    ConsoleProxy.WriteLine("Store route in cache {0} {1}", obj.stages.Count, obj.stages[obj.stages.Count - 1].gpsPoints.Count);
                    Loader.SaveObject<Route>(obj, PathProxy.Combine(cacheLocation, currentEvent.folderName + currentEvent.eventId.ToString() + "_Route.dat"), SerializationMode.CustomBin);
                    eventConfiguration.routeModTime = obj.timestamp;
                    SaveEventConfiguration();
                }
                ReloadRoute(obj);
            }
        }

        /// <summary>
        /// Makes the start/finish fix point both the first and the last entry, without removing it
        /// from the middle. For example, [A, SF, B] becomes [SF, A, SF, B] and then [SF, A, SF, B,
        /// SF]. The cumulative stage distances are then rebuilt.
        /// </summary>
        private void ReloadRoute(Route obj)
        {
            if (obj != null)
            {
                var fin = (from d in obj.fixPoints
                           where d.Type == FixPointType.StartFinish
                           select d).FirstOrDefault();

                if (fin != null)
                {
                    if (obj.fixPoints[0] != fin)
                        obj.fixPoints.Insert(0, fin);

                    // This ensures the start/finish point also closes the list.
                    if (obj.fixPoints[obj.fixPoints.Count - 1] != fin)
                        obj.fixPoints.Add(fin);
                }

                lock (this)
                {
                    route.BeginUpdate();

                    // Stage distances 5.0 and 3.5 give [0, 5.0, 8.5].
                    List<double> distances = new List<double>();

                    double sum = 0.0;
                    distances.Add(sum);
                    foreach (var s in obj.stages)
                    {
                        sum += s.Statistics.distance;
                        distances.Add(sum);
                    }

                    FixpointDistances = distances;

                    route.Update(obj);
                }
            }
        }

        /// <summary>
        /// Appends the new ids to selectedTeams without removing any. It then rebuilds the team
        /// info when a team list is loaded, so newly selected teams get entries, and polls
        /// positions at once.
        /// </summary>
        public void SetSelection(List<int> newSelection)
        {
            if (newSelection != null)
                selectedTeams.AddRange(newSelection);

            if (teams.Value != null && teams.Value.teams.Count > 0) // if team list is not loaded yet, do nothing, it will be refresed after loading
                ReloadTeamList(teams.Value);

            RefreshPositions();
        }

        /// <summary>
        /// Returns true when allTeams is empty, since All over no items is true.
        /// </summary>
        public bool AreAllSelected()
        {
            return allTeams.All(t => selectedTeams.Contains(t.teamId));
        }
        
        /// <summary>
        /// Before any teams are loaded, it falls back to whether any id is stored at all.
        /// </summary>
        public bool IsAnySelected()
        {
            if (allTeams.Count == 0)
            {
                return selectedTeams.Count > 0;
            }
            return allTeams.Any(t => selectedTeams.Contains(t.teamId));
        }

        /// <summary>
        /// Manual selection is forced only when there is a limit and nothing is selected yet.
        /// </summary>
        public bool shouldForceManualSelection()
        {
            return MAX_SELECTION > 0 && !IsAnySelected();
        }

        /// <summary>
        /// Select-all applies only when there is no limit and every visible team is already
        /// selected.
        /// </summary>
        public bool shouldForceSelectAll()
        {
            return MAX_SELECTION == -1 && AreAllSelected();
        }

        public void RefreshPositions()
        {
            PositionsUpdateThread(null);
        }

        /// <summary>
        /// With the Team right, the stored team-list time is set to MinValue and the held timestamp
        /// to MinValue plus one hour, so the two no longer match. Resume then polls at once.
        /// Without that right, the current list is re-filtered with the new rights.
        /// </summary>
        public void SetCredentials(List<CategoryEnum> rights)
        {
            supportedAdditionalCategories = rights;
            if (rights.Contains(CategoryEnum.Team))
            {
                eventConfiguration.teamListModTime = DateTime.MinValue;
                teams.Value.timestamp = DateTime.MinValue.AddHours(1);
                ConsoleProxy.WriteLine("RESUME");
                Resume();
            }
            else
            {
                if (teams.Value != null && teams.Value.teams.Count > 0)
                    ReloadTeamList(teams.Value);
            }
        }

        /// <summary>
        /// Stamped with UtcNow, so every received team list is written to the cache and the
        /// configuration saved.
        /// </summary>
        private void HandleTeamListReceived2(TeamList obj)
        {
            if (obj != null)
            {
                obj.timestamp = DateTime.UtcNow;

                // Start numbers are compared as integers when both parse ("9" before "10"), and as
                // strings otherwise.
                obj.teams.Sort((x, y) =>
                {
                    int intX, intY;
                    if (!int.TryParse(x.startNumber, out intX) || !int.TryParse(y.startNumber, out intY))
                        return x.startNumber.CompareTo(y.startNumber);

                    return intX.CompareTo(intY);
                });
                if (obj.timestamp != eventConfiguration.teamListModTime)
                {
                    ConsoleProxy.WriteLine("Store team list in cache");
                    Loader.SaveObject<TeamList>(obj, PathProxy.Combine(cacheLocation, currentEvent.folderName + currentEvent.eventId.ToString() + "_TeamList_new.dat"), SerializationMode.CustomBin);
                    eventConfiguration.teamListModTime = obj.timestamp;
                    SaveEventConfiguration();
                }
                ReloadTeamList(obj);
            }
        }

        /// <summary>
        /// Stamped with the team-list mod time from the last positions update, so the cache entry
        /// matches that announced time.
        /// </summary>
        private void HandleTeamListReceived(TeamList obj)
        {
            if (obj != null)
            {
                
                obj.timestamp = positions.Value.teamListModTime;
                if (obj.timestamp != eventConfiguration.teamListModTime)
                {
                    ConsoleProxy.WriteLine("Store team list in cache");
                    Loader.SaveObject<TeamList>(obj, PathProxy.Combine(cacheLocation, currentEvent.folderName + currentEvent.eventId.ToString() + "_TeamList_new.dat"), SerializationMode.CustomBin);
                    eventConfiguration.teamListModTime = obj.timestamp;
                    SaveEventConfiguration();
                }
                ReloadTeamList(obj);

            }
        }

        /// <summary>
        /// Rebuilds the team info and category tables into new collections and swaps them in
        /// together. Every visible team goes into allTeams, but only selected ones get a TeamInfo
        /// and a category slot. Existing TeamInfo objects are reused, so their update and result
        /// are kept.
        /// </summary>
        private void ReloadTeamList(TeamList obj)
        {

            if (obj != null)
            {
                lock (this)
                {
                    teams.BeginUpdate();

                    Dictionary<int, TeamInfo> newTeams = new Dictionary<int, TeamInfo>();
                    List<List<int>> newTeamCategories = new List<List<int>>();
                    Dictionary<string, int> newCategoryIdx = new Dictionary<string, int>();
                    List<string> newCategoryNames = new List<string>();
                    int catCnt = 0;
                    List<TeamData> newAllTeams = new List<TeamData>();
                    // A team is visible if it is Public or its category is among the granted
                    // rights.
                    ConsoleProxy.WriteLine("Loaded visible teams: {0}", obj.teams.Count(t => t.visibility == VisibilityType.Public || supportedAdditionalCategories.Contains(t.category.cat)));

                    foreach (TeamData t in obj.teams)
                    {
                        if (t.visibility == VisibilityType.Public || supportedAdditionalCategories.Contains(t.category.cat))
                        {
                            newAllTeams.Add(t);

                            if (!selectedTeams.Contains(t.teamId))
                            {
                                // With no selection limit and default selection on, an unselected
                                // team is added to the selection; otherwise it is skipped.
                                if (MAX_SELECTION == -1 && eventConfiguration.isSelectedTeamsDefault)
                                    selectedTeams.Add(t.teamId);
                                else
                                    continue;
                            }

                            if (TeamInfos.ContainsKey(t.teamId))
                            {
                                // The same TeamInfo object is carried over with fresh team data,
                                // keeping its last update, result and rank.
                                TeamInfos[t.teamId].data = t;
                                newTeams.Add(t.teamId, TeamInfos[t.teamId]);
                            }
                            else
                            {
                                // New teams take their current result and update from the data
                                // already loaded, with a placeholder update when none exists.
                                TeamInfo info = new TeamInfo(t, GetTeamResult(t.teamId), GetTeamUpdate(t.teamId));

                                // Only the Team category keeps the rank set by the
                                // constructor. Every other category starts at 0 until
                                // UpdateRanking runs.
                                if (t.category.cat != CategoryEnum.Team)
                                    info.rank = 0;

                                newTeams.Add(t.teamId, info);

                                UpdateRanking(info);
                            }

                            // Categories are numbered in the order they first appear in the sorted
                            // list; for example, Men, Women, Men gives Men 0 and Women 1.
                            if (!newCategoryIdx.ContainsKey(t.category.name))
                            {
                                newCategoryIdx.Add(t.category.name, catCnt++);
                                newCategoryNames.Add(t.category.name);
                                newTeamCategories.Add(new List<int>());
                            }

                            newTeamCategories[newCategoryIdx[t.category.name]].Add(t.teamId);
                        }
                    }

                    TeamInfos = newTeams;
                    // SortTeamList looks ids up in TeamInfos, which is why the new dictionary is
                    // assigned first.
                    SortTeamList(newTeamCategories);
                    CategoryNames = newCategoryNames;
                    CategoryIdx = newCategoryIdx;
                    TeamCategories = newTeamCategories;
                    // Assigned before the listeners are told: the team selection takes this list
                    allTeams = newAllTeams;

                    teams.Update(obj);

                }
            }
        }
        
        /// <summary>
        /// A finished team takes its results ranking when a result exists, and otherwise the
        /// tracker rank. Other teams take the tracker rank, and teams without an update or with
        /// rank 0 get 0.
        /// </summary>
        private void UpdateRanking(TeamInfo info)
        {
            if (IsTeamRankValid(info))
            {
                if (info.update.status == TrackerStatusEnum.Finished)
                {
                    if (info.result != null)
                        info.rank = info.result.ranking;
                    else
                        info.rank = info.update.rank;
                }
                else
                {
                    info.rank = info.update.rank;
                }
            }
            else
            {
                info.rank = 0;
            }
        }

        /// <summary>
        /// Sorts each category by rank ascending, with unranked (0) teams after the ranked ones and
        /// ordered by team id. For example, ids 5:0, 3:2, 9:1, 1:0 sort as 9, 3, 1, 5.
        /// </summary>
        private void SortTeamList(List<List<int>> teamCategories)
        {
            foreach (var list in teamCategories)
                list.Sort((x, y) =>
                {
                    TeamInfo xInfo = TeamInfos[x];
                    TeamInfo yInfo = TeamInfos[y];

                    int xr = xInfo.rank;
                    int yr = yInfo.rank;

                    if (xr == 0 && yr == 0)
                        return x.CompareTo(y);

                    if (xr == 0)
                        return 1;

                    if (yr == 0)
                        return -1;

                    return xr.CompareTo(yr);
                });
        }

        /// <summary>
        /// Stamped with the results mod time from the last positions update, then cached and its
        /// time recorded when that time is new.
        /// </summary>
        private void HandleResultsReceived(Results obj)
        {
            if (obj != null)
            {
                obj.timestamp = positions.Value.resultsModTime;
                if (obj.timestamp != eventConfiguration.resultsModTime)
                {
                    ConsoleProxy.WriteLine("Store results in cache");
                    Loader.SaveObject<Results>(obj, PathProxy.Combine(cacheLocation, currentEvent.folderName + currentEvent.eventId.ToString() + "_Results.dat"), SerializationMode.CustomBin);
                    eventConfiguration.resultsModTime = obj.timestamp;
                    SaveEventConfiguration();
                }
                ReloadResults(obj);
            }
        }

        /// <summary>
        /// Attaches results only to teams already in TeamInfos. Results for other teams stay in
        /// results.Value and are picked up by GetTeamResult when their TeamInfo is created later.
        /// </summary>
        private void ReloadResults(Results obj)
        {
            if (obj != null)
            {
                lock (this)
                {
                    results.BeginUpdate();

                    foreach (TeamResult t in obj.teamResultList)
                    {
                        if (TeamInfos.ContainsKey(t.teamId))
                        {
                            TeamInfos[t.teamId].result = t;

                            UpdateRanking(TeamInfos[t.teamId]);
                        }
                    }

                    SortTeamList(TeamCategories);

                    results.Update(obj);

                }
            }
        }

        private void HandleMessageListReceived(MessageList obj)
        {

            if (obj != null)
            {
                // The list is stamped with the positions message time and then published.
                obj.timestamp = positions.Value.messageListModTime;
                messages.BeginUpdate();
                messages.Update(obj);
            }
        }

        /// <summary>
        /// The first non-null list stops the three-second polling. Events are sorted newest start
        /// first before being published.
        /// </summary>
        private void HandleEventListReceived(EventList obj)
        {

            if (obj != null)
            {
                if (eventListTimer != null)
                {
                    eventListTimer.Dispose();
                    eventListTimer = null;
                }

                obj.events.Sort((x, y) =>
                {
                    return y.startDate.CompareTo(x.startDate);
                });

                events.BeginUpdate();
                events.Update(obj);

            }

        }

        private void HandleSponsorListReceived(SponsorList obj)
        {

            if (obj != null)
            {
                // The list is stamped with the positions sponsor time and then published.
                obj.timestamp = positions.Value.sponsorsModTime;
                sponsors.BeginUpdate();
                sponsors.Update(obj);
            }
        }
    }
}
