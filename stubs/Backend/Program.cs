// Stand-in of the maker's back end, on 127.0.0.1 only: seeds the sample events' tables in Azure
// Table storage (Azurite, LORDARIA_TABLE_URL + LORDARIA_STORAGE_KEY), serves the event files under
// /events/2013_4/, issues read SAS tokens at /sas/events/{id} and /sas/privileges, and prints each
// tracker report received on the tracker port. Usage: Backend [httpPort=5080] [trackerPort=5081]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Azure.Data.Tables;
using Azure.Data.Tables.Sas;
using AzureTableRestAccess.Entities;
using DataUtils;
using Newtonsoft.Json;

static class Backend
{
	const string Root = "/events/2013_4";
	static readonly string sample = Path.Combine(AppContext.BaseDirectory, "sample");
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;
	static readonly DateTime now = DateTime.UtcNow;
	static readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
	static TableSharedKeyCredential credential;

	static void Main(string[] args)
	{
		int httpPort = args.Length > 0 ? int.Parse(args[0]) : 5080;
		int trackerPort = args.Length > 1 ? int.Parse(args[1]) : 5081;
		credential = new TableSharedKeyCredential("lordariastorage", Environment.GetEnvironmentVariable("LORDARIA_STORAGE_KEY"));
		var service = new TableServiceClient(new Uri(Environment.GetEnvironmentVariable("LORDARIA_TABLE_URL")), credential);

		// The sample dates are moved so that 2013-04-13 is today.
		var events = Loader.GetObjectFromStream<EventList>(File.OpenRead(Path.Combine(sample, "events.xml")));
		var shift = now.Date - new DateTime(2013, 4, 13);
		var route = new RouteStatistics().AddStageStatisticsToRoute(Loader.GetObjectFromStream<Route>(File.OpenRead(Path.Combine(sample, "route.xml"))));
		foreach (var e in events.events)
		{
			e.startDate += shift;
			e.endDate += shift;
			e.iTrackingPort = trackerPort;
			files[$"{Root}/{e.folderName}/route.dat"] = Save(route, SerializationMode.CustomBin);
			if ((e.dataAvailability & (int)DataAvailabilityEnum.Results) != 0)
				files[$"{Root}/{e.folderName}/results.dat"] = Save(LoadResults(e.startDate), SerializationMode.CustomBin);
			files[$"{Root}/{e.folderName}/Resources/logo.png"] = File.ReadAllBytes(Path.Combine(sample, "logo.png"));
			Seed<TeamDataEx>(service, $"Event{e.eventId}TeamData", "teams.csv");
			Seed<TeamPositionV2>(service, $"Event{e.eventId}PositionsV2", "positions.csv");
			Seed<NotificationIncident>(service, $"Event{e.eventId}NotificationsAndIncidents", "notifications.csv");
			Seed<object>(service, $"Event{e.eventId}FixPoints", null);
		}
		// Left empty: no key passes the key check.
		Seed<object>(service, "MobilePrivileges", null);
		files[Root + "/events2.xml"] = Save(events, SerializationMode.Xml);

		var tracker = new TcpListener(IPAddress.Loopback, trackerPort);
		tracker.Start();
		new Thread(() => Receive(tracker)) { IsBackground = true }.Start();
		var http = new HttpListener();
		http.Prefixes.Add($"http://127.0.0.1:{httpPort}/");
		http.Start();
		Console.WriteLine($"backend ready: http 127.0.0.1:{httpPort}, tracker 127.0.0.1:{trackerPort}");
		while (true)
		{
			var context = http.GetContext();
			Task.Run(() => Serve(context));
		}
	}

	static byte[] Save<T>(T obj, SerializationMode mode) where T : ICustomSerializable
	{
		var stream = new MemoryStream();
		Loader.SaveObject(obj, stream, mode);
		return stream.ToArray();
	}

	static IEnumerable<string> Lines(string file)
	{
		return File.ReadLines(Path.Combine(sample, file)).Where(l => l != "" && !l.StartsWith("#"));
	}

	// results.csv: team id, ranking, then "minutes kind" per time station, minutes from the start.
	static Results LoadResults(DateTime start)
	{
		var results = new Results { timestamp = now };
		foreach (var f in Lines("results.csv").Select(l => l.Split(',')))
		{
			var r = new TeamResult { teamId = ushort.Parse(f[0]), ranking = int.Parse(f[1]) };
			foreach (var t in f.Skip(2).Select(s => s.Split(' ')))
			{
				r.timeOnTimestations.Add(start.AddMinutes(double.Parse(t[0], inv)));
				r.KindOfTimesOnTimestations.Add(Enum.Parse<TypeOfDataEnum>(t[1]));
			}
			results.teamResultList.Add(r);
		}
		return results;
	}

	// Recreates the table and fills it with the CSV's rows, read into the library's entity T (whose
	// setters make the keys); dates are given in minutes from now.
	static void Seed<T>(TableServiceClient service, string table, string csv) where T : new()
	{
		service.DeleteTable(table);
		service.CreateTable(table);
		if (csv == null)
			return;
		var lines = Lines(csv).Select(l => l.Split(',')).ToList();
		foreach (var values in lines.Skip(1))
		{
			var row = new T();
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] == "")
					continue;
				var p = typeof(T).GetProperty(lines[0][i]);
				var type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
				p.SetValue(row, type == typeof(DateTime) ? now.AddMinutes(double.Parse(values[i], inv)) : Convert.ChangeType(values[i], type, inv));
			}
			var entity = new Azure.Data.Tables.TableEntity();
			foreach (var p in typeof(T).GetProperties())
			{
				var v = p.GetValue(row);
				if (v != null && p.Name != "Timestamp" && !(v is DateTime d && d == default))
					entity[p.Name] = v;
			}
			service.GetTableClient(table).AddEntity(entity);
		}
	}

	static string Sas(string table)
	{
		return new TableSasBuilder(table, TableSasPermissions.Read, DateTimeOffset.UtcNow.AddHours(4)).Sign(credential);
	}

	static void Serve(HttpListenerContext context)
	{
		string path = context.Request.Url.AbsolutePath;
		string body = null;
		if (path.StartsWith("/sas/events/") && int.TryParse(path.Substring(12), out int id))
			body = JsonConvert.SerializeObject(new SasKeysV2 { TeamData = Sas($"Event{id}TeamData"), FixPoints = Sas($"Event{id}FixPoints"),
				Positions = Sas($"Event{id}PositionsV2"), Notifications = Sas($"Event{id}NotificationsAndIncidents") });
		else if (path == "/sas/privileges")
			body = Sas("MobilePrivileges");
		byte[] data = body != null ? Encoding.UTF8.GetBytes(body) : files.GetValueOrDefault(path);
		context.Response.StatusCode = data != null ? 200 : 404;
		Console.WriteLine($"http GET {path} {context.Response.StatusCode}");
		if (data != null)
			context.Response.OutputStream.Write(data);
		context.Response.Close();
	}

	// Tracker reports: +RESP:{ReportName},{DeviceId},{GPSAccuracy},{speed},{GPSAzimuth},{altitude},
	// {longitude},{latitude},{GPSTime},{MCC},{MNC},{LAC},{CellID},{BatteryStatus},{SentTime},{SequenceNumber}$
	static void Receive(TcpListener tracker)
	{
		while (true)
		{
			var client = tracker.AcceptTcpClient();
			Task.Run(() =>
			{
				using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
				{
					var report = new StringBuilder();
					for (int c; (c = reader.Read()) >= 0; )
					{
						if (c != '$')
						{
							report.Append((char)c);
							continue;
						}
						var s = report.ToString().Trim();
						var f = s.StartsWith("+RESP:") ? s.Substring(6).Split(',') : new string[0];
						Console.WriteLine(f.Length == 16
							? $"tracker report={f[0]} device={f[1]} lat={f[7]} lon={f[6]} alt={f[5]} speed={f[3]} time={f[8]} battery={f[13]} sent={f[14]} seq={f[15]}"
							: "tracker unreadable report: " + s);
						report.Clear();
					}
				}
				client.Dispose();
			});
		}
	}
}
