/*
 * Starts the host program for each test with a new data folder and checks the screens it printed.
 * HostRun.Run returns the splash as screen 0 and then one screen per command, so each index names
 * the command whose result it holds; s[1] is the event list in all three tests.
 */
using System;
using System.Linq;
using Xunit;

namespace Lordaria.Tests
{
	/// <summary>The app builds and starts: the host runs it against the back end's sample events.</summary>
	public class StartTests
	{
		[Fact]
		public void SplashGivesWayToTheEventListWithBothSampleEvents()
		{
			string[] s = HostRun.Run(new[] { HostRun.EventList });
			// Newest first; an empty description shows the country's name, empty links hide their icons
			var today = DateTime.UtcNow.Date;
			Assert.StartsWith(" SplashView", s[0]);
			Assert.Contains("list lstEvents rows=2\n", s[1]);
			// tvDate shows today's date in the month-day pattern, as the Rally's sample data is
			// dated to the day of the run.
			Assert.Contains($"list lstEvents row 0: imgLogo tvName=\"Lordaria Rally\" tvDescription=\"Mountain rally in three stages\" tvDate=\"{today:m}\" imgWWW imgEmail\n", s[1]);
			Assert.Contains($"list lstEvents row 1: imgLogo tvName=\"Lordaria Ultra Trail\" tvDescription=\"Slovakia\" tvDate=\"{today.AddDays(-1):m}\"\n", s[1]);
		}

		[Fact]
		public void LinkIconsAndLegalNoticesOpenTheirIntentsAndDialog()
		{
			string[] s = HostRun.Run(new[] { HostRun.EventList, "tap imgWWW", "tap imgEmail", "menu 1" });
			Assert.Contains("intent android.intent.action.VIEW http://127.0.0.1/rally\n", s[2]);
			Assert.Contains("intent android.intent.action.SENDTO mailto:office@lordaria.test ", s[3]);
			Assert.Contains("dialog \"Legal Notices\": \n", s[4]);
		}

		[Fact]
		public void ChoosingAnEventShowsItsTeamsAndALimitedOneAsksForTheSelectionFirst()
		{
			// Screens by index: 2 is the event splash, 4 the teams tab, 5 the list again, 7 the
			// second event's team selection with four unticked rows.
			string[] s = HostRun.Run(HostRun.Rally.Concat(new[] { "tap teamsTab", "back", "item lstEvents 1", "screen until list lstActivities rows=4" }).ToArray());
			Assert.StartsWith(" EventSplash \"Lordaria Rally\"", s[2]);
			Assert.StartsWith(" EventView \"Lordaria Rally\"", s[4]);
			Assert.Contains("list teamlistView row 1: rank=\"1.\" flag number=\"1\" team=\"Red Foxes\" status=\"running\"\n", s[4]);
			Assert.StartsWith(" EventListView", s[5]);
			Assert.StartsWith(" SelectionTeamView", s[7]);
			Assert.Contains("list lstActivities rows=4\n", s[7]);
			Assert.Contains("list lstActivities row 0 [ ]: text1=\"1 Red Foxes\"\n", s[7]);
		}
	}
}
