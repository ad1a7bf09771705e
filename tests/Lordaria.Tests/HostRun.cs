using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Lordaria.Tests
{
	/// <summary>
	/// Runs the host program (stubs/AndroidHost) as a child process with a command script, against
	/// the services the test command started, and gives back the screens it printed.
	/// </summary>
	static class HostRun
	{
		public static string NewDataDir()
		{
			return Directory.CreateTempSubdirectory("lordaria-test-").FullName;
		}

		/// <summary>Every screen printed, the first (the splash) included. Without a data folder
		/// first, call Run(NewDataDir(), ...) rather than Run("wait 5", ...).</summary>
		public static string[] Run(string dataDir, params string[] commands)
		{
			var psi = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
			psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "AndroidHost.dll"));
			psi.ArgumentList.Add(dataDir);
			using var host = Process.Start(psi);
			host.ErrorDataReceived += (s, e) => { };
			host.BeginErrorReadLine();
			foreach (string c in commands.Append("quit"))
				host.StandardInput.WriteLine(c);
			host.StandardInput.Close();
			string output = host.StandardOutput.ReadToEnd();
			if (!host.WaitForExit(120000))
				host.Kill(true);
			return output.Split("== SCREEN", StringSplitOptions.RemoveEmptyEntries);
		}

		public static string[] Run(params string[] commands)
		{
			return Run(NewDataDir(), commands);
		}
	}
}
