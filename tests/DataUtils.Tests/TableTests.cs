/*
 * Checks DataProvider's table queries on tables of a throwaway event. xUnit builds the Event
 * fixture once for the class: it creates and fills TeamData, PositionsV2, Positions and
 * NotificationsAndIncidents under a random negative id, and deletes those four in Dispose. Each
 * test asks the provider with a read token for one table and checks what it maps: teams with
 * members, positions over pages, filtered notifications, privileges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Azure.Data.Tables;
using AzureTableRestAccess.DomObjects;
using Privileges = AzureTableRestAccess.Entities.Privileges;
using AzureTableRestAccess.Providers;
using Xunit;

namespace DataUtils.Tests
{
    /// <summary>
    /// DataProvider against Azurite, on tables of an event of its own: a negative id, new each run.
    /// </summary>
    public class TableTests : IClassFixture<TableTests.Event>
    {
        public class Event : IDisposable
        {
            /// <summary>
            /// An Id of -42 names the tables EventMinus42TeamData, EventMinus42PositionsV2 and so
            /// on.
            /// </summary>
            public readonly int Id = -new Random().Next(1, 1000000);
            public string Table(string kind) => $"EventMinus{-Id}{kind}";

            public Event()
            {
                // There is no member 2, and member 3 has only a name: the provider is expected to
                // give two members, the second with age 0 and an empty country.
                Add("TeamData", new TableEntity("1", "40") { ["TeamId"] = 40, ["Name"] = "Walkers", ["Public"] = false, ["CategoryName"] = "Groups",
                    ["CategoryType"] = 4, ["Member1Name"] = "Ewa", ["Member1Age"] = 25, ["Member1CountryShort"] = "PL", ["Member3Name"] = "Piotr" });
                // Row 0, 1100 rows of team 1 and 100 of team 2: more than one page of 1000.
                Add("PositionsV2", Enumerable.Range(0, 1201).Select(i => new TableEntity("1", i.ToString("D4"))
                    { ["TrackableObjectId"] = i == 0 ? 0 : i <= 1100 ? 1 : 2, ["ToPrevTeam"] = 1.5, ["TimeToPrevTeam"] = 90 }).ToArray());
                Add("Positions", new TableEntity("1", "1") { ["TeamId"] = 1, ["ToPrevTeam"] = 1.5, ["TimeToPrevTeam"] = 90 });
                // Types: 1 NoMovement, 2 SOS, 3 got lead, 5 late on track, 9 ranking, 10 teams reload, 11 route reload.
                Add("NotificationsAndIncidents", new[] { (1, 3), (1, 2), (1, 1), (2, 9), (0, 10), (0, 5), (0, 11) }.Select((n, i) =>
                    new TableEntity(n.Item1.ToString(), i.ToString()) { ["TrackableObjectId"] = n.Item1, ["IncidentOrNotificationType"] = n.Item2 }).ToArray());
                // MobilePrivileges is shared and may already exist; it is not among the tables
                // Dispose deletes.
                Setup.Tables.CreateTableIfNotExists("MobilePrivileges");
            }

            void Add(string kind, params TableEntity[] rows)
            {
                Setup.Tables.CreateTable(Table(kind));
                // Rows go in batches of 100, each sent as one transaction, as a table transaction
                // takes at most 100 operations.
                foreach (var batch in rows.Chunk(100))
                    Setup.Tables.GetTableClient(Table(kind)).SubmitTransaction(batch.Select(r => new TableTransactionAction(TableTransactionActionType.Add, r)));
            }

            public void Dispose()
            {
                foreach (var kind in new[] { "TeamData", "PositionsV2", "Positions", "NotificationsAndIncidents" })
                    Setup.Tables.DeleteTable(Table(kind));
            }
        }

        readonly Event evt;
        readonly DataProvider provider = new DataProvider();

        public TableTests(Event evt)
        {
            this.evt = evt;
        }

        [Fact]
        public void TeamsComeWithTheirMembers()
        {
            var t = provider.GetTeams(evt.Id, Setup.Sas(evt.Table("TeamData"))).Single();

            Assert.Equal((40, "Walkers", VisibilityType.NonPublic, "Groups", CategoryEnum.Group), ((int)t.teamId, t.name, t.visibility, t.category.name, t.category.cat));
            Assert.Equal(new[] { ("Ewa", 25, "PL"), ("Piotr", 0, "") }, t.members.Select(m => (m.name, m.Age, m.country)));
        }

        [Fact]
        public void PositionsOfTheAskedTeamsAndRowZeroOverAllPages()
        {
            var p = provider.GetPositions(evt.Id, Setup.Sas(evt.Table("PositionsV2")), new ushort[] { 1 }).ToList();

            // 1101 is row 0 plus team 1's 1100 rows; team 2's 100 rows are left out.
            Assert.Equal(1101, p.Count);
            Assert.Equal(new[] { 0, 1 }, p.Select(x => (int)x.TeamId).Distinct().OrderBy(x => x));
            Assert.Equal(1.5, p.Last().ToPrevTeam);
            Assert.Equal(1.5, provider.GetPositionsLegacy(evt.Id, Setup.Sas(evt.Table("Positions"))).Single().toPrevTeam);
        }

        [Fact]
        public void NotificationsLeaveOutDispatcherOnlyOnesAndSystemOnesKeepReloads()
        {
            var sas = Setup.Sas(evt.Table("NotificationsAndIncidents"));
            Func<IEnumerable<Notification>, IEnumerable<string>> kinds = n => n.Select(x => $"{x.TeamId}:{(int)x.Information}").OrderBy(x => x);

            // Team 1 is asked for: of its types 3, 2 and 1 only 3 stays; team 2's 9 is not asked
            // for; team 0's rows all come. The strings sort as text, so 0:5 follows 0:11.
            Assert.Equal(new[] { "0:10", "0:11", "0:5", "1:3" }, kinds(provider.GetNotifications(evt.Id, sas, new ushort[] { 1 })));
            // Only team 0's reload notices, types 10 and 11, count as system ones.
            Assert.Equal(new[] { "0:10", "0:11" }, kinds(provider.GetSystemNotifications(evt.Id, sas)));
        }

        [Fact]
        public void UnknownKeyAndRefusedQueryGiveEmptyPrivileges()
        {
            var p = provider.GetMobilePrivileges("Z999999999999", Setup.Sas("MobilePrivileges"));

            Assert.Equal((true, Privileges.None, 0), (p.IsEmpty, p.Flags, p.EventId));
            // A token for another table makes the query fail, and that too gives an empty result,
            // not null.
            Assert.True(provider.GetMobilePrivileges("Z999999999999", Setup.Sas(evt.Table("TeamData"))).IsEmpty);
        }
    }
}
