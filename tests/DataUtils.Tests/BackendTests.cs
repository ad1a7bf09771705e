/*
 * Runs the data library against the back end's sample events: DataProviderAuto behind a relay that
 * records its requests, and DataEngine driven the way the app drives it. Each test instance gets
 * its own temporary cache directory, which Dispose removes. Follow initialises the engine, waits
 * for the event list, selects the first event flagged with results and waits for its results,
 * route and ranks; the engine tests start from it and call Stop themselves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Azure.Data.Tables;
using AzureTableRestAccess.Providers;
using Xunit;

namespace DataUtils.Tests
{
    /// <summary>
    /// The library against the back end's sample events (stubs/Backend/sample), one test at a time.
    /// </summary>
    public class BackendTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test caches into a fresh directory,
        /// and Dispose deletes it with everything in it.
        /// </summary>
        readonly string cache = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            Directory.Delete(cache, true);
        }

        [Fact]
        public void AutoProviderFetchesKeysOncePerEvent()
        {
            // A relay in front of the key service records what is asked of it.
            var sasUrl = Setup.Env("LORDARIA_SAS_URL");
            // Port 0 lets the system pick a free loopback port; the TCP listener is stopped again
            // so the HttpListener can take the same number.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var relay = new HttpListener();
            relay.Prefixes.Add($"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/");
            port.Stop();
            relay.Start();
            var asked = new List<string>();
            // Records each request's path, fetches the same path from the real key service and
            // sends those bytes back, for as long as the relay serves.
            Task.Run(async () =>
            {
                using (var http = new HttpClient())
                    while (true)
                    {
                        var c = await relay.GetContextAsync();
                        asked.Add(c.Request.Url.AbsolutePath);
                        c.Response.OutputStream.Write(await http.GetByteArrayAsync(sasUrl + c.Request.Url.AbsolutePath));
                        c.Response.Close();
                    }
            });
            // The provider keeps the key service address it reads when built, so the variable is
            // restored right away and later calls still go through the relay.
            Environment.SetEnvironmentVariable("LORDARIA_SAS_URL", relay.Prefixes.First().TrimEnd('/'));
            var auto = new DataProviderAuto();
            Environment.SetEnvironmentVariable("LORDARIA_SAS_URL", sasUrl);

            Assert.Contains(auto.GetTeams(7), t => t.name == "Red Foxes" && t.members.Count == 2);
            Assert.NotEmpty(auto.GetPositions(7, new ushort[] { 1 }));
            Assert.NotEmpty(auto.GetTeams(8));
            Assert.NotEmpty(auto.GetTeams(7));
            Assert.True(auto.GetMobilePrivileges("Z999999999999").IsEmpty);
            // Event 7's keys serve both its calls; after event 8 they are fetched again.
            Assert.Equal(new[] { "/events/7", "/events/8", "/events/7", "/privileges" }, asked);

            relay.Stop();
            // With the relay stopped the key cannot be fetched, and the privileges call then gives
            // null rather than an empty result.
            Assert.Null(auto.GetMobilePrivileges("Z999999999999"));
        }

        /// <summary>The engine as the app drives it: the event list, then the event that has results.</summary>
        DataEngine Follow()
        {
            var de = new DataEngine { cacheLocation = cache };
            var listed = false;
            de.events.OnDataUpdated += () => listed = true;
            de.Init(Setup.Env("LORDARIA_ROOT_URL"));
            Setup.Until(() => listed);
            // The team list's listeners find its teams in allTeams (the app's team selection takes that list)
            int told = 0;
            // Subscribed before SelectEvent, so the count is taken when the selected event's teams
            // arrive; the sample event has four teams in allTeams.
            de.teams.OnDataUpdated += () => told = de.allTeams.Count;
            Assert.True(de.SelectEvent(de.events.Value.events.First(e => (e.dataAvailability & (int)DataAvailabilityEnum.Results) != 0).name));
            Setup.Until(() => de.results.IsUpToDate() && de.route.IsUpToDate() && de.TeamInfos.Count > 0 && de.TeamInfos.Values.All(i => i.rank > 0));
            Assert.Equal(4, told);
            return de;
        }

        [Fact]
        public void EngineListsEventsAndFillsTheChosenOne()
        {
            var de = Follow();
            de.Stop();

            var events = de.events.Value.events;
            Assert.Equal(events.OrderByDescending(e => e.startDate), events);
            // Public teams only, in categories by first appearance, ranked by their positions.
            Assert.Equal(new[] { "Cars", "Bikes" }, de.CategoryNames);
            Assert.Equal(new[] { "1,2,3", "4" }, de.TeamCategories.Select(c => string.Join(",", c)));
            Assert.Equal(new[] { 1, 2, 3, 1 }, new[] { 1, 2, 3, 4 }.Select(id => de.TeamInfos[id].rank));
            double sum = 0;
            // FixpointDistances is the running sum of stage distances starting at 0: stages of 2
            // and 3 would give 0, 2, 5. sum is only filled while Assert.Equal enumerates the lazy
            // Select, so the check on it must come after.
            Assert.Equal(new[] { 0.0 }.Concat(de.route.Value.stages.Select(s => sum += s.Statistics.distance)), de.FixpointDistances);
            Assert.True(sum > 0);
            // Time station 1 in order of passing; at the finish only team 1's time, from tracking.
            Assert.Equal(new[] { 4, 1, 2, 3 }, de.GetTSResult(1).Values);
            Assert.Equal(new[] { -1 }, de.GetTSResult(3).Values);
        }

        [Fact]
        public void EngineReloadsTeamsOnANewerTeamListNotice()
        {
            var de = Follow();
            // The control row (partition 1, row 0) is saved so the finally block can put it back
            // unchanged for the other tests on the shared sample event.
            var positions = Setup.Tables.GetTableClient($"Event{de.currentEvent.eventId}PositionsV2");
            var notifications = Setup.Tables.GetTableClient($"Event{de.currentEvent.eventId}NotificationsAndIncidents");
            var control = positions.GetEntity<TableEntity>("1", "0").Value;
            var reloads = 0;
            de.teams.OnDataUpdated += () => reloads++;
            try
            {
                // A team-list reload notice (type 10) for team 0 plus a newer notification time in
                // the control row is what makes the positions refresh reload the teams.
                notifications.UpsertEntity(new TableEntity("0", "9000") { ["TrackableObjectId"] = 0, ["IncidentOrNotificationType"] = 10, ["TimeStamp"] = DateTime.UtcNow });
                positions.UpsertEntity(new TableEntity("1", "0") { ["LastNotificationOrIncidentsTimeStamp"] = DateTime.UtcNow });
                de.RefreshPositions();
                Setup.Until(() => reloads > 0);
            }
            finally
            {
                de.Stop();
                positions.UpsertEntity(control, TableUpdateMode.Replace);
                notifications.DeleteEntity("0", "9000");
            }
        }
    }
}
