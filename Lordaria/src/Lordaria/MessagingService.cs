using System;
using System.Collections.Generic;
using System.Threading;

using Android.App;
using Android.Content;
using Android.OS;

using AzureTableRestAccess.Providers;

namespace Lordaria
{
	/// <summary>
	/// Shows the team's messages as notifications, polling every configured interval while the
	/// configuration is activated for a team. OptionsView starts it only for a key with the
	/// Messaging privilege and a team.
	/// </summary>
	[Service]
	public class MessagingService : Service
	{
		Timer timer;
		NotificationManager mNM;
		DataProviderAuto provider = new DataProviderAuto ();
		HashSet<string> shown = new HashSet<string> ();

		public override void OnCreate ()
		{
			base.OnCreate ();
			mNM = (NotificationManager)GetSystemService (NotificationService);
			var cfg = new ConfigurationProxy (ApplicationContext.FilesDir.ToString ());
			timer = new Timer (Poll, null, 0, cfg.common.interval);
		}

		void Poll (object state)
		{
			var cfg = new ConfigurationProxy (ApplicationContext.FilesDir.ToString ());
			if (!cfg.common.isActivated || cfg.common.teamId == 0) {
				Console.WriteLine ("Messaging is configured off");
				StopSelf ();
				return;
			}
			lock (shown) {
				try {
					foreach (var n in provider.GetNotifications (cfg.common.eventId, new ushort[] { cfg.common.teamId })) {
						if (shown.Add (n.TimeStamp.Ticks + n.Text)) {
							mNM.Notify (shown.Count, new Notification.Builder (this).SetSmallIcon (Resource.Drawable.notification)
								.SetContentTitle ("Lordaria").SetContentText (n.Text).Build ());
						}
					}
				} catch (Exception e) {
					Console.WriteLine (e.Message + "\n" + e.StackTrace);
				}
			}
		}

		public override void OnDestroy ()
		{
			timer.Dispose ();
			base.OnDestroy ();
		}

		public override IBinder OnBind (Intent intent)
		{
			return null;
		}
	}
}
