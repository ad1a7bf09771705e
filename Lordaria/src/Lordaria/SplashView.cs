/*
 * Launcher splash activity that sets up the app's shared state and waits for the first event list.
 * OnCreate initializes AppDelegate, the configuration, the data engine's cache and analytics. It
 * subscribes to DE.events before Init so the first update is not missed. That update saves the
 * events to events.dat as XML, keeps the splash up to about three seconds from start and opens
 * EventListView. NoHistory keeps the splash off the back stack.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.Threading;
using System.IO;
using DataUtils;

namespace Lordaria
{
	[Activity(Label = "Lordaria", MainLauncher = true, Theme = "@style/Theme.Splash", NoHistory = true), IntentFilter(new[] { Intent.ActionMain })]
	public class SplashView : Activity
	{
		DateTime startTime;
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.SplashView);
			// Set before Init, whose first update may come at once
			startTime = DateTime.UtcNow;

			try {
				// Initialize first: the configuration file is read through the file proxy it assigns.
				AppDelegate.Initialize(Resources, this);
				if (AppDelegate.cfg == null) {
					AppDelegate.cfg = new ConfigurationProxy (ApplicationContext.FilesDir.ToString());
					AppDelegate.ReloadConfiguration();
				}
				AppDelegate.DE.cacheLocation = ApplicationContext.CacheDir.ToString ();
				AppDelegate.DE.cacheEnabled = true;
				AppDelegate.DE.events.OnDataUpdated += HandleOnDataUpdated;
				AppDelegate.DE.Init (AppDelegate.RootUrl);
				AppDelegate.analytics = GAnalytics.GetInstance ();
				AppDelegate.analytics.initialize (30, this);
			} catch (Exception e) {
				System.Console.WriteLine (e.Message + "\n" + e.StackTrace);
				// On a startup failure the splash closes; AppDelegate.DE may not exist.
				Finish ();
				return;
			}
			System.Console.WriteLine ("data location set = {0}", AppDelegate.DE.cacheLocation);
		}

		void HandleOnDataUpdated ()
		{
			// Unsubscribed first, so only the first update is handled.
			AppDelegate.DE.events.OnDataUpdated -= HandleOnDataUpdated;
			Loader.SaveObject<EventList> (AppDelegate.DE.events.Value, Path.Combine (ApplicationContext.FilesDir.ToString (), "events.dat"), SerializationMode.Xml);

			// Wait 3 seconds before switching activity (for logo display)
			int timeToWait = 3000 - (int)(DateTime.UtcNow - startTime).TotalMilliseconds;
			// 1200 ms elapsed gives a wait of 1800 ms. Past 3000 ms the value is negative, and
			// above 3000 means the clock moved back; both cases fall back to 1000 ms.
			if (timeToWait < 0 || timeToWait > 3000) {
				timeToWait = 1000;
			}
			Thread.Sleep (timeToWait);

			StartActivity (typeof(EventListView));
			Finish ();
		}

        protected override void OnDestroy ()
        {
            // DE is checked because OnCreate can finish early when initialization fails.
            if (AppDelegate.DE != null) {
                AppDelegate.DE.events.OnDataUpdated -= HandleOnDataUpdated;
            }
            base.OnDestroy();
        }
	}
}
