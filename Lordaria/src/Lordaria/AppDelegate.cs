/*
 * Holds the whole app's static state: the single DataEngine, decoded marker and flag bitmaps, the
 * user's selections (event, time station, team, follow mode), units and credentials. Initialize
 * builds all of this once. It installs Android implementations into the DataUtils proxies, decodes
 * bitmaps, subscribes to engine updates and then applies the configuration through
 * ReloadConfiguration. Whenever teams or positions update, HandleTeamDataUpdated rebuilds
 * TeamsByCategoriesFlat under the teams lock, and the team list adapter reads that list. Select
 * clears event-dependent caches only when a different event name is chosen.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Text;
using Android.App;
using Uri = Android.Net.Uri;
using System.Runtime.CompilerServices;

using DataUtils;

namespace Lordaria
{
	public class AppDelegate
	{
		public static ConfigurationProxy cfg;
		public static BitmapFactory.Options bmpOptions;
		public static GAnalytics analytics;
		
		public static bool Advertised = false;
        /// <summary>
        /// Uses the environment variable when it is set, and falls back to the built-in default
        /// otherwise.
        /// </summary>
        public static readonly String RootUrl = System.Environment.GetEnvironmentVariable("LORDARIA_ROOT_URL") ?? "http://eventstorage.example/events/2013_4";
		
		/// <summary>
		/// Stays null until Initialize runs; its null check is what makes Initialize run only once.
		/// </summary>
		public static DataUtils.DataEngine DE = null;
		
		//CACHED RESOURCES
		public static Dictionary<String, Bitmap> eventsResources = null;
		/// <summary>
		/// Indexed by the order in which Initialize adds the bitmaps. The full and mini lists get
		/// the same 25 markers in the same order, so one index picks a matching pair.
		/// </summary>
		public static List<Bitmap> teamsPushPinResources = null;
		public static List<Bitmap> teamsMiniPushPinResources = null;
		public static Bitmap teamOutOfDateResource = null;
		public static Bitmap teamMiniOutOfDateResource = null;
		
		//CACHED RESOURCE MAPS
		public static List<int> TeamsByCategoriesFlat = null;
		
		/// <summary>
		/// Maps a country code to a flag drawable id; filled from FlagResourceHelper.
		/// </summary>
		public static Dictionary<string, int> flagResources = null;
		public static Bitmap TimeStationBmp = null;
        public static Bitmap StartStopBmp = null;
		/// <summary>
		/// Indexed by followMode. Only values 0 and 1 have named constants; 2 and 3 are reachable
		/// through the table.
		/// </summary>
		static string[] followModeName = { "off", "follow team", "follow me", "follow both" };
		public const int FOLLOW_OFF = 0;
		public const int FOLLOW_TEAM = 1;

		// Tabs of EventView
		public const int TAB_MAP = 0;
		public const int TAB_TEAMS = 1;
		
		/**
		 * Current selected time station
		 */
		public static int currentTS = 0;

		/**
 		 * Current selected team
		 */
		public static int currentTeam = 0;

		/// <summary>
		/// Backing field for FollowMode. Setting it through the property is what triggers analytics
		/// tracking.
		/// </summary>
		static int followMode = FOLLOW_OFF;
		/**
		 * Current followed team
		 */
		public static int followedTeam = 0;
		
		/**
		 * Points for drawing the route line (make 1 line for each stage)
		 */
		public static List<PolylineOptions> stageLines = null;

		/**
		 * Name of selected event
		 */
		public static string eventName = "";

		/**
		 * ID of selected event
		 */
		public static int eventId = 0;

		/**
		 * True means that manual is selection forced, false means the app can use the latest saved (from prefs) 
		 */
		public static bool forceManualSelection = false;

		/**
		 * Sequential Number of the required route file 
		 */
		public static int routeSEQ = 0;

		/**
		 * Indicate if user requests to go to the selected Tab
		 */
		public static bool goToMap = false;

		/**
		 * Point to move to, used with goToMap flag if the point within the visible bounds
		 */
		public static LatLng goToPoint = null;

		/**
		 * Indicates if selected route is loaded
		 */
		public static bool routeLoaded = false;

		/**
		 * Last active tab (used for state restoration)
		 */
		public static int lastTab = TAB_MAP;
	    
		/**
		 * Cached bitmaps
		 */
		public static Dictionary<int,Bitmap> teamsMarkerBmp = null;
		
		/**
		 * Displayed units
		 */
		public static  Units units = Units.METRIC;
		
		//Accessing the session credits
		public static KeyCredentials credits = null;
		
		/// <summary>
		/// Initialize engine (once)
		/// </summary>
		/// <param name="Resources"></param>
		public static void Initialize(Resources Resources, Context _ctx) 
		{
			// Later calls do nothing, so the Resources passed on those calls are ignored.
			if (DE == null) {
				
				DE = new DataUtils.DataEngine();
				
				// Directs DataUtils path, file I/O and console calls to the Android
				// implementations.
				PathProxy.pathImpl = new PathImpl();
				FileIOProviderProxy.fileIOProviderImpl = new FileIOProviderImpl();
				ConsoleProxy.consoleImpl = new ConsoleImpl();									
				
				eventsResources = new Dictionary<string, Bitmap>();
				
				teamsPushPinResources = new List<Bitmap>();				
				teamsMiniPushPinResources = new List<Bitmap>();
				teamsMarkerBmp = new Dictionary<int, Bitmap>();
				
				stageLines = new List<PolylineOptions>();
				TeamsByCategoriesFlat = new List<int>();
				
				
				// The insertion order is the index scheme, so adding or reordering a marker shifts
				// every following index, and the mini list below must change in step.
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_0));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_10));

				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_e1));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_e2));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_e3));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_e4));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_e5));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_e6));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_e7));

				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_1));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_2));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_3));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_4));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_5));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_6));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_7));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_8));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_9));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_11));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_12));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_13));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_14));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_15));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_16));
				teamsPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_17));

				// Kept outside the indexed list so it can be chosen independently of the team's
				// marker index.
				teamOutOfDateResource = BitmapFactory.DecodeResource(Resources,Resource.Drawable.marker_22);

				//mini
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_0));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_10));

				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_e1));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_e2));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_e3));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_e4));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_e5));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_e6));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_e7));

				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_1));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_2));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_3));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_4));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_5));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_6));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_7));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_8));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_9));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_11));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_12));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_13));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_14));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_15));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_16));
				teamsMiniPushPinResources.Add(BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_17));
				
				teamMiniOutOfDateResource = BitmapFactory.DecodeResource(Resources,Resource.Drawable.m_marker_22);

				TimeStationBmp = BitmapFactory.DecodeResource(Resources,Resource.Drawable.TimeStation);
                StartStopBmp = BitmapFactory.DecodeResource(Resources,Resource.Drawable.StartStop);
				
				bmpOptions = new BitmapFactory.Options();
				// InScaled false makes decodes that pass these options keep the image's pixel size
				// instead of scaling to screen density.
				bmpOptions.InScaled = false;
				
				flagResources = FlagResourceHelper.getFlagResources();
				
				// Team and position updates both rebuild the flat team index. The route handler
				// only logs.
				DE.teams.OnDataUpdated+= HandleTeamDataUpdated;
				DE.positions.OnDataUpdated+= HandleTeamDataUpdated;
				DE.route.OnDataUpdated+= HandleRouteUpdate;
				
				
				// Applies units and credentials, and does nothing while cfg is still null.
				ReloadConfiguration();
			}
			
		}

		public static void ReloadConfiguration() 
		{
			if (cfg != null) {

				// Any other unit value leaves the current units unchanged.
				switch (cfg.common.units) {
				case UnitsEnum.Metric: 		units = Units.METRIC; 		break;
				case UnitsEnum.Imperial: 	units = Units.IMPERIAL; 	break;
				}
	
				List<CategoryEnum> supported = new List<CategoryEnum>();
				// Categories are granted only when activation, a matching current event and stored
				// credentials all hold. Otherwise an empty list is passed, so SetCredentials still
				// runs with no categories.
				if (cfg.common.isActivated == true && DE.currentEvent != null && cfg.common.eventId == DE.currentEvent.eventId && cfg.common.credentials != null) {
					supported.AddRange (cfg.common.credentials.GetSupportedCategoryList());
					DE.eventConfiguration.credentials = new Credentials(cfg.common.credentials);
				}
				DE.SetCredentials (supported); 
			}

		}

		public static List<CategoryEnum> GetRights(int eventId)
		{
			List<CategoryEnum> ret = new List<CategoryEnum> ();
			// Runs the same test as ReloadConfiguration but against any event id, without touching
			// the engine. It needs cfg to be set.
			if (cfg.common.isActivated == true && cfg.common.eventId == eventId && cfg.common.credentials != null) {
				ret.AddRange (cfg.common.credentials.GetSupportedCategoryList ());
			}
			return ret;
		}

        //Can return -1!
        public static int GetFlagResource(string CODE){
			// Callers must handle the -1 returned for unknown codes.
			if (flagResources.ContainsKey (CODE)) {
				return flagResources[CODE];
			} else {
				return -1;
			}
		}

		public static string getFollowTrackingName()
		{
			// Zero or an out-of-range mode gives "Off". For example, 2 gives "follow me".
			if (followMode <= 0 || followMode >= followModeName.Length) {
				return "Off";
			}
			return followModeName [followMode];
		}

		public static void Select(string name, int id) 
		{
			Console.WriteLine ("SELECTING...");
			// Only the name is compared, so reselecting the same name with another id changes
			// nothing, eventId included.
			if (name != eventName)
			{
				routeLoaded = false;
				Console.WriteLine ("SELECTED " + name);
				// The list is cleared under the same lock the adapter and rebuild use. It must not
				// be null here, so Initialize has to run before Select.
				lock(DE.teams) {
					TeamsByCategoriesFlat.Clear ();
				}
				stageLines.Clear ();

				eventName = name;
                eventId = id;
			}
		}
		
		static void HandleRouteUpdate ()
		{
			Console.WriteLine("{0} AppDelegate: Handling route...",System.Threading.Thread.CurrentThread.ManagedThreadId);
		}
		
		static void HandleTeamDataUpdated ()
		{
			Console.WriteLine("{0} AppDelegate: Handling teams...",System.Threading.Thread.CurrentThread.ManagedThreadId);
			// Each category contributes a header, the negated category index, followed by its team
			// ids. For example, [[5,7],[9]] gives [0,5,7,-1,9]; category 0's header is 0, which
			// the adapter's non-positive test treats as a header.
			lock(DE.teams) {
				TeamsByCategoriesFlat.Clear();
				int i=0;
				foreach (List<int> categoryTeamIds in DE.TeamCategories) {
					TeamsByCategoriesFlat.Add(-i);
					TeamsByCategoriesFlat.AddRange(categoryTeamIds);
					i++;
				}
			}
			Console.WriteLine("{0} AppDelegate: Handling teams... DONE",System.Threading.Thread.CurrentThread.ManagedThreadId);
		}

		public static int FollowMode { 
			get { return followMode;}
			set { 
				// Only a real change is tracked. Analytics and DE.currentEvent must be set, and an
				// out-of-table value is reported as "Off".
				if (followMode != value) {
					followMode = value;
					analytics.trackFollowMode(DE.currentEvent.eventId, (value > 0 && value < followModeName.Length) ? followModeName [value] : "Off", "Follow Mode Changed");
				}
			}
		}
	}
}
