/*
 * Drives the app through `HostRun` scripts of taps, list picks, typing, back presses and waits,
 * and checks the text dump of each screen. The returned array holds one dump per step, so an index
 * picks the screen after a given step. The tests cover the event's stage and result tabs, team
 * details and team selection. One test writes a configuration into a fresh data dir and adds a
 * website to a team in the Azure table, restoring the row afterwards. Another reruns on the same
 * data dir to check that the selection persists.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Azure;
using Azure.Data.Tables;
using DataUtils;
using Xunit;

namespace Lordaria.Tests
{
	/// <summary>The event screen's stages and results, team details and team selection, the host running the app on the sample events.</summary>
	public class TeamScreensTests
	{
		/// <summary>A time of the sample results (minutes from the event's start, today 06:00 UTC) as the app shows local time.</summary>
		static string Local(int minutes)
		{
			// Adds 360 minutes to midnight UTC to reach 06:00, then converts to local time in the
			// current culture's default format; for example, Local(95) is 07:35 UTC shown as local
			// time, so it matches only if the app formats the same way.
			return DateTime.UtcNow.Date.AddMinutes(360 + minutes).ToLocalTime().ToString();
		}

		[Fact]
		public void StagesTabShowsEachStagesDistanceAltitudesClimbAndDescent()
		{
			// Index 4 is the dump after the added "tap stagesTab".
			string s = HostRun.Run(HostRun.Rally.Append("tap stagesTab").ToArray())[4];
			// Altitude is shown as lowest ÷ highest, and climb carries its average grade; for
			// Valley, 172 m over 3.9 km gives 4.4%.
			Assert.Contains("list stageListView rows=3\n" +
				"list stageListView row 0: StageListItemTitle=\"Valley\" StageListItemDistance=\"3.9km\" StageListItemAltitude=\"838 ÷ 1010 m\" StageListItemClimb=\"172 m (4.4% avg)\" StageListItemDescend=\"0 m (0.0% avg)\"\n" +
				"list stageListView row 1: StageListItemTitle=\"Ridge\" StageListItemDistance=\"4.8km\" StageListItemAltitude=\"1010 ÷ 1500 m\" StageListItemClimb=\"540 m (12.9% avg)\" StageListItemDescend=\"-50 m (-8.2% avg)\"\n" +
				"list stageListView row 2: StageListItemTitle=\"Summit\" StageListItemDistance=\"2.2km\" StageListItemAltitude=\"1500 ÷ 1987 m\" StageListItemClimb=\"487 m (21.6% avg)\" StageListItemDescend=\"0 m (0.0% avg)\"\n", s);
		}

		[Fact]
		public void ResultsTabListsTimeStationsTheirTeamsInTimeOrderAndATeamsResults()
		{
			// Index 4 is the results tab and 5 is TS2's results (third row), once its list has two
			// rows. Index 8 is Red Foxes' details (team row 1), and 9 is their results.
			string[] s = HostRun.Run(HostRun.Rally.Concat(new[] { "tap resultsTab", "item resultListView 2 until list tsResultList rows=2", "back", "tap teamsTab", "item teamlistView 1", "tap imgTeamDetResults" }).ToArray());
			Assert.Contains("list resultListView rows=4\nlist resultListView row 0: text1=\"Start\"\nlist resultListView row 1: text1=\"TS1\"\n" +
				"list resultListView row 2: text1=\"TS2\"\nlist resultListView row 3: text1=\"Finish\"\n", s[4]);
			// Blue Hawks' time at TS2 is tracked (Estimated): an ETA; times from the event's start
			Assert.StartsWith(" TSResultView \"TS2 results\"", s[5]);
			// TS2 rows are in time order, and an estimated time is prefixed "ETA:". The bracket is
			// the time since the start, where 95 minutes reads 0d 1h 35m.
			Assert.Contains($"list tsResultList rows=2\nlist tsResultList row 0: text1=\"1 Red Foxes\" text2=\"{Local(95)} (0d 1h 35m)\"\n" +
				$"list tsResultList row 1: text1=\"2 Blue Hawks\" text2=\"ETA: {Local(104)} (0d 1h 44m)\"\n", s[5]);
			// Without a key the details offer no call
			Assert.Contains("view imgTeamDetCall ImageView gone", s[8]);
			Assert.StartsWith(" TeamResultView \"Red Foxes results\"", s[9]);
			// Red Foxes' own results run from Start at 0 minutes to Finish at 150, which reads 0d
			// 2h 30m.
			Assert.Contains($"list teamResultList rows=4\nlist teamResultList row 0: text1=\"Start\" text2=\"{Local(0)} (0d 0h 0m)\"\n" +
				$"list teamResultList row 1: text1=\"TS1\" text2=\"{Local(42)} (0d 0h 42m)\"\nlist teamResultList row 2: text1=\"TS2\" text2=\"{Local(95)} (0d 1h 35m)\"\n" +
				$"list teamResultList row 3: text1=\"Finish\" text2=\"{Local(150)} (0d 2h 30m)\"\n", s[9]);
		}

		[Fact]
		public void TeamDetailsShowTheTeamAndOfferWebsiteCallAndResultsWhereTheyApply()
		{
			// Activated for the Rally (a written configuration, as a passed key check leaves it); Red Foxes get a website
			string dir = HostRun.NewDataDir();
			// The activated configuration is stored in CustomBin form under files in the new data
			// dir before the run starts, with tracking ending a day from now.
			Directory.CreateDirectory(Path.Combine(dir, "files"));
			using (var f = File.Create(Path.Combine(dir, "files", "configuration4.xml")))
				Loader.SaveObject(new Configuration { isActivated = true, eventId = 7, endTrackingTime = DateTime.UtcNow.AddDays(1) }, f, SerializationMode.CustomBin);
			// The URL and the storage key come from environment variables, and the table name
			// carries event id 7.
			var teams = new TableClient(new Uri(Environment.GetEnvironmentVariable("LORDARIA_TABLE_URL")), "Event7TeamData",
				new TableSharedKeyCredential("lordariastorage", Environment.GetEnvironmentVariable("LORDARIA_STORAGE_KEY")));
			// Keeps team 1's row as it is now, so the finally block can put it back.
			var saved = teams.GetEntity<TableEntity>("1", "1").Value;
			// The default Merge mode adds only the Link property, and ETag.All writes whatever the
			// row's current version.
			teams.UpdateEntity(new TableEntity("1", "1") { ["Link"] = "http://127.0.0.1/redfoxes" }, ETag.All);
			string[] s;
			// The try/finally restores the table row even if the run throws.
			try
			{
				s = HostRun.Run(dir, HostRun.Rally.Concat(new[] { "tap teamsTab", "item teamlistView 1", "tap imgTeamDetWWW", "tap imgTeamDetCall", "back", "item teamlistView 2",
					"back", "back", "item lstEvents 1", "screen until list lstActivities rows=4", "item lstActivities 0", "tap okBtn until team=\"Red Foxes\"", "item teamlistView 1" }).ToArray());
			}
			finally
			{
				// Replace writes the saved entity whole, which drops the Link property that the
				// merge added.
				teams.UpdateEntity(saved, ETag.All, TableUpdateMode.Replace);
			}
			// Index 5 shows Red Foxes' details; 6 and 7 follow the website and call taps, and 9
			// shows Blue Hawks (team row 2).
			Assert.StartsWith(" TeamDetailsView \"Red Foxes\"", s[5]);
			Assert.Contains("view imgTeamDetCountry ImageView visible image=PL\nview txtTeamDetNumber TextView visible text=\"Team 1 members:\"\n" +
				"view txtTeamDetMembers TextView visible text=\"Jan Kowalski (34)\\nAnna Nowak (29)\\n\"\nview txtTeamDetStatus TextView visible text=\"running\"\n" +
				"view txtTeamDetRank TextView visible text=\"1\"\nview txtTeamDetPrevDistance TextView visible text=\"+1km\"\nview txtTeamDetNextDistance TextView visible text=\"\"\n" +
				"view txtTeamDetDistanceGone TextView visible text=\"9.1 km\"\nview txtTeamDetDistanceLeft TextView visible text=\"2.2 km\"\n" +
				"view txtTeamDetToNextTC TextView visible text=\"2.2 km\"\nview txtTeamDetSpeed TextView visible text=\"12.0 km/h\"\n" +
				"view txtTeamDetAltitude TextView visible text=\"1640 m\"\nview txtTeamDetBattery TextView visible text=\"80%\"\n", s[5]);
			// The position's GPS time (a minute before the seeding) in local time
			var update = DateTime.Parse(Regex.Match(s[5], "txtTeamDetUpdate TextView visible text=\"(.*)\"").Groups[1].Value);
			// A three-hour window absorbs how long before this run the sample position was seeded.
			Assert.InRange(update, DateTime.Now.AddHours(-3), DateTime.Now);
			// The website and call icons carry the URL and the phone number as tags, which the
			// intents then use.
			Assert.Contains("view imgTeamDetResults ImageView visible\nview imgTeamDetWWW ImageView visible tag=\"http://127.0.0.1/redfoxes\"\n" +
				"view imgTeamDetCall ImageView visible tag=\"+48123456789\"\n", s[5]);
			Assert.Contains("intent android.intent.action.VIEW http://127.0.0.1/redfoxes\n", s[6]);
			// The call goes out as a CALL intent with a tel: URI.
			Assert.Contains("intent android.intent.action.CALL tel:+48123456789\n", s[7]);
			// Blue Hawks have neither a website nor a phone
			Assert.StartsWith(" TeamDetailsView \"Blue Hawks\"", s[9]);
			Assert.Contains("view imgTeamDetWWW ImageView gone", s[9]);
			Assert.Contains("view imgTeamDetCall ImageView gone", s[9]);
			// The Ultra Trail has no results, and the configuration is not activated for it
			Assert.StartsWith(" SelectionTeamView", s[13]);
			// Index 13 is the team selection of the second event, and 15 is its event screen after
			// OK, where the results tab is hidden.
			Assert.Contains("view resultsTab Button gone", s[15]);
			Assert.StartsWith(" TeamDetailsView \"Red Foxes\"", s[16]);
			// On the second event, Red Foxes' details (index 16) hide both the results and the
			// call icons.
			Assert.Contains("view imgTeamDetResults ImageView gone", s[16]);
			Assert.Contains("view imgTeamDetCall ImageView gone", s[16]);
		}

		[Fact]
		public void TeamSelectionSearchesTogglesKeepsToTheLimitAndIsSavedForTheTeamList()
		{
			string dir = HostRun.NewDataDir();
			// Indices 4–7 follow the four searches, where an empty search clears the filter.
			// Indices 8–11 follow toggling rows 0, 2, 3 and then 1, and 12 follows the back that
			// closes the dialog. Index 13 unchecks Red Foxes, 14 follows the selection button, and
			// 15 follows OK.
			string[] s = HostRun.Run(dir, HostRun.EventList, "item lstEvents 1", "screen until list lstActivities rows=4", "type search fox", "type search 11", "type search novak", "type search ",
				"item lstActivities 0", "item lstActivities 2", "item lstActivities 3", "item lstActivities 1", "back", "item lstActivities 0", "tap selectionButton", "tap okBtn until list teamlistView rows=4");
			// Search by name, start number and member
			Assert.Contains("list lstActivities rows=1\nlist lstActivities row 0 [ ]: text1=\"1 Red Foxes\"\n", s[4]);
			Assert.Contains("list lstActivities rows=1\nlist lstActivities row 0 [ ]: text1=\"11 Alpine Goats\"\n", s[5]);
			Assert.Contains("list lstActivities rows=1\nlist lstActivities row 0 [ ]: text1=\"2 Blue Hawks\"\n", s[6]);
			// Clearing the search brings back all four teams.
			Assert.Contains("list lstActivities rows=4\n", s[7]);
			Assert.Contains("list lstActivities row 0 [x]: text1=\"1 Red Foxes\"\n", s[8]);
			// The Ultra Trail allows 3 teams: the fourth is refused and stays unchecked
			Assert.Contains("dialog \"Too many teams selected\": The maximum number of selected teams is 3", s[11]);
			Assert.Contains("list lstActivities row 1 [ ]: text1=\"2 Blue Hawks\"\n", s[12]);
			// Tapping the checked Red Foxes again unchecks it, leaving Green Wolves and Alpine
			// Goats.
			Assert.Contains("list lstActivities row 0 [ ]: text1=\"1 Red Foxes\"\n", s[13]);
			// After the selection button, the list holds only the checked teams.
			Assert.Contains("view search EditText visible text=\"\" hint=\"all selected\"\nview selectionButton ImageButton visible\nview lstActivities ListView visible\n" +
				"list lstActivities rows=2\nlist lstActivities row 0 [x]: text1=\"3 Green Wolves\"\nlist lstActivities row 1 [x]: text1=\"11 Alpine Goats\"\n", s[14]);
			// Saved when the screen closes: the team list shows the selection, after a restart too, without asking again
			string[] again = HostRun.Run(dir, HostRun.EventList, "item lstEvents 1", "screen until SCREEN EventView", "tap teamsTab until list teamlistView rows=4");
			foreach (string t in new[] { s[15], again[4] })
			{
				// Four rows means two category headers (Cars at 0, Bikes at 2) and the two
				// selected teams.
				Assert.Contains("list teamlistView rows=4\nlist teamlistView row 0: category=\"Cars\"\n", t);
				Assert.Contains("number=\"3\" team=\"Green Wolves\"", t);
				Assert.Contains("list teamlistView row 2: category=\"Bikes\"\n", t);
				Assert.Contains("number=\"11\" team=\"Alpine Goats\"", t);
			}
			// The second run reaches the event screen directly, with no selection screen in
			// between.
			Assert.StartsWith(" EventView", again[3]);
		}
	}
}
