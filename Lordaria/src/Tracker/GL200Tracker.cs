/*
 * Sends GL200-format position reports on a timer thread. Start sets the end time and schedules
 * Report. Each tick builds one ASCII report line from the GPS and device info and sends it over
 * the connection. Once the current UTC time passes the end time, the tracker stops itself and
 * closes the connection.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;

using Tracker.Interfaces;
using Tracker.Utils;

namespace Tracker
{
    /// <summary>
    /// Sends one GL200 position report each interval until the end time.
    /// </summary>
    public class GL200Tracker
    {
        private IGPSInfo gpsInfo;
        private IConnection connection;
        private Timer timer;
        private DateTime endTime;

        public IGL200DeviceInfo DeviceInfoProvider { get; set; }

        public GL200Tracker(IGL200DeviceInfo deviceInfo, IGPSInfo gps, IConnection conn)
        {
            DeviceInfoProvider = deviceInfo;
            gpsInfo = gps;
            connection = conn;
        }

        public void Start(int interval, DateTime endTime)
        {
            this.endTime = endTime;
            // The first report is sent after one full interval, not immediately.
            timer = new Timer(Report, null, interval, interval);
        }

        public void Stop()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
            connection.Close();
        }

        private void Report(object state)
        {
            // Compared with UtcNow, so endTime must be given in UTC.
            if (DateTime.UtcNow > endTime)
            {
                // Stop runs on the timer thread here, disposing its own timer and closing the
                // connection.
                Stop();
                return;
            }
            KMLPosition pos = gpsInfo.GPSPosition;
            IGL200DeviceInfo dev = DeviceInfoProvider;
            // InvariantCulture keeps '.' as the decimal point. Times use yyyyMMddHHmmss, the
            // sequence number is four uppercase hex digits (26 becomes 001A), and the line ends
            // with '$'.
            string report = string.Format(CultureInfo.InvariantCulture,
                "+RESP:{0},{1},{2},{3:0.0},{4},{5:0.0},{6:0.000000},{7:0.000000},{8:yyyyMMddHHmmss},{9},{10},{11},{12},{13},{14:yyyyMMddHHmmss},{15:X4}$",
                dev.ReportName, dev.DeviceId, gpsInfo.GPSAccuracy, gpsInfo.GPSSpeed, gpsInfo.GPSAzimuth, pos.altitude, pos.longitude, pos.latitude,
                gpsInfo.GPSTime, dev.MCC, dev.MNC, dev.LAC, dev.CellID, dev.BatteryStatus, DateTime.UtcNow, connection.SequenceNumber);
            connection.Send(Encoding.ASCII.GetBytes(report));
        }
    }
}
