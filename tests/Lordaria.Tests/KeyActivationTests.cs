using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Lordaria.Tests
{
	/// <summary>The key check from the options screen, the host running the app.</summary>
	public class KeyActivationTests
	{
		/// <summary>The back end's log (it prints each request and tracker report).</summary>
		internal static string BackendLog()
		{
			string run = Environment.GetEnvironmentVariable("LORDARIA_RUN") ?? Path.Combine(Path.GetTempPath(), "lordaria-services");
			using var r = new StreamReader(new FileStream(Path.Combine(run, "backend.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
			return r.ReadToEnd();
		}

		static int PrivilegeLookups()
		{
			return BackendLog().Split('\n').Count(l => l.StartsWith("http GET /sas/privileges "));
		}

		[Fact]
		public void KeysOfTheWrongFormatOrUnknownToTheStorageAreRefused()
		{
			int lookups = PrivilegeLookups();
			var s = HostRun.Run(HostRun.NewDataDir(), HostRun.EventList, "menu 0", "type Key T12345", "tap cbActived", "back", "type Key T123456789012", "tap cbActived");
			foreach (var screen in new[] { s[4], s[7] })
			{
				Assert.Contains("dialog \"Invalid Key\": This key is not valid", screen);
				Assert.Contains("view cbActived CheckBox visible checked=false", screen);
				Assert.DoesNotContain("crash ", screen);
			}
			// Only the well-formed key goes to the storage
			Assert.Equal(lookups + 1, PrivilegeLookups());
		}
	}
}
