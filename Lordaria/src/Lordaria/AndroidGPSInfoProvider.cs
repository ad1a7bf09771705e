/*
 * Adapts Android location callbacks into the tracker's GPS info interface. Start registers this
 * object with the location manager as a GPS-provider listener. Each OnLocationChanged then keeps
 * the newest fix, adds the straight-line distance from the previous fix to a running total, and
 * stamps the time of receipt. The getters read the stored fix on demand and fall back to zeros
 * before any fix arrives, and every setter discards its value. Stop and Dispose unregister the
 * listener.
 */
using System;
using System.Runtime;

using Android.Locations;

using Tracker.Interfaces;
using Tracker.Utils;
using Tracker;

namespace Lordaria
{
    public class AndroidGPSInfoProvider : Java.Lang.Object, IGPSInfo, ILocationListener
    {
        private KMLPosition position = new KMLPosition(0,0,0);
        private DateTime gpsTime = DateTime.UtcNow;
        private double distance;
        private LocationManager locationManager;
        private bool isRunning;
        private Location location;
        public AndroidGPSInfoProvider(LocationManager _locationManager)
        {
            locationManager = _locationManager;
        }
        public void OnLocationChanged(Location _location)
        {
            Console.WriteLine("New gps position received");
            // The first fix has nothing to measure from, so the total only starts growing at the
            // second fix; DistanceTo gives metres.
            if (location != null)
            {
                distance += _location.DistanceTo(location);
            }
            // gpsTime is the phone's UTC clock when the callback ran, not the timestamp carried by
            // the fix.
            gpsTime = DateTime.UtcNow;
            location = _location;
        }
        public void OnProviderDisabled(string provider) { Console.WriteLine("GPS disabled"); }
        public void OnProviderEnabled(string provider) { Console.WriteLine("GPS enabled"); }
        public void OnStatusChanged(string provider, Availability status, Android.OS.Bundle extras) { Console.WriteLine("GPS status changes status={0}", status.ToString()); }

        /// <summary>
        /// One position object is reused and overwritten on every read, so a caller holding an
        /// earlier reference sees it change; before any fix it stays at 0,0,0.
        /// </summary>
        public KMLPosition GPSPosition
        {
            get
            {
                if (location != null)
                {
                    position.latitude = location.Latitude;
                    position.longitude = location.Longitude;
                    position.altitude = location.Altitude;
                }
                return position;
            }
            set { }
        }

        public DateTime GPSTime { get { return gpsTime; } set { } }
        public double GPSSpeed { get { return (location != null) ? location.Speed : 0; } set { } }
        /// <summary>
        /// Accuracy is a float in metres, and the cast to short truncates it, so 7.9 becomes 7.
        /// </summary>
        public short GPSAccuracy { get { return (location != null) ? (short)location.Accuracy : (short)0; } set { } }
        public short GPSAzimuth { get { return 0; } set { } }
        public short GPSSatellites { get { return 0; } set { } }
        public short GPSReceiverStatus { get { return 0; } set { } }
        public DateTime GPSDateOfFix { get { return DateTime.Today; } set { } }
        public DateTime SentTime { get { return DateTime.UtcNow; } set { } }
        public double Distance { get { return distance; } set { } }

        public void Update() { }
        public void Start()
        {
            if (locationManager != null && !isRunning)
            {
                try
                {
                    // Requests GPS updates no more often than every 10000 ms and after at least 10
                    // metres of movement. isRunning is set only if this call did not throw, so a
                    // failed Start can be tried again.
                    locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 10000, 10, this);
                    isRunning = true;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message + "\n" + e.StackTrace);
                }
            }
        }
        /// <summary>
        /// Unlike Start, Stop does not check isRunning, so it can be called more than once.
        /// </summary>
        public void Stop()
        {
            if (locationManager != null)
            {
                locationManager.RemoveUpdates(this);
                isRunning = false;
            }
        }
        /// <summary>
        /// new hides the base Dispose rather than overriding it, so this body runs only when called
        /// through a reference typed as AndroidGPSInfoProvider.
        /// </summary>
        public new void Dispose()
        {
            if (locationManager != null)
            {
                locationManager.RemoveUpdates(this);
            }
            base.Dispose();
        }
        // The Java peer's own handle, which the location manager is handed as the listener
        public new IntPtr Handle { get { return base.Handle; } }

    }
}
