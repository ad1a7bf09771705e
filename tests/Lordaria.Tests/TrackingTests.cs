/*
 * Runs the app in process on one `Host` shared by the class, and grants team 1 of the first sample
 * event privileges by calling OptionsView.OnActivated directly. Each test activates with a
 * privilege, checks the services, notifications and options views that follow, and then taps
 * cbActived to deactivate. Tracking is checked against "tracker report" lines in the back end's
 * log, read from an offset taken before the activation is confirmed. Messaging is checked by
 * adding a notification row to the event's Azure table and waiting for it to appear on screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Android.Content;
using AndroidHost;
using Azure.Data.Tables;
using AzureTableRestAccess.Entities;
using DataUtils;
using Xunit;

namespace Lordaria.Tests
{
	/// <summary>
	/// What lies behind the key check, tried from behind it: the options screen gets the credentials
	/// a passed check gives (OptionsView.OnActivated). The app runs in process, one host for the class;
	/// each test starts and ends with the options screen not activated.
	/// </summary>
	public class TrackingTests : IClassFixture<TrackingTests.App>
	{
		/// <summary>
		/// xUnit builds this fixture once for the class, so every test shares its host and data
		/// dir.
		/// </summary>
		public class App
		{
			public readonly Host Host = new Host();

			public App()
			{
				Host.Start(HostRun.NewDataDir());
				// Waits until the event list shows both sample events.
				HostRun.Until(Host, "list lstEvents rows=2");
			}
		}

		/// <summary>
		/// Serves as the credentials key and as the filter for this device's lines in the back end
		/// log.
		/// </summary>
		const string Device = "T000000000042";
		readonly Host host;

		public TrackingTests(App app)
		{
			host = app.Host;
			// At most three back presses return to the event list; "menu 0" then opens the options
			// screen, where Activate expects the options view.
			for (int i = 0; i < 3 && !(host.Activity is EventListView); i++)
				host.Execute("back");
			host.Execute("menu 0");
		}

		/// <summary>The options screen activated for team 1 of the sample event with the given privileges.</summary>
		string Activate(Privileges flags)
		{
			var e = AppDelegate.DE.events.Value.events[0];
			var c = new Credentials { EventId = e.eventId, TeamId = 1, TeamDescription = "Red Foxes", Flags = flags, ValidTo = e.endDate, IsEmpty = false, CredentialsKey = Device };
			// Runs through the host and returns the screen dump that the activation produced.
			host.Run(() => ((OptionsView)host.Activity).OnActivated(c, e));
			return host.Screen();
		}

		static DateTime Time(string s)
		{
			// Reads the log's 14-digit yyyyMMddHHmmss stamps as UTC.
			return DateTime.ParseExact(s, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
		}

		/// <summary>The first n tracker reports of the device the back end logs after `from` chars (waits up to 60 s).</summary>
		static List<Dictionary<string, string>> Reports(int from, int n)
		{
			// Polls once a second and returns once n reports exist or after 60 retries, possibly
			// with fewer; callers then assert the count.
			for (int i = 0; ; i++)
			{
				// Only log text after `from` counts. On each matching line, the first
				// space-separated field is dropped and each remaining field is split at its first
				// '=' into key and value.
				var r = KeyActivationTests.BackendLog().Substring(from).Split('\n').Where(l => l.StartsWith("tracker report=") && l.Contains("device=" + Device))
					.Select(l => l.Split(' ').Skip(1).Select(f => f.Split('=', 2)).ToDictionary(f => f[0], f => f[1])).ToList();
				if (r.Count >= n || i == 60)
					return r;
				Thread.Sleep(1000);
			}
		}

		[Fact]
		public void TrackingSendsTheFixEachIntervalWhileActivated()
		{
			Assert.Contains("dialog \"Validation successful\"", Activate(Privileges.TrackingEnabled));
			// The log length is taken before confirming, so only reports from this activation are
			// read.
			int log = KeyActivationTests.BackendLog().Length;
			var s = host.Execute("dialog positive");
			Assert.Contains("view cbActived CheckBox visible checked=true", s);
			Assert.Contains("view trackingSwitch CheckBox visible checked=true", s);
			Assert.Contains("view teamName TextView visible text=\"Team Red Foxes\"", s);
			Assert.Contains("service TrackingService", s);
			Assert.Contains("\"Tracking is active\": Tap to change settings", s);
			Assert.DoesNotContain("service MessagingService", s);
			// The fix time is checked from one second before the simulated GPS fix to four seconds
			// after it.
			var fix = DateTime.UtcNow.AddSeconds(-1);
			host.Execute("gps 49.25 19.9375 850");
			var r = Reports(log, 2);
			Assert.Equal(2, r.Count);
			foreach (var f in r)
			{
				// Latitude and longitude are reported with six decimals and altitude with one.
				Assert.Equal(("49.250000", "19.937500", "850.0"), (f["lat"], f["lon"], f["alt"]));
				Assert.InRange(Time(f["time"]), fix, fix.AddSeconds(5));
			}
			// The gap between two consecutive sends must be 8–12 seconds.
			Assert.InRange((Time(r[1]["sent"]) - Time(r[0]["sent"])).TotalSeconds, 8, 12);
			s = host.Execute("tap cbActived");
			Assert.Contains("toast Tracking stopped", s);
			Assert.DoesNotContain("service TrackingService", s);
			Assert.DoesNotContain("Tracking is active", s);
			Assert.DoesNotContain("crash ", s);
		}

		[Fact]
		public void TrackingSwitchStopsAndStartsTracking()
		{
			Activate(Privileges.TrackingEnabled);
			host.Execute("dialog positive");
			// Leaving and reopening options shows that the switch keeps its checked state.
			host.Execute("back");
			var s = host.Execute("menu 0");
			Assert.Contains("view trackingSwitch CheckBox visible checked=true", s);
			s = host.Execute("tap trackingSwitch");
			Assert.Contains("toast Tracking stopped", s);
			Assert.DoesNotContain("service TrackingService", s);
			s = host.Execute("tap trackingSwitch");
			Assert.Contains("service TrackingService", s);
			Assert.Contains("\"Tracking is active\"", s);
			s = host.Execute("tap cbActived");
			// After deactivation, the switch is disabled and unchecked.
			Assert.Contains("view trackingSwitch CheckBox visible disabled checked=false", s);
			Assert.DoesNotContain("service TrackingService", s);
			Assert.DoesNotContain("crash ", s);
		}

		[Fact]
		public void MessagingShowsEachTeamMessageOnceWhileActivated()
		{
			var s = Activate(Privileges.Messaging);
			Assert.Contains("service MessagingService", s);
			Assert.DoesNotContain("service TrackingService", s);
			var table = new TableClient(new Uri(Environment.GetEnvironmentVariable("LORDARIA_TABLE_URL")), "Event" + AppDelegate.DE.events.Value.events[0].eventId + "NotificationsAndIncidents",
				new TableSharedKeyCredential("lordariastorage", Environment.GetEnvironmentVariable("LORDARIA_STORAGE_KEY")));
			// A GUID makes the text unique, so rows left by earlier runs cannot satisfy the wait.
			string text = "Refuel at TS2 " + Guid.NewGuid().ToString("N");
			// The row targets team 1 (TrackableObjectId 1) with row key 9001, which the finally
			// block deletes.
			table.AddEntity(new Azure.Data.Tables.TableEntity("1", "9001") { ["IncidentOrNotificationId"] = 9001, ["TrackableObjectId"] = 1, ["IncidentOrNotificationType"] = 9, ["Text"] = text, ["TimeStamp"] = DateTime.UtcNow });
			try
			{
				s = HostRun.Until(host, text);
				// The extra 11 seconds give the service time to show a message again, which the
				// Single checks would catch.
				s = host.Execute("wait 11");
			}
			finally
			{
				table.DeleteEntity("1", "9001");
			}
			Assert.Single(s.Split('\n'), l => l.StartsWith("notification ") && l.EndsWith("\"Lordaria\": " + text));
			Assert.Single(s.Split('\n'), l => l.StartsWith("notification ") && l.EndsWith("\"Lordaria\": Red Foxes took the lead"));
			// No message for the other team may appear.
			Assert.DoesNotContain("Blue Hawks", s);
			s = host.Execute("tap cbActived");
			Assert.DoesNotContain("service MessagingService", s);
			// Started on a configuration not activated, it stops itself
			host.Run(() => host.Activity.StartService(new Intent(host.Activity, typeof(MessagingService))));
			s = host.Execute("wait 2");
			Assert.DoesNotContain("service MessagingService", s);
			Assert.DoesNotContain("crash ", s);
		}
	}
}
