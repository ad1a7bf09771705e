/*
 * Holds the app's persisted settings and keeps them on disk as a custom binary stream.
 * Configuration defines the fields and their defaults and writes and reads them in one fixed
 * order. ConfigurationProxy owns one instance, loads it at construction, and saves it on request
 * through Loader. After every load attempt, a tracking end time already in the past clears the
 * event, team, device, credential and tracking fields, so expired tracking settings do not carry
 * over.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Timers;

using DataUtils;
using Android.Gms.Maps;

namespace Lordaria
{
    [XmlRootAttribute(IsNullable = false)]
    public class Configuration : ICustomSerializable
    {
	public int version = 4;
        public ushort eventId;
        public ushort teamId;
        public string deviceId = "";
        public string backEndIpAddress = "";
        public int port;
        public int interval;
        public DateTime endTrackingTime;
        public bool isActivated;
        public bool isTracked;
        public Credentials credentials;
        public UnitsEnum units;
        public TimeKind presentedTime;
        public int mapType = GoogleMap.MapTypeSatellite;
        
        public Configuration()
        {
            version = 4;
            eventId = 0;
            teamId = 0;
            deviceId = "T000000000000";
            backEndIpAddress = "203.0.113.10";
            port = 8001;
            interval = 30000;
            units = UnitsEnum.Metric;
            presentedTime = TimeKind.Local;
            isTracked = false;
            isActivated = false;
            credentials = null;
            mapType = GoogleMap.MapTypeSatellite;
        }
        #region ICustomSerializable
        /// <summary>
        /// The field order here must match Deserialize exactly. Strings are length-prefixed and
        /// null ones are written empty, and endTrackingTime is stored as its 64-bit ToBinary value,
        /// which keeps its DateTimeKind.
        /// </summary>
        public void Serialize(BinaryWriter br)
        {
            br.Write(version);
            br.Write(eventId);
            br.Write(teamId);
            br.Write(deviceId ?? "");
            br.Write(backEndIpAddress ?? "");
            br.Write(port);
            br.Write(interval);
            br.Write(endTrackingTime.ToBinary());
            br.Write((int)units);
            br.Write((int)presentedTime);
            br.Write(isActivated);
            br.Write(isTracked);
            br.Write(mapType);
        }
        /// <summary>
        /// Reads the fields back in Serialize's order. A stream that ends before isTracked throws
        /// out of this method; only the trailing mapType is optional, so true comes back whenever
        /// isTracked was read.
        /// </summary>
        public bool Deserialize(BinaryReader br)
        {
            version = br.ReadInt32();
            eventId = br.ReadUInt16();
            teamId = br.ReadUInt16();
            deviceId = br.ReadString();
            backEndIpAddress = br.ReadString();
            port = br.ReadInt32();
            interval = br.ReadInt32();
            endTrackingTime = DateTime.FromBinary(br.ReadInt64());
            units = (UnitsEnum)br.ReadInt32();
            presentedTime = (TimeKind)br.ReadInt32();
            isActivated = br.ReadBoolean();
            isTracked = br.ReadBoolean();
            // mapType defaults to satellite when the file ends before it, so files written without mapType
            // still load.
            mapType = GoogleMap.MapTypeSatellite;
            try
            {
                mapType = br.ReadInt32();
            }
            catch (Exception e)
            {
            }
            return true;
        }
        #endregion

    }

    public class ConfigurationProxy
    {
        public Configuration common;
        private string filePath;

        public ConfigurationProxy(string path)
        {
            common = new Configuration();
            // The file is named .xml, but both save and load use the CustomBin mode, so its
            // contents are the binary layout written by Serialize.
            filePath = Path.Combine(path, "configuration4.xml");
            LoadConfiguration();
        }

        public void SaveConfiguration()
        {            
            // version goes up by one before every save, so each written file carries a value one
            // higher than the one held in memory.
            common.version++;
            Loader.SaveObject<Configuration>(common, filePath, SerializationMode.CustomBin);
        }
        public void LoadConfiguration()
        {
            try
            {
                // A null result or a failed read leaves common unchanged, which on the first call
                // means the constructor defaults.
                Configuration _common = Loader.GetObjectFromFile<Configuration>(filePath, SerializationMode.CustomBin);
                if (_common != null)
                {
                    common = _common;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Cannot read configuration, used default settings.");
            }
            // This also runs after a failed read. The default endTrackingTime is
            // DateTime.MinValue, so fresh defaults pass the test and are simply reset to the same
            // values. Units, presentedTime, server address, port, interval and mapType are never
            // reset here.
            if (DateTime.UtcNow > common.endTrackingTime)
            {
                common.eventId = 0;
                common.teamId = 0;
                common.deviceId = "T000000000000";
                common.endTrackingTime = new DateTime();
                common.credentials = null;
                common.isActivated = false;
                common.isTracked = false;
            }
        }
    }

}
