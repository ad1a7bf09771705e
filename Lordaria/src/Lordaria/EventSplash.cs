using System;

using Android.App;
using Android.OS;

namespace Lordaria
{
	/// <summary>
	/// Shown while the chosen event loads; goes on to EventView once its teams are loaded.
	/// </summary>
	[Activity (Label = "EventSplash", NoHistory = true)]
	public class EventSplash : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.EventSplash);
			Title = AppDelegate.eventName;

			AppDelegate.DE.teams.OnDataUpdated += HandleOnDataUpdated;
			// The same event chosen again has its teams already
			if (AppDelegate.DE.teams.IsLoaded ()) {
				HandleOnDataUpdated ();
			}
		}

		void HandleOnDataUpdated ()
		{
			AppDelegate.DE.teams.OnDataUpdated -= HandleOnDataUpdated;
			RunOnUiThread (() => {
				AppDelegate.forceManualSelection = AppDelegate.DE.shouldForceManualSelection ();
				StartActivity (typeof(EventView));
				Finish ();
			});
		}

		protected override void OnDestroy ()
		{
			AppDelegate.DE.teams.OnDataUpdated -= HandleOnDataUpdated;
			base.OnDestroy ();
		}
	}
}
