using System;
using System.Linq;
using Xunit;

namespace Lordaria.Tests
{
	/// <summary>The options screen, opened from the event list's menu, the host running the app.</summary>
	public class OptionsTests
	{
		[Fact]
		public void UnitsTimeAndMapTypeAreAppliedOnLeavingTheOptionsAndSurviveARestart()
		{
			string dir = HostRun.NewDataDir();
			// Chosen on the options screen, applied when it is left; then the host starts again on the same data
			string[] s = HostRun.Run(dir, HostRun.EventList, "menu 0", "tap imperial", "tap time_0", "tap map_hybrid", "back", "item lstEvents 0", HostRun.RallyShown, "tap stagesTab", "tap resultsTab", "item resultListView 0 until list tsResultList row 0:");
			Assert.StartsWith(" OptionsView \"Lordaria options\"", s[2]);
			Assert.Contains("view group1 RadioGroup visible checked=metric\n", s[2]);
			Assert.Contains("view group2 RadioGroup visible checked=radio_local\n", s[2]);
			Assert.Contains("view mapgroup RadioGroup visible checked=map_satellite\n", s[2]);
			string[] again = HostRun.Run(dir, HostRun.Rally.Concat(new[] { "tap stagesTab", "tap resultsTab", "item resultListView 0 until list tsResultList row 0:", "back", "back", "menu 0" }).ToArray());
			// Event time is UTC + 2 h; the Rally starts today at 06:00 UTC
			string start = DateTime.UtcNow.Date.AddHours(8).ToString();
			// Each run's event screen: its map, its stages, its first station's results
			foreach (var (r, i) in new[] { (s, 8), (again, 3) })
			{
				Assert.Contains("map type=4 ", r[i]);
				Assert.Contains("list stageListView row 0: StageListItemTitle=\"Valley\" StageListItemDistance=\"2.5mi\" StageListItemAltitude=\"2749 ÷ 3314 feet\" StageListItemClimb=\"564 feet (4.4% avg)\"", r[i + 1]);
				Assert.Contains($"list tsResultList row 0: text1=\"1 Red Foxes\" text2=\"{start} (0d 0h 0m)\"\n", r[i + 3]);
			}
			Assert.Contains("view group1 RadioGroup visible checked=imperial\n", again[9]);
			Assert.Contains("view group2 RadioGroup visible checked=time_0\n", again[9]);
			Assert.Contains("view mapgroup RadioGroup visible checked=map_hybrid\n", again[9]);
		}
	}
}
