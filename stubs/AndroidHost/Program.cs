// Stand-in host for the Lordaria app: with the Mono.Android stand-in (stubs/Android) it plays Android's
// part and no more. It starts the activity marked MainLauncher, then takes one command a line on stdin
// and prints the screen after each (and once at the start) on stdout; the app's log goes to stderr.
//
//   AndroidHost [DATA_FOLDER]      the app's files/ and cache/ folders go there (else a new temp folder)
//
// Commands: screen | wait SECONDS | tap ID | item LISTID POSITION | type ID TEXT | menu ITEMID
//           dialog positive|negative | back | gps LAT LON ALT | quit
// (IDs are the names of the app's Resource.Id fields, android:id="@+id/NAME" in its layouts.)
//
// Screen, one thing a line; "..." texts have \ " and newlines escaped as \\ \" \n; numbers are invariant:
//   == SCREEN <ActivityType> "<title>"       (== SCREEN none when the app shows no activity)
//   error <what>                              the command could not be carried out
//   view <id> <Type> <visible|invisible|gone>[ disabled][ checked=true|false][ checked=<id>|none]
//        [ text="..."][ hint="..."][ image=<drawable>][ tag="..."]     each view with an id, in layout order
//   list <id> rows=<n>                        a list shown, then its rows as GetView built them:
//   list <id> row <i>[ [x]|[ ]]: <id>="<text>" "<text>" <imageId> ...   ([x] checked; only in a choice list)
//   menu <itemId> "<title>"                   the options menu
//   map type=<n> camera=<lat>,<lon> zoom=<z>  the map of the screen, its lines and markers:
//   polyline <i> points=<n>
//   marker "<title>" <lat>,<lon> icon=<bitmap>
//   dialog "<title>": <message> [positive <text>] [negative <text>]    open dialogs, the top one last
//   toast <text>                              shown since the last screen
//   notification <id> "<title>": <text>
//   intent <action> <data>[ type=<type>][ <extra>="<value>"]   handed to other apps since the last screen
//   service <Type>                            running
//   crash <Exception>: <message>              thrown on the UI thread since the last screen
//   == END
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Locations;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
	/// <summary>The command and screen engine; a test can drive it in-process (one host a process).</summary>
	public class Host
	{
		int toasts, sent, crashes;

		/// <summary>The activity on top of the back stack (null when none).</summary>
		public Activity Activity { get { return Device.Top; } }

		/// <summary>Starts the app's MainLauncher activity with its data under dataDir (a new temp folder when null).</summary>
		public string Start(string dataDir = null)
		{
			// The app's settings (environment variables on a device) point at 127.0.0.1 unless given
			foreach (var s in new[] { "LORDARIA_ROOT_URL=http://127.0.0.1:5080/events/2013_4", "LORDARIA_TABLE_URL=http://127.0.0.1:10002/lordariastorage", "LORDARIA_SAS_URL=http://127.0.0.1:5080/sas" })
				if (Environment.GetEnvironmentVariable(s.Split('=')[0]) == null) Environment.SetEnvironmentVariable(s.Split('=')[0], s.Substring(s.IndexOf('=') + 1));
			dataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "lordaria-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dataDir);
			var app = typeof(Lordaria.AppDelegate).Assembly;
			var main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			Device.Start(dataDir, app);
			Device.Post(() => Activity.Launch(new Intent(Application.Context, main)));
			Device.Flush();
			return Screen();
		}

		/// <summary>Runs a on the UI thread, then lets what it started run too.</summary>
		public void Run(Action a)
		{
			Device.Invoke(a);
			Device.Flush();
		}

		/// <summary>Carries out one command and returns the screen after it.</summary>
		public string Execute(string command)
		{
			string err = null;
			var p = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (p.Length == 0 ? "screen" : p[0])
				{
					case "screen": break;
					case "wait": Thread.Sleep(TimeSpan.FromSeconds(Number(p[1]))); break;
					case "gps":
						LocationManager.Instance.Fix(new Location(LocationManager.GpsProvider) { Latitude = Number(p[1]), Longitude = Number(p[2]), Altitude = Number(p[3]) });
						break;
					default: Device.Invoke(() => err = OnUi(p, command)); break;
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
			{
				err = "bad command: " + command;
			}
			Device.Flush();
			return (err != null ? "error " + err + "\n" : "") + Screen();
		}

		static double Number(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }

		static View Find(string id) { return Device.Top?.content?.Find(v => v.idName == id); }

		static bool Shown(View v)
		{
			for (; v != null; v = v.parent) if (v.Visibility != ViewStates.Visible) return false;
			return true;
		}

		static string OnUi(string[] p, string command)
		{
			var top = Device.Top;
			var dialog = Device.Dialogs.LastOrDefault();
			if (p[0] == "back")
			{
				if (dialog != null) { if (dialog.cancelable) dialog.Dismiss(); }
				else if (top != null) top.OnBackPressed();
				else return "no activity";
				return null;
			}
			if (p[0] == "dialog")
			{
				if (dialog == null) return "no dialog";
				if ((p[1] == "positive" ? dialog.positive : p[1] == "negative" ? dialog.negative : null) == null) return "no " + p[1] + " button";
				dialog.Press(p[1] == "positive");
				return null;
			}
			if (top == null) return "no activity";
			if (p[0] == "menu")
			{
				var item = top.menu?.items.FirstOrDefault(m => m.ItemId == int.Parse(p[1]));
				if (item == null) return "no menu item " + p[1];
				top.OnOptionsItemSelected(item);
				return null;
			}
			if (p[0] != "tap" && p[0] != "item" && p[0] != "type") return "unknown command " + p[0];
			// Only what is shown and enabled, and not under a dialog, takes a touch
			if (dialog != null) return "a dialog is open";
			var v = Find(p[1]);
			if (v == null) return "no view " + p[1];
			if (!Shown(v) || !v.Enabled) return p[1] + " is not shown or not enabled";
			if (p[0] == "tap") v.PerformClick();
			else if (p[0] == "type")
			{
				if (!(v is EditText t)) return p[1] + " is not an EditText";
				t.Text = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(2) ?? "";
			}
			else
			{
				var l = v as ListView;
				if (l == null) return p[1] + " is not a list";
				l.Layout();
				int i = int.Parse(p[2]);
				if (i < 0 || i >= l.rows.Count) return "no row " + i + " in " + p[1];
				l.PerformItemClick(i);
			}
			return null;
		}

		static string Q(string s) { return "\"" + Esc(s) + "\""; }
		static string Esc(string s) { return (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n"); }
		static string N(double d) { return d.ToString("0.######", CultureInfo.InvariantCulture); }

		/// <summary>The current screen, in the format above.</summary>
		public string Screen()
		{
			var o = new StringBuilder();
			Device.Invoke(() => Print(o));
			return o.ToString();
		}

		void Print(StringBuilder o)
		{
			var top = Device.Top;
			o.Append("== SCREEN ").Append(top == null ? "none" : top.GetType().Name + " " + Q(top.Title)).Append('\n');
			if (top?.content != null) Walk(o, top.content, true);
			foreach (var m in top?.menu?.items ?? Enumerable.Empty<MenuItem>()) o.Append("menu ").Append(m.ItemId).Append(' ').Append(Q(m.title)).Append('\n');
			if (top?.content?.Find(v => v is MapView) is MapView mv)
			{
				var map = mv.map;
				var c = map.camera;
				o.Append("map type=").Append(map.MapType).Append(" camera=").Append(N(c.Target.Latitude)).Append(',').Append(N(c.Target.Longitude)).Append(" zoom=").Append(N(c.Zoom)).Append('\n');
				for (int i = 0; i < map.polylines.Count; i++) o.Append("polyline ").Append(i).Append(" points=").Append(map.polylines[i].points.Count).Append('\n');
				foreach (var m in map.markers)
					o.Append("marker ").Append(Q(m.title)).Append(' ').Append(N(m.position.Latitude)).Append(',').Append(N(m.position.Longitude)).Append(" icon=").Append(m.icon?.bitmap).Append('\n');
			}
			lock (Device.Dialogs)
				foreach (var d in Device.Dialogs)
				{
					o.Append("dialog ").Append(Q(d.title)).Append(": ").Append(Esc(d.message));
					if (d.positive != null) o.Append(" [positive ").Append(d.positive).Append(']');
					if (d.negative != null) o.Append(" [negative ").Append(d.negative).Append(']');
					o.Append('\n');
				}
			lock (Device.Toasts)
				for (; toasts < Device.Toasts.Count; toasts++) o.Append("toast ").Append(Esc(Device.Toasts[toasts])).Append('\n');
			lock (NotificationManager.Instance.shown)
				foreach (var n in NotificationManager.Instance.shown) o.Append("notification ").Append(n.Key).Append(' ').Append(Q(n.Value.title)).Append(": ").Append(Esc(n.Value.text)).Append('\n');
			lock (Device.Sent)
				for (; sent < Device.Sent.Count; sent++) o.Append("intent ").Append(Esc(Device.Sent[sent].ToString())).Append('\n');
			lock (Device.Services)
				foreach (var s in Device.Services.Keys) o.Append("service ").Append(s.Name).Append('\n');
			lock (Device.Crashes)
				for (; crashes < Device.Crashes.Count; crashes++) o.Append("crash ").Append(Device.Crashes[crashes].GetType().FullName).Append(": ").Append(Esc(Device.Crashes[crashes].Message)).Append('\n');
			o.Append("== END\n");
		}

		static void Walk(StringBuilder o, View v, bool shown)
		{
			shown &= v.Visibility == ViewStates.Visible;
			if (v.idName != null)
			{
				o.Append("view ").Append(v.idName).Append(' ').Append(v.GetType().Name).Append(' ').Append(v.Visibility.ToString().ToLowerInvariant());
				if (!v.Enabled) o.Append(" disabled");
				if (v is CompoundButton c) o.Append(" checked=").Append(c.Checked ? "true" : "false");
				if (v is RadioGroup g) o.Append(" checked=").Append(g.CheckedRadioButtonId == View.NoId ? "none" : g.Find(x => x != g && x.Id == g.CheckedRadioButtonId)?.idName);
				if (v is TextView t) o.Append(" text=").Append(Q(t.Text));
				if (v is TextView h && h.Hint != null) o.Append(" hint=").Append(Q(h.Hint));
				if (v is ImageView i && i.image != null) o.Append(" image=").Append(i.image);
				if (v.Tag != null) o.Append(" tag=").Append(Q(v.Tag.ToString()));
				o.Append('\n');
			}
			if (v is ListView l)
			{
				if (shown) Rows(o, l);
				return;
			}
			foreach (var c in v.Children) Walk(o, c, shown);
		}

		static void Rows(StringBuilder o, ListView l)
		{
			try { l.Layout(); }
			catch (Exception e) { lock (Device.Crashes) Device.Crashes.Add(e); }
			o.Append("list ").Append(l.idName).Append(" rows=").Append(l.rows.Count).Append('\n');
			for (int i = 0; i < l.rows.Count; i++)
			{
				o.Append("list ").Append(l.idName).Append(" row ").Append(i);
				if (l.ChoiceMode != ChoiceMode.None) o.Append(l.IsItemChecked(i) ? " [x]" : " [ ]");
				o.Append(':');
				if (l.rows[i] != null) Row(o, l.rows[i]);
				o.Append('\n');
			}
		}

		static void Row(StringBuilder o, View v)
		{
			if (v.Visibility != ViewStates.Visible) return;
			if (v is TextView t) o.Append(' ').Append(t.idName != null ? t.idName + "=" : "").Append(Q(t.Text));
			else if (v is ImageView && v.idName != null) o.Append(' ').Append(v.idName);
			foreach (var c in v.Children) Row(o, c);
		}
	}

	public static class Program
	{
		public static int Main(string[] args)
		{
			var screen = Console.Out;
			Console.SetOut(Console.Error);
			var host = new Host();
			screen.Write(host.Start(args.Length > 0 ? args[0] : null));
			screen.Flush();
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				screen.Write(host.Execute(line));
				screen.Flush();
			}
			return 0;
		}
	}
}
