// Stand-in for the Android device under Mono.Android (no such type there): its one UI thread, the
// activity back stack, the running services, what it shows (dialogs, toasts, notifications) and the
// intents it hands to other apps, plus the app's resources (the Resource class and Resources/ folder).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues() { }
	}

	public static class Device
	{
		static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		static Thread ui;
		/// <summary>Folder holding the app's files/ and cache/ folders.</summary>
		public static string DataDir;
		/// <summary>The app's assembly: its Resource class and, beside it, its Resources folder.</summary>
		public static Assembly App;
		/// <summary>Back stack, the top activity last.</summary>
		public static readonly List<Activity> Activities = new List<Activity>();
		public static readonly Dictionary<Type, Service> Services = new Dictionary<Type, Service>();
		public static readonly List<AlertDialog> Dialogs = new List<AlertDialog>();
		public static readonly List<string> Toasts = new List<string>();
		/// <summary>Intents no activity of the app handles (links, mail, calls, settings).</summary>
		public static readonly List<Intent> Sent = new List<Intent>();
		/// <summary>Exceptions that escaped app code on the UI thread (an app crash on a device).</summary>
		public static readonly List<Exception> Crashes = new List<Exception>();

		public static Activity Top { get { return Activities.Count > 0 ? Activities[Activities.Count - 1] : null; } }
		public static bool IsUiThread { get { return Thread.CurrentThread == ui; } }

		public static void Start(string dataDir, Assembly app)
		{
			DataDir = dataDir;
			App = app;
			if (ui != null) return;
			ui = new Thread(() => { foreach (var a in queue.GetConsumingEnumerable()) Run(a); }) { IsBackground = true, Name = "main" };
			ui.Start();
		}

		static void Run(Action a)
		{
			try { a(); }
			catch (Exception e) { lock (Crashes) Crashes.Add(e); Console.WriteLine("FATAL EXCEPTION: main " + e); }
		}

		public static void Post(Action a) { queue.Add(a); }

		/// <summary>Runs a on the UI thread and waits for it.</summary>
		public static void Invoke(Action a)
		{
			if (IsUiThread) { Run(a); return; }
			using (var done = new ManualResetEventSlim())
			{
				Post(() => { try { Run(a); } finally { done.Set(); } });
				done.Wait();
			}
		}

		/// <summary>Waits until the UI thread has run all it was given, including what that posted.</summary>
		public static void Flush()
		{
			int left = 1;
			for (int i = 0; i < 1000 && left > 0; i++) Invoke(() => left = queue.Count);
		}

		internal static Java.IO.File Dir(string name)
		{
			string p = Path.Combine(DataDir, name);
			Directory.CreateDirectory(p);
			return new Java.IO.File(p);
		}
	}

	/// <summary>The app's resource ids by kind (Layout, Id, String, Drawable ...) both ways, and its strings.</summary>
	static class AppRes
	{
		static Dictionary<string, Dictionary<string, int>> ids;
		static Dictionary<string, Dictionary<int, string>> names;
		static Dictionary<string, string> strings;

		static void Load()
		{
			if (ids != null) return;
			ids = new Dictionary<string, Dictionary<string, int>>();
			names = new Dictionary<string, Dictionary<int, string>>();
			var types = Device.App.GetTypes().Where(t => t.Name == "Resource" && t.GetNestedType("Layout") != null).Concat(new[] { typeof(Android.Resource) });
			foreach (var kind in types.SelectMany(t => t.GetNestedTypes()))
			{
				if (!ids.ContainsKey(kind.Name)) { ids[kind.Name] = new Dictionary<string, int>(); names[kind.Name] = new Dictionary<int, string>(); }
				foreach (var f in kind.GetFields().Where(f => f.IsLiteral && f.FieldType == typeof(int)))
				{
					string name = kind.DeclaringType == typeof(Android.Resource) ? "android:" + f.Name.ToLowerInvariant() : f.Name;
					ids[kind.Name][name] = (int)f.GetValue(null);
					names[kind.Name][(int)f.GetValue(null)] = name;
				}
			}
			strings = new Dictionary<string, string>();
			string file = Find(Path.Combine(Folder, "values"), "strings.xml");
			if (file != null)
				foreach (var e in System.Xml.Linq.XElement.Load(file).Elements("string"))
					strings[(string)e.Attribute("name")] = e.Value.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n");
		}

		internal static string Folder { get { return Path.Combine(Path.GetDirectoryName(Device.App.Location), "Resources"); } }

		/// <summary>The file of that name in dir, matched without case as the Android build does not care either.</summary>
		internal static string Find(string dir, string file)
		{
			return Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileName(f), file, StringComparison.OrdinalIgnoreCase)) : null;
		}

		internal static int Id(string kind, string name)
		{
			Load();
			int id;
			return ids.ContainsKey(kind) && ids[kind].TryGetValue(name, out id) ? id : -1;
		}

		internal static string Name(string kind, int id)
		{
			Load();
			string n;
			return names.ContainsKey(kind) && names[kind].TryGetValue(id, out n) ? n : null;
		}

		internal static string String(int id)
		{
			string n = Name("String", id);
			if (n == null || !strings.ContainsKey(n)) throw new Android.Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
			return strings[n];
		}

		/// <summary>A text attribute: "@string/name" from values/Strings.xml, else as written.</summary>
		internal static string Text(string value)
		{
			Load();
			return value != null && value.StartsWith("@string/") ? strings[value.Substring(8)] : value;
		}
	}
}
