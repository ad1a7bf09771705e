/*
 * Checks library parts that need no services: stage statistics from a route file, start/finish
 * handling in DataEngine.ReloadRoute, Loader's save and load through a non-seekable stream,
 * interval text, group credentials and team CSV rows. The round-trip test fills an object of each
 * type by reflection with Fill, saves it, gzips the bytes, loads them back through an unzipping
 * stream and compares both as JSON.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using AzureTableRestAccess.Entities;
using DataUtils.ViewModels;
using Newtonsoft.Json;
using Xunit;

namespace DataUtils.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void RouteFileGetsStageStatistics()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "<Route><stages><Stage><gpsPoints>" +
                "<GPSposition><lon>19.90</lon><lat>49.2</lat><alt>-30</alt></GPSposition>" +
                "<GPSposition><lon>19.91</lon><lat>49.2</lat><alt>-10</alt></GPSposition>" +
                "<GPSposition><lon>19.92</lon><lat>49.2</lat><alt>-20</alt></GPSposition>" +
                "</gpsPoints></Stage></stages></Route>");

            // The climb from -30 to -10 gives summaryElevation 20 and the fall to -20 gives
            // summaryDepression -10; the average is (-30 - 10 - 20) / 3 = -20.
            var s = new RouteStatistics().AddStageStatisticsToRoute(file).stages.Single().Statistics;
            File.Delete(file);

            // All points lie below 0, and the average takes in the last point too.
            Assert.Equal((-10.0, -30.0, -20.0, 20.0, -10.0), (s.maxAlt, s.minAlt, s.avgAlt, s.summaryElevation, s.summaryDepression));
            // 0.01° of longitude at latitude 49.2 is about 0.73 km, so the two legs come to about
            // 1.45.
            Assert.InRange(s.distance, 1.4, 1.5);
            // The file has been deleted by now, and a missing file gives null.
            Assert.Null(new RouteStatistics().AddStageStatisticsToRoute(file));
        }

        [Fact]
        public void StartFinishPointOpensAndClosesTheRoutesFixPoints()
        {
            var startFinish = new FixPoint { Type = FixPointType.StartFinish };
            var route = new Route { fixPoints = { new FixPoint(), startFinish, new FixPoint() } };
            var de = new DataEngine();
            // ReloadRoute is private, so it is called through reflection with the route to load.
            typeof(DataEngine).GetMethod("ReloadRoute", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(de, new object[] { route });

            // The start/finish point keeps its middle place and is also put at both ends, so three
            // points become five.
            Assert.Equal(new[] { true, false, true, false, true }, de.route.Value.fixPoints.Select(f => f == startFinish));
        }

        [Theory]
        [InlineData(typeof(Route), SerializationMode.CustomBin)]
        [InlineData(typeof(TeamList), SerializationMode.CustomBin)]
        [InlineData(typeof(Results), SerializationMode.CustomBin)]
        [InlineData(typeof(SponsorList), SerializationMode.CustomBin)]
        [InlineData(typeof(EventList), SerializationMode.Xml)]
        [InlineData(typeof(EventConfiguration), SerializationMode.Xml)]
        public void FilesRoundTripThroughADownloadStream(Type type, SerializationMode mode)
        {
            var obj = Fill(type);
            var saved = new MemoryStream();
            Assert.True((bool)Call("SaveObject", type, obj, saved, mode));
            var zipped = new MemoryStream();
            // leaveOpen keeps the memory stream usable, and disposing the GZipStream writes out
            // the end of the compressed data before the stream is rewound.
            using (var zip = new GZipStream(zipped, CompressionLevel.Fastest, true))
                zip.Write(saved.ToArray());
            zipped.Position = 0;

            // Like an HTTP response stream, an unzipping stream has no length and cannot seek.
            var loaded = Call("GetObjectFromStream", type, new GZipStream(zipped, CompressionMode.Decompress), mode);

            // Comparing JSON text checks every serialised member without an equality method on
            // each type.
            Assert.Equal(JsonConvert.SerializeObject(obj), JsonConvert.SerializeObject(loaded));
            // Cut short, a file gives no object; a binary one read the desktop way neither
            var half = saved.ToArray()[..(int)(saved.Length / 2)];
            Assert.Null(Call("GetObjectFromStream", type, new MemoryStream(half), mode));
            if (mode == SerializationMode.CustomBin)
                Assert.Null(Call("GetObjectFromStream", type, new MemoryStream(half), SerializationMode.CustomBinDesktop));
        }

        /// <summary>
        /// Picks the one Loader method of that name taking a Stream, binds it to the type and calls
        /// it statically; args must follow its parameter order.
        /// </summary>
        static object Call(string method, Type type, params object[] args) => typeof(Loader).GetMethods()
            .Single(m => m.Name == method && m.GetParameters().Any(p => p.ParameterType == typeof(Stream)))
            .MakeGenericMethod(type).Invoke(null, args);

        /// <summary>
        /// Shared by all Fill calls, so successive values differ.
        /// </summary>
        static int n;

        /// <summary>Gives every public field and settable property its own value (lists get one item).</summary>
        static object Fill(Type t)
        {
            n++;
            if (t == typeof(string))
                return "v" + n;
            if (t == typeof(DateTime))
                return new DateTime(2013, 4, 13, 6, 0, 0, DateTimeKind.Utc).AddMinutes(n);
            // Skips the first declared value: with four values and n = 5, the index is 1 + 5 % 3 =
            // 3.
            if (t.IsEnum)
                return Enum.GetValues(t).GetValue(1 + n % (Enum.GetValues(t).Length - 1));
            if (t.IsPrimitive)
                return Convert.ChangeType(n, t);
            var o = Activator.CreateInstance(t);
            if (o is IList list)
            {
                list.Add(Fill(t.GetGenericArguments()[0]));
                return list;
            }
            foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
                f.SetValue(o, f.FieldType == typeof(bool) ? !(bool)f.GetValue(o) : Fill(f.FieldType));
            // Properties marked JsonIgnore are left out, since the JSON comparison would not see
            // them.
            foreach (var p in t.GetProperties().Where(p => p.CanWrite && !p.IsDefined(typeof(JsonIgnoreAttribute))))
                p.SetValue(o, p.PropertyType == typeof(bool) ? !(bool)p.GetValue(o) : Fill(p.PropertyType));
            return o;
        }

        [Theory]
        [InlineData(90, "1min 30s")]
        [InlineData(9000, "2h 30min")]
        [InlineData(277200, "3d 5h")]
        public void LongIntervalsShowWholeUnitsAndRemainders(double seconds, string text)
        {
            // The two largest units are shown: 277200 s is 3 × 86400 + 18000, so 3 days and 5
            // hours.
            Assert.Equal(text, DataFormatter.GetTimeIntervalLong(seconds));
        }

        [Fact]
        public void GroupMembersGetTheirOwnDeviceAndTeamIds()
        {
            var c = new Credentials { CredentialsKey = "G000000000001", IsGroup = true, TeamId = 100, MemberSeq = 3 };
            Assert.Equal(("G000000000001-3", 103), (c.DeviceId, c.FQNTeamId));
            c.MemberSeq = 9;
            Assert.Equal(107, c.FQNTeamId);
            // A MemberSeq of -1 gives back the plain key and the plain TeamId.
            c.MemberSeq = -1;
            Assert.Equal(("G000000000001", 100), (c.DeviceId, c.FQNTeamId));
        }

        [Fact]
        public void TeamCsvRowLinesUpWithItsHeader()
        {
            var header = Team.ToCsvHeaders().Split(',');
            var row = new Team(7, 12) { Name = "Foxes" }.ToCsv().Split(',');
            // Pairs each header name with its cell; Team(7, 12) has TeamId 7 and EventId 12, and
            // its RowKey is 12-7.
            var cells = header.Zip(row).ToDictionary(c => c.First, c => c.Second);

            Assert.Equal(header.Length, row.Length);
            Assert.Equal(("12-7", "7", "12", "Foxes"), (cells["RowKey"], cells["TeamId"], cells["EventId"], cells["Name"]));
        }
    }
}
