/*
 * Activity for one event with four tabbed pages: a map and three lists. OnCreate wires up the
 * tabs, list adapters and data-change handlers, and OnDestroy removes the handlers. Every update
 * refreshes the lists and, once the map is ready, clears the map and redraws the route, fix points
 * and team pins from the shared AppDelegate state. Data events arrive off the UI thread and are
 * marshalled onto it before drawing. The selected tab, followed team and cached route lines live
 * in AppDelegate, so they outlast this activity.
 */
using System;

using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using Android.Gms.Maps;
using Android.Gms.Maps.Model;

using DataUtils;

namespace Lordaria
{
	/// <summary>
	/// The event screen: one tab each for the map, the teams, the stages and the time station
	/// results; AppDelegate.lastTab is the tab shown.
	/// </summary>
	[Activity (Label = "EventView")]
	public class EventView : Activity, IOnMapReadyCallback
	{
		// Indexed by tab; the map comes first (TAB_MAP), the lists after it
		static readonly int[] tabs = { Resource.Id.mapTab, Resource.Id.teamsTab, Resource.Id.stagesTab, Resource.Id.resultsTab };
		/// <summary>
		/// Parallel to tabs: index i is the page shown by tab i, and index 0 is the map view.
		/// </summary>
		static readonly int[] pages = { Resource.Id.map, Resource.Id.teamlistView, Resource.Id.stageListView, Resource.Id.resultListView };
		MapView mapView;
		/// <summary>
		/// Stays null until OnMapReady, and Update draws only lists before then.
		/// </summary>
		GoogleMap map;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.Event);
			Title = AppDelegate.eventName;

			mapView = FindViewById<MapView> (Resource.Id.map);
			// The MapView needs the activity's create, resume, pause and destroy calls forwarded
			// to it.
			mapView.OnCreate (bundle);
			mapView.GetMapAsync (this);

			for (int i = 0; i < tabs.Length; i++) {
				// Copied into a per-iteration local so each click handler shows its own tab.
				int tab = i;
				FindViewById (tabs [i]).Click += delegate { ShowTab (tab); };
			}
			// The results tab is hidden unless the event's dataAvailability has the Results bit.
			FindViewById (Resource.Id.resultsTab).Visibility = (AppDelegate.DE.currentEvent.dataAvailability & (int)DataAvailabilityEnum.Results) != 0 ? ViewStates.Visible : ViewStates.Gone;

			var teamList = FindViewById<ListView> (Resource.Id.teamlistView);
			teamList.Adapter = new TeamListAdapter (this);
			teamList.ItemClick += (sender, e) => {
				// Rows of 0 or below are category headers
				if (AppDelegate.TeamsByCategoriesFlat [e.Position] > 0) {
					AppDelegate.currentTeam = AppDelegate.TeamsByCategoriesFlat [e.Position];
					StartActivity (typeof(TeamDetailsView));
				}
			};
			FindViewById (Resource.Id.selectTeamsButton).Click += delegate { StartActivity (typeof(SelectionTeamView)); };
			FindViewById<ListView> (Resource.Id.stageListView).Adapter = new StageListAdapter (this);
			var resultList = FindViewById<ListView> (Resource.Id.resultListView);
			resultList.Adapter = new TSListAdapter (this);
			resultList.ItemClick += (sender, e) => {
				// The row position is taken as the time station index that TSResultView opens.
				AppDelegate.currentTS = e.Position;
				StartActivity (typeof(TSResultView));
			};

			// Each subscription is removed in OnDestroy so the data engine does not keep calling
			// into a destroyed activity.
			AppDelegate.DE.teams.OnDataUpdated += HandleOnDataUpdated;
			AppDelegate.DE.positions.OnDataUpdated += HandleOnDataUpdated;
			AppDelegate.DE.results.OnDataUpdated += HandleOnDataUpdated;
			AppDelegate.DE.route.OnDataUpdated += HandleRouteUpdated;

			// Consumed once; lastTab is set to teams so that returning from the selection screen
			// shows the team list.
			if (AppDelegate.forceManualSelection) {
				AppDelegate.forceManualSelection = false;
				AppDelegate.lastTab = AppDelegate.TAB_TEAMS;
				StartActivity (typeof(SelectionTeamView));
			}
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			mapView.OnResume ();
			// Paired with DE.Pause in OnPause, so polling runs only while this screen is in the
			// foreground.
			AppDelegate.DE.Resume ();
			ShowTab (AppDelegate.lastTab);
			Update ();
		}

		protected override void OnPause ()
		{
			AppDelegate.DE.Pause ();
			mapView.OnPause ();
			base.OnPause ();
		}

		protected override void OnDestroy ()
		{
			AppDelegate.DE.teams.OnDataUpdated -= HandleOnDataUpdated;
			AppDelegate.DE.positions.OnDataUpdated -= HandleOnDataUpdated;
			AppDelegate.DE.results.OnDataUpdated -= HandleOnDataUpdated;
			AppDelegate.DE.route.OnDataUpdated -= HandleRouteUpdated;
			mapView.OnDestroy ();
			base.OnDestroy ();
		}

		public void OnMapReady (GoogleMap googleMap)
		{
			map = googleMap;
			Update ();
		}

		void ShowTab (int tab)
		{
			AppDelegate.lastTab = tab;
			for (int i = 0; i < pages.Length; i++) {
				FindViewById (pages [i]).Visibility = (i == tab) ? ViewStates.Visible : ViewStates.Gone;
			}
			// The team-selection button belongs to the teams page only.
			FindViewById (Resource.Id.selectTeamsButton).Visibility = (tab == AppDelegate.TAB_TEAMS) ? ViewStates.Visible : ViewStates.Gone;
		}

		void HandleOnDataUpdated ()
		{
			// Data events come from worker threads
			RunOnUiThread (Update);
		}

		void HandleRouteUpdated ()
		{
			// A new route is drawn again from its stages
			AppDelegate.routeLoaded = false;
			RunOnUiThread (Update);
		}

		void Update ()
		{
			// Starts at 1 because pages[0] is the map view, which has no adapter.
			for (int i = 1; i < pages.Length; i++) {
				((BaseAdapter)FindViewById<ListView> (pages [i]).Adapter).NotifyDataSetChanged ();
			}
			if (map == null) {
				return;
			}
			try {
				// The whole map is redrawn on each update: all overlays are removed and added
				// again.
				map.Clear ();
				map.MapType = AppDelegate.cfg.common.mapType;
				lock (AppDelegate.DE.route) {
					// Polylines are built once per route and cached in AppDelegate.stageLines;
					// later updates reuse them.
					if (!AppDelegate.routeLoaded && AppDelegate.DE.route.IsLoaded ()) {
						AppDelegate.stageLines.Clear ();
						foreach (Stage stage in AppDelegate.DE.route.Value.stages) {
							PolylineOptions line = new PolylineOptions ();
							foreach (GPSposition p in stage.gpsPoints) {
								// LatLng takes latitude first, while GPSposition stores longitude
								// first.
								line.Add (new LatLng (p.lat, p.lon));
							}
							AppDelegate.stageLines.Add (line);
						}
						AppDelegate.routeLoaded = true;
					}
					foreach (PolylineOptions line in AppDelegate.stageLines) {
						map.AddPolyline (line);
					}
					foreach (FixPoint fp in AppDelegate.DE.route.Value.fixPoints) {
						// Start, finish and combined start-finish points use the start/stop icon,
						// and every other fix point uses the time station icon.
						bool startStop = fp.type == FixPointType.Start || fp.type == FixPointType.Finish || fp.type == FixPointType.StartFinish;
						map.AddMarker (new MarkerOptions ().SetPosition (new LatLng (fp.gps.lat, fp.gps.lon)).SetTitle (fp.name)
							.SetIcon (BitmapDescriptorFactory.FromBitmap (startStop ? AppDelegate.StartStopBmp : AppDelegate.TimeStationBmp)));
					}
				}
				lock (AppDelegate.DE.teams) {
					foreach (TeamInfo ti in AppDelegate.DE.TeamInfos.Values) {
						if (DataEngine.IsTeamOnTheMap (ti)) {
							LatLng pos = new LatLng (ti.update.PositionOnRoute.lat, ti.update.PositionOnRoute.lon);
							// Trackers reported as NotUpToDate get the out-of-date pin instead of
							// their team's color pin.
							Bitmap pin = (ti.update.status == TrackerStatusEnum.NotUpToDate) ? AppDelegate.teamOutOfDateResource : AppDelegate.teamsPushPinResources [AppDelegate.DE.GetTeamPushPinIdx (ti.data)];
							map.AddMarker (new MarkerOptions ().SetPosition (pos).SetTitle (ti.data.startNumber + " " + ti.data.name).SetIcon (BitmapDescriptorFactory.FromBitmap (pin)));
							// In follow mode the camera recenters on the followed team at every
							// update without changing zoom.
							if (AppDelegate.FollowMode == AppDelegate.FOLLOW_TEAM && ti.data.teamId == AppDelegate.followedTeam) {
								map.MoveCamera (CameraUpdateFactory.NewLatLng (pos));
							}
						}
					}
				}
				// A one-shot jump that another screen requests; it is cleared before the camera
				// moves to the point at zoom level 14.
				if (AppDelegate.goToMap) {
					AppDelegate.goToMap = false;
					map.MoveCamera (CameraUpdateFactory.NewLatLngZoom (AppDelegate.goToPoint, 14));
				}
			} catch (Exception e) {
				// Any drawing failure is logged so a bad update leaves the activity running and
				// the next update tries again.
				Console.WriteLine (e.Message + "\n" + e.StackTrace);
			}
		}
	}
}
