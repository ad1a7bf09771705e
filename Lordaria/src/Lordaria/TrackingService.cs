/*
 * Runs tracking as a sticky Android service that is also its own GPS source. On creation it reads
 * the saved configuration, and only when tracking is switched on does it register for GPS updates.
 * It then builds a GL200Tracker from a device-info provider, itself as GPS info and a TCP/IP
 * connection, points the tracker's static settings at the configured server, starts it with the
 * interval and end time, and posts an ongoing notification. Location callbacks keep the latest fix
 * and a running distance, which the tracker reads through the IGPSInfo members. OnDestroy stops
 * the tracker, removes the notification and unregisters from location updates.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Locations;

using Tracker;
using Tracker.Interfaces;
using Tracker.Utils;

using DataUtils;

namespace Lordaria
{
    [Service]
    public class TrackingService : Service, ILocationListener, IGPSInfo
    {
        /// <summary>
        /// Binder handed to clients from OnBind. It holds the service reference, but its getter is
        /// private, so only the binder itself can read it.
        /// </summary>
        public class LocalBinder : Binder
        {
            public LocalBinder(TrackingService service) { mService = service; }
            private TrackingService getService() { return mService; }
            private TrackingService mService;
        }

        /// <summary>
        /// A string resource id is also used as the notification id, shared by Notify and Cancel so
        /// that Cancel removes the same notification.
        /// </summary>
        private int NOTIFICATION = Resource.String.notificationSticky;
        private NotificationManager mNM;

        private GL200Tracker tracker = null;
        private IBinder mBinder;

        private KMLPosition position = new KMLPosition(0, 0, 0);
        private DateTime gpsTime = DateTime.UtcNow;
        private double distance;
        private LocationManager locationManager;
        private bool isRunning;
        private Location location;

        public override void OnCreate()
        {
            Console.WriteLine("Create tracking Service");
            locationManager = null;
            // A new ConfigurationProxy loads from the app's files directory. An expired tracking
            // end time therefore arrives already reset with isTracked false, and the service stops
            // itself.
            var cfg = new ConfigurationProxy(ApplicationContext.FilesDir.ToString());
            if (cfg != null)
            {
                Console.WriteLine("Tracking service configuration [ eventId={0}, teamId={1}, address={2}:{3} endTime={4}]", cfg.common.eventId, cfg.common.teamId,
                       cfg.common.backEndIpAddress, cfg.common.port, cfg.common.endTrackingTime);
                if (cfg.common.isTracked)
                {
                    try
                    {
                        locationManager = (LocationManager)GetSystemService(LocationService);
                        // Updates are requested 100 ms sooner than the reporting interval and
                        // after 1 metre of movement; with the default 30000 ms interval, that is
                        // 29900 ms.
                        locationManager.RequestLocationUpdates(LocationManager.GpsProvider, cfg.common.interval - 100, 1, this);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Cannot initialize location manager:\n" + e.Message + "\n" + e.StackTrace);
                        Android.Widget.Toast.MakeText(this, "Lordaria: cannot access location service!", Android.Widget.ToastLength.Long).Show();
                        // On failure the service stops before the tracker exists, so OnDestroy
                        // finds tracker and mNM null; locationManager may already be set, and
                        // OnDestroy unregisters it.
                        this.StopSelf();
                        return;
                    }
                    if (locationManager != null)
                    {
                        // A disabled GPS provider only produces a warning toast; the tracker is
                        // still created and started.
                        if (!locationManager.IsProviderEnabled(LocationManager.GpsProvider))
                        {
                            Console.WriteLine("GPS unavailable");
                            Android.Widget.Toast.MakeText(this, "You need to enable GPS to have tracking working.", Android.Widget.ToastLength.Long).Show();
                        }
                        else
                        {
                            Console.WriteLine("GPS available");
                        }
                    }
                    tracker = new GL200Tracker(new AndroidDeviceInfoProvider(), this, new TCPIPConnection());

                    // GL200TrackerCfg holds the server address and port in static fields, which
                    // are set here before Start.
                    GL200TrackerCfg.ip = cfg.common.backEndIpAddress;
                    GL200TrackerCfg.port = cfg.common.port;
                    tracker.DeviceInfoProvider.DeviceId = cfg.common.deviceId;

                    int interval = cfg.common.interval;
                    var endTime = cfg.common.endTrackingTime;
                    tracker.Start(interval, endTime);
                    // isRunning only decides whether OnDestroy shows the tracking-stopped toast.
                    isRunning = true;
                    mNM = (NotificationManager)GetSystemService(NotificationService);
                    showNotification();
                }
                else
                {
                    Console.WriteLine("Tracking is configured off");
                    this.StopSelf();
                }
            }
            else
            {
                Console.WriteLine("Cannot read configuration");
                this.StopSelf();
            }
            Console.WriteLine("Create tracking Service finished");
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // Sticky asks Android to recreate the service after it is killed. All setup happens in
            // OnCreate, so the incoming intent is not used.
            return StartCommandResult.Sticky;
        }

        public override void OnDestroy()
        {
            Console.WriteLine("Tracking service destroying");
            // base.OnDestroy runs first. Each later step checks its member for null because a
            // service that stopped early may never have set it.
            base.OnDestroy();
            if (tracker != null)
            {
                tracker.Stop();
            }
            if (mNM != null)
            {
                mNM.Cancel(NOTIFICATION);
            }
            if (locationManager != null)
            {
                locationManager.RemoveUpdates(this);
            }
            if (isRunning)
            {
                Android.Widget.Toast.MakeText(this, Resource.String.tracking_stopped, Android.Widget.ToastLength.Short).Show();
            }
        }

        public override IBinder OnBind(Intent intent)
        {
            // The binder is created on the first bind, and the same instance is returned on every
            // bind after that.
            if (mBinder == null)
            {
                mBinder = new LocalBinder(this);
            }
            return mBinder;
        }

        void showNotification()
        {

            Notification notification = new Notification(Resource.Drawable.notification, "Tracking is active");
            // OngoingEvent keeps the user from dismissing the notification, and tapping it opens
            // OptionsView.
            notification.Flags = NotificationFlags.OngoingEvent;
            PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0,
                   new Intent(this, typeof(OptionsView)), 0);
            notification.SetLatestEventInfo(this, "Tracking is active",
                                 "Tap to change settings", pendingIntent);
            mNM.Notify(NOTIFICATION, notification);
        }

        #region ILocationListener
        public void OnLocationChanged(Location _location)
        {
            Console.WriteLine("New gps position received");
            // The first fix only sets location; each later fix adds its straight-line distance in
            // metres from the previous one.
            if (location != null)
            {
                distance += _location.DistanceTo(location);
            }
            gpsTime = DateTime.UtcNow;
            location = _location;
        }
        public void OnProviderDisabled(string provider) { Console.WriteLine("GPS disabled"); }
        public void OnProviderEnabled(string provider) { Console.WriteLine("GPS enabled"); }
        public void OnStatusChanged(string provider, Availability status, Android.OS.Bundle extras) { Console.WriteLine("GPS status changes status={0}", status.ToString()); }
        #endregion

        #region IGPSInfo
        public KMLPosition GPSPosition
        {
            get
            {
                // The one shared position object is overwritten from the latest fix on each read
                // and stays at 0,0,0 before any fix.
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
        public short GPSAccuracy { get { return (location != null) ? (short)location.Accuracy : (short)0; } set { } }
        /// <summary>
        /// Azimuth, satellite count and receiver status always read 0, and GPSDateOfFix returns
        /// today's local date rather than a time taken from a fix.
        /// </summary>
        public short GPSAzimuth { get { return 0; } set { } }
        public short GPSSatellites { get { return 0; } set { } }
        public short GPSReceiverStatus { get { return 0; } set { } }
        public DateTime GPSDateOfFix { get { return DateTime.Today; } set { } }
        public DateTime SentTime { get { return DateTime.UtcNow; } set { } }
        public double Distance { get { return distance; } set { } }

        public void Update()
        {
        }
        public void Start() { }
        /// <summary>
        /// Stop only unregisters location updates and leaves the tracker and notification running.
        /// Start does nothing, because registration happens in OnCreate.
        /// </summary>
        public void Stop()
        {
            if (locationManager != null)
            {
                locationManager.RemoveUpdates(this);
            }
        }
        #endregion
    }
}
