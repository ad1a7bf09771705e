using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using AndroidHost;

namespace Lordaria.Tests
{
	/// <summary>
	/// Runs the host program (stubs/AndroidHost) as a child process with a command script, against
	/// the services the test command started, and gives back the screens it printed.
	/// </summary>
	static class HostRun
	{
		/// <summary>Waits for the sample events' list.</summary>
		public const string EventList = "screen until list lstEvents rows=2";
		/// <summary>Waits for the event screen's map to show the route and the teams' positions.</summary>
		public const string RallyShown = "screen until icon=StartStop\nmarker \"1 Red Foxes\"";
		/// <summary>From the start to the Lordaria Rally's event screen, its data shown.</summary>
		public static readonly string[] Rally = { EventList, "item lstEvents 0", RallyShown };

		public static string NewDataDir()
		{
			return Directory.CreateTempSubdirectory("lordaria-test-").FullName;
		}

		/// <summary>Starts the host on dataDir; its first screen (the splash) is the first one Step reads.</summary>
		public static Process Start(string dataDir)
		{
			var psi = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
			psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "AndroidHost.dll"));
			psi.ArgumentList.Add(dataDir);
			var host = Process.Start(psi);
			host.ErrorDataReceived += (s, e) => { };
			host.BeginErrorReadLine();
			return host;
		}

		/// <summary>Sends one command (none: reads the first screen) and gives back what the host printed
		/// for it. "COMMAND until TEXT" then repeats `screen` until the screen shows TEXT (up to 60 s)
		/// and gives back the last screen.</summary>
		public static string Step(Process host, string command)
		{
			var p = command?.Split(" until ", 2);
			string s = Read(host, p?[0]);
			for (var end = DateTime.UtcNow.AddSeconds(60); p?.Length > 1 && !s.Contains(p[1]) && DateTime.UtcNow < end; )
			{
				Thread.Sleep(500);
				s = Read(host, "screen");
			}
			return s;
		}

		static string Read(Process host, string command)
		{
			if (command != null)
				host.StandardInput.WriteLine(command);
			var o = new StringBuilder();
			string l;
			while ((l = host.StandardOutput.ReadLine()) != null)
			{
				o.Append(l).Append('\n');
				if (l == "== END")
					break;
			}
			return o.ToString();
		}

		/// <summary>Every screen printed, the first (the splash) included, a step's as Step gives it.
		/// Without a data folder first, call Run(NewDataDir(), ...) rather than Run("screen until ...", ...).</summary>
		public static string[] Run(string dataDir, params string[] commands)
		{
			using var host = Start(dataDir);
			string output = string.Concat(commands.Prepend(null).Select(c => Step(host, c)));
			Quit(host);
			return output.Split("== SCREEN", StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>Ends the host (killed when it does not end within 120 s).</summary>
		public static void Quit(Process host)
		{
			host.StandardInput.WriteLine("quit");
			if (!host.WaitForExit(120000))
				host.Kill(true);
		}

		public static string[] Run(params string[] commands)
		{
			return Run(NewDataDir(), commands);
		}

		/// <summary>The in-process host's screen once it shows text, repeating `wait 1` (up to 60 s).</summary>
		public static string Until(Host host, string text)
		{
			string s = host.Screen();
			for (int i = 0; i < 60 && !s.Contains(text); i++)
				s = host.Execute("wait 1");
			return s;
		}
	}
}
