using System;
using System.IO;
using System.Linq;
using System.Threading;
using Azure;
using Azure.Data.Tables;
using Xunit;

namespace Lordaria.Tests
{
	/// <summary>The event screen's tabs, run by the host on the back end's sample event Lordaria Rally (event 7).</summary>
	public class EventScreenTests
	{
		[Fact]
		public void TeamsTabGroupsPublicTeamsUnderTheirCategoriesByRank()
		{
			string s = HostRun.Run(HostRun.Rally.Append("tap teamsTab").ToArray())[4];
			// Without a key the non-public teams (Night Owls, officials, marshals, groups) stay hidden
			Assert.Contains("list teamlistView rows=6\n" +
				"list teamlistView row 0: category=\"Cars\"\n" +
				"list teamlistView row 1: rank=\"1.\" flag number=\"1\" team=\"Red Foxes\" status=\"running\"\n" +
				"list teamlistView row 2: rank=\"2.\" flag number=\"2\" team=\"Blue Hawks\" status=\"running\"\n" +
				"list teamlistView row 3: rank=\"3.\" flag number=\"3\" team=\"Green Wolves\" status=\"DNF\"\n" +
				"list teamlistView row 4: category=\"Bikes\"\n" +
				"list teamlistView row 5: rank=\"1.\" flag number=\"11\" team=\"Alpine Goats\" status=\"running\"\n", s);
		}

		[Fact]
		public void NewerRowsInTheTablesUpdateRanksAndReloadTheTeams()
		{
			var service = new TableServiceClient(new Uri(Environment.GetEnvironmentVariable("LORDARIA_TABLE_URL")),
				new TableSharedKeyCredential("lordariastorage", Environment.GetEnvironmentVariable("LORDARIA_STORAGE_KEY")));
			var positions = service.GetTableClient("Event7PositionsV2");
			var teams = service.GetTableClient("Event7TeamData");
			var notes = service.GetTableClient("Event7NotificationsAndIncidents");
			var saved = new[] { (positions, "1", "1"), (positions, "1", "0"), (teams, "1", "2"), (notes, "0", "11") }
				.Select(r => (r.Item1, r.Item1.GetEntity<TableEntity>(r.Item2, r.Item3).Value)).ToList();
			string dir = HostRun.NewDataDir();
			// The rows change once the teams are loaded (cached) and first polled; the poll on resuming
			// the event screen after the team details finds them (the timer's next one is 60 s away)
			using var host = HostRun.Start(dir);
			foreach (string c in HostRun.Rally.Prepend(null).Append("tap teamsTab"))
				HostRun.Step(host, c);
			try
			{
				Assert.True(SpinWait.SpinUntil(() => Directory.GetFiles(dir, "*TeamList_new.dat", SearchOption.AllDirectories).Any(), 60000));
				Thread.Sleep(3000);
				var now = DateTimeOffset.UtcNow;
				// Red Foxes lose their rank and signal; the control row and a teams-reload notification
				// tell of a newer team list, in which Blue Hawks are renamed
				positions.UpdateEntity(new TableEntity("1", "1") { ["Rank"] = 0, ["Status"] = 8, ["TimeStamp"] = now }, ETag.All);
				teams.UpdateEntity(new TableEntity("1", "2") { ["Name"] = "Blue Falcons" }, ETag.All);
				notes.UpdateEntity(new TableEntity("0", "11") { ["TimeStamp"] = now }, ETag.All);
				positions.UpdateEntity(new TableEntity("1", "0") { ["LastNotificationOrIncidentsTimeStamp"] = now }, ETag.All);
				HostRun.Step(host, "item teamlistView 1");
				string s = HostRun.Step(host, "back until team=\"Blue Falcons\"");
				Assert.Contains("list teamlistView row 1: rank=\"2.\" flag number=\"2\" team=\"Blue Falcons\" status=\"running\"\n" +
					"list teamlistView row 2: rank=\"3.\" flag number=\"3\" team=\"Green Wolves\" status=\"DNF\"\n" +
					"list teamlistView row 3: rank=\"-\" flag number=\"1\" team=\"Red Foxes\" status=\"no signal\"\n", s);
				// A team without signal gets the out-of-date pin
				Assert.Contains("marker \"1 Red Foxes\" 49.2395,19.9985 icon=marker_22\n", s);
			}
			finally
			{
				HostRun.Quit(host);
				foreach (var (table, row) in saved)
					table.UpdateEntity(row, ETag.All, TableUpdateMode.Replace);
			}
		}

		[Fact]
		public void MapShowsRouteFixPointsAndTeamsAndFollowsOrGoesToATeam()
		{
			string[] s = HostRun.Run(HostRun.Rally.Concat(new[] { "tap teamsTab", "item teamlistView 1", "tap chTeamDetCenter", "back", "item teamlistView 2", "tap btnPointGoTeamDet" }).ToArray());
			// One line a stage; start and finish, time stations; running teams with their category's pin
			Assert.Contains("view map MapView visible\n", s[3]);
			Assert.Contains("polyline 0 points=5\npolyline 1 points=6\npolyline 2 points=4\n" +
				"marker \"Start\" 49.2992,19.9496 icon=StartStop\n" +
				"marker \"TS1\" 49.27,19.98 icon=TimeStation\n" +
				"marker \"TS2\" 49.244,20.006 icon=TimeStation\n" +
				"marker \"Finish\" 49.232,19.982 icon=StartStop\n" +
				"marker \"1 Red Foxes\" 49.2395,19.9985 icon=marker_0\n" +
				"marker \"2 Blue Hawks\" 49.249,20.001 icon=marker_0\n" +
				"marker \"11 Alpine Goats\" 49.285,19.962 icon=marker_10\n==", s[3]);
			// Following Red Foxes moves the camera to them; going to Blue Hawks' point opens the map there
			Assert.Contains(" camera=49.2395,19.9985 zoom=2\n", s[7]);
			Assert.Contains("view map MapView visible\n", s[9]);
			Assert.Contains(" camera=49.249,20.001 zoom=14\n", s[9]);
		}
	}
}
