/*
 * Feeds Android ListViews from the shared DataEngine in AppDelegate.DE, and hosts two of those
 * lists in activities. The team list reads AppDelegate.TeamsByCategoriesFlat, where a non-positive
 * entry is a category header and a positive one is a team id. The stage, time-station and result
 * lists read route and result data. Most reads of shared engine collections are wrapped in a lock
 * on the matching engine member (teams, route or results), the same objects AppDelegate locks when
 * rebuilding. Each GetView reuses a recycled row when it fits, fills it, and on an exception
 * blanks the row or falls back to a generic label instead of throwing. The activities subscribe to
 * engine OnDataUpdated events in OnCreate, unsubscribe in OnDestroy, and refresh their adapter on
 * the UI thread.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;

using DataUtils;

#pragma warning disable 618

namespace Lordaria
{
	/// <summary>
	/// Mixes category header rows and team rows in one list. Example: categories holding teams
	/// [5,7] and [9] flatten to [0,5,7,-1,9], so position 3 maps to -1, the header for category 1.
	/// </summary>
	public class TeamListAdapter : BaseAdapter<TeamInfo>
	{
		Activity context;
		
		public TeamListAdapter(Activity _context)
		{
			context = _context;
		}
		
		/// <summary>
		/// Counts flat entries with headers included, so it is the number of teams plus one per
		/// category.
		/// </summary>
		public override int Count
		{
			get { return AppDelegate.TeamsByCategoriesFlat.Count; }
		}
		
		public override long GetItemId (int position)
		{
			return position;
		}
		
		public override TeamInfo this[int position]
		{
			get {
				lock (AppDelegate.DE.teams) {
					// The list position is replaced by the flat entry. From here on it is either a
					// team id or a negated category index.
					position = AppDelegate.TeamsByCategoriesFlat[position];
					// Header entries have no TeamInfo, so the indexer gives null for them.
					if (position <= 0) {
						return null;
					} else {
						return AppDelegate.DE.TeamInfos[position];
					}
				}
			}
		}
		
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View view = convertView; // re-use an existing view, if one is available
            try{
				TeamInfo ti = null;
				lock (AppDelegate.DE.teams) {
					// The flat entry is read under the teams lock because HandleTeamDataUpdated
					// clears and refills the list under that same lock.
					position = AppDelegate.TeamsByCategoriesFlat[position];
					if ( position > 0 ) {
						ti = AppDelegate.DE.TeamInfos[position];
					} 
				}
				
				if (position > 0) {
					// A recycled row may have the other layout. The presence of a rank TextView
					// marks a team row, and if it is missing a team row is inflated.
					if (view == null || view.FindViewById<TextView>(Resource.Id.rank) == null) { // otherwise create a new one
						view = context.LayoutInflater.Inflate(Resource.Layout.TeamListItem, null);
					}
					// Rank 0 shows "-"; any other rank is shown with a trailing dot, for example 3
					// becomes "3.".
					view.FindViewById<TextView>(Resource.Id.rank).Text = (ti.rank==0) ? "-" : ti.rank.ToString()+".";
					view.FindViewById<TextView>(Resource.Id.team).Text = ti.data.name;

					view.FindViewById<TextView>(Resource.Id.number).Text = ti.data.startNumber.ToString(); ;
					view.FindViewById<TextView>(Resource.Id.status).Text = DataEngine.GetTrackerStatusName(ti.update.status);
					
					// An empty country code or "XX" hides the flag. Invisible is used rather than
					// Gone, so the row keeps its layout space.
					if (ti.data.country != "" && ti.data.country.ToUpper() != "XX") {
						view.FindViewById<ImageView>(Resource.Id.flag).SetImageResource( AppDelegate.GetFlagResource(ti.data.country) );
						view.FindViewById<ImageView>(Resource.Id.flag).Visibility =  ViewStates.Visible;
					} else {
						view.FindViewById<ImageView>(Resource.Id.flag).Visibility =  ViewStates.Invisible;
					}
									
				} else {
					// The same layout test in reverse: a header row is detected by its category
					// TextView.
					if (view == null || view.FindViewById<TextView>(Resource.Id.category) == null) { // otherwise create a new one
						view = context.LayoutInflater.Inflate(Resource.Layout.TeamListItemCategory, null);
					}
					// Headers store the negated category index, so negating it again gives the
					// name index. For example, entry -2 shows CategoryNames[2].
					view.FindViewById<TextView>(Resource.Id.category).Text = AppDelegate.DE.CategoryNames[-position];
				}
			} catch(Exception e) {
				Console.WriteLine(e.Message+"\n"+e.StackTrace);
				// The view can still be null if the failure happened before anything was inflated.
				// Otherwise the team fields are blanked so a recycled row does not show another
				// team's data.
				if ( view != null ) {
					TextView tv = view.FindViewById<TextView>(Resource.Id.rank);
					if (tv != null) { tv.Text = ""; } 
					tv = view.FindViewById<TextView>(Resource.Id.team);
					if (tv != null) { tv.Text = ""; } 
					tv = view.FindViewById<TextView>(Resource.Id.status);
					if (tv != null) { tv.Text = ""; } 
				}
			}
			return view;
			
		}
	}
	
	/// <summary>
	/// One row per stage of the loaded route, showing name, distance, altitude range, climb and
	/// descent converted to the current display units.
	/// </summary>
	public class StageListAdapter : BaseAdapter<Stage>
	{
		Activity context;
		
		public StageListAdapter(Activity _context)
		{
			context = _context;
		}
		
		public override int Count
		{
			get { return AppDelegate.DE.route.Value.stages.Count; }
		}
		
		public override long GetItemId (int position)
		{
			return position;
		}
		
		public override Stage this[int position]
		{
			get {
				// The route is locked while indexing so a concurrent route update cannot change
				// the stage list mid-read.
				lock(AppDelegate.DE.route) { 
					return AppDelegate.DE.route.Value.stages[position];
				}
			}
		}
		
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View view = convertView; // re-use an existing view, if one is available
            try{
				if (view == null) { // otherwise create a new one
					view = context.LayoutInflater.Inflate(Resource.Layout.StageListItem, null);
				}

				Stage stage = null;
				lock(AppDelegate.DE.route) { 
					stage = AppDelegate.DE.route.Value.stages[position];
				}
				
				view.FindViewById<TextView>(Resource.Id.StageListItemTitle).Text = stage.name;
				// The distance is scaled by units.distanceMultiplier and shown with one decimal.
				// For example, 12.34 with a multiplier of 1 shows "12.3" followed by the unit
				// name.
				view.FindViewById<TextView>(Resource.Id.StageListItemDistance).Text = String.Format("{0:0.0}{1}", stage.Statistics.distance*AppDelegate.units.distanceMultiplier, AppDelegate.units.distanceName);
				// Shows the minimum and maximum altitude, both scaled and rounded to whole
				// numbers.
				view.FindViewById<TextView>(Resource.Id.StageListItemAltitude).Text=String.Format("{0:0} ÷ {1:0} {2}", stage.Statistics.minAlt*AppDelegate.units.altitudeMultiplier, stage.Statistics.maxAlt*AppDelegate.units.altitudeMultiplier, AppDelegate.units.altitudeName);
				// Climb and descent totals are scaled, but the average percentages are shown
				// unchanged because a ratio does not depend on units.
				view.FindViewById<TextView>(Resource.Id.StageListItemClimb).Text=String.Format("{0:0} {1} ({2:0.0}% avg)", stage.Statistics.summaryElevation*AppDelegate.units.altitudeMultiplier, AppDelegate.units.altitudeName, stage.Statistics.summaryElevationPercentage);
				view.FindViewById<TextView>(Resource.Id.StageListItemDescend).Text=String.Format("{0:0} {1} ({2:0.0}% avg)", stage.Statistics.summaryDepression*AppDelegate.units.altitudeMultiplier, AppDelegate.units.altitudeName, stage.Statistics.summaryDepressionPercentage);
				
			} catch(Exception e) {
				Console.WriteLine(e.Message+"\n"+e.StackTrace);
				// The row exists here: it is made before the stage lookup.
				view.FindViewById<TextView>(Resource.Id.StageListItemTitle).Text="";
				view.FindViewById<TextView>(Resource.Id.StageListItemDistance).Text="";
				view.FindViewById<TextView>(Resource.Id.StageListItemAltitude).Text="";
				view.FindViewById<TextView>(Resource.Id.StageListItemClimb).Text="";
				view.FindViewById<TextView>(Resource.Id.StageListItemDescend).Text="";
			}
			return view;
		}
	}
	

	/// <summary>
	/// Lists the times at which one team reached each time station, with the time elapsed since its
	/// first station.
	/// </summary>
	public class TeamResultListAdapter : BaseAdapter<string>
	{
		Activity context;
		TeamResult results;
		
		
		public TeamResultListAdapter(Activity _context, int _teamId)
		{
			context = _context;
            try
            {
                // The team's result is read under the teams lock. A missing team, which throws, or
                // a null result is replaced by a new TeamResult.
                lock (AppDelegate.DE.teams) {
					results = AppDelegate.DE.TeamInfos[_teamId].result;
				}
		        if(results == null ) { results = new TeamResult(); }
            }
            catch (Exception )
            {
                results = new TeamResult(); 
            }
		}

		public override long GetItemId (int position)
		{
			return position;
		}

		public override string this[int position]
		{
			get {
                // The list item text is the station time formatted through Helper.GetDateTime.
                return Helper.GetDateTime(results.timeOnTimestations[position]).ToString();
			}
		}

		public override int Count
		{
			get { return results.timeOnTimestations.Count; }
		}
		
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View view = convertView; 
			if (view == null) { // otherwise create a new one
				view = context.LayoutInflater.Inflate(Android.Resource.Layout.TwoLineListItem, null);
			}
			try{
				
				// Elapsed time is measured from the first station time, so row 0 shows 0d 0h 0m. A
				// row 26.5 hours later shows "1d 2h 30m".
				TimeSpan DiffTime = results.timeOnTimestations[position].Subtract(results.timeOnTimestations[0]); 
                string DT = string.Format("{0} ({1}d {2}h {3}m)", Helper.GetDateTime(results.timeOnTimestations[position]), DiffTime.Days, DiffTime.Hours, DiffTime.Minutes);
				
				// With a loaded route, row n is titled with fix point n; without a route it is
				// labelled with a 1-based station number.
				if ( AppDelegate.DE.route.IsLoaded() == true ) {
					lock(AppDelegate.DE.route)
					{
						view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = AppDelegate.DE.route.Value.fixPoints[position].Name;
					}
				} else {
					view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = String.Format("Time Station {0}", position+1);
				}
				view.FindViewById<TextView>(Android.Resource.Id.Text2).Text = DT;
				
			} catch(Exception) {
				// Any failure, such as a row index beyond fixPoints, leaves the numbered label and
				// an empty time.
				view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = String.Format("Time Station {0}", position+1);
				view.FindViewById<TextView>(Android.Resource.Id.Text2).Text = "";
			}
			return view;
			
		}
	}
	
	/// <summary>
	/// One row per route fix point, titled with the fix point's name.
	/// </summary>
	public class TSListAdapter : BaseAdapter<string>
	{
		Activity context;
		
		public TSListAdapter(Activity _context)
		{
			context = _context;
		}
		
		public override long GetItemId (int position)
		{
			return position;
		}
		
		public override string this[int position]
		{
			// The indexer gives only the numbered label, not the name that GetView shows.
			get { return String.Format("Time Station {0}", position+1); }
		}
		
		public override int Count
		{
			// The count comes straight from the route, so Count needs route.Value to be available.
			get { return AppDelegate.DE.route.Value.fixPoints.Count; }
		}
		
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View view = convertView; // re-use an existing view, if one is available
			if (view == null) { // otherwise create a new one
				view = context.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItem1, null);
			}
			try{
				lock(AppDelegate.DE.route)
				{
					view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = AppDelegate.DE.route.Value.fixPoints[position].Name;
				}
			} catch(Exception) {
				// If the name cannot be read, the row falls back to the 1-based station number.
				view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = String.Format("Time Station {0}", position+1);
			}
			return view;
		}
	}

	/// <summary>
	/// Lists a time station's results from a dictionary keyed by time, whose value is a signed team
	/// number: positive for a recorded time, zero or negative for an estimate.
	/// </summary>
	public class TSResultListAdapter : BaseAdapter<string>
	{
		Activity context;
		Dictionary<DateTime, int> results;


		public TSResultListAdapter(Activity _context, int _index)
		{
			context = _context;
            try
            {
                lock (AppDelegate.DE.results)
                {
                    // The result dictionary is fetched under the results lock. A null return or an
                    // exception leaves an empty dictionary, so the list shows zero rows.
                    results = AppDelegate.DE.GetTSResult(_index);
                }
                if (results == null) { results = new Dictionary<DateTime, int>(); }
            }
            catch (Exception )
            {
                results = new Dictionary<DateTime, int>();
            }
		}
		
		public override long GetItemId (int position)
		{
			return position;
		}
		
		public override string this[int position]
		{
			// Rows follow the dictionary's enumeration order. ElementAt walks the dictionary from
			// the start, so each lookup costs time proportional to the position.
			get { return results.Values.ElementAt(position).ToString(); }
		}
		
		public override int Count
		{
			get { return results.Count; }
		}
		
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View view = convertView; 
			if (view == null) { // otherwise create a new one
				view = context.LayoutInflater.Inflate(Android.Resource.Layout.TwoLineListItem, null);
			}
			try{

				DateTime dt = results.Keys.ElementAt(position);
				// Unlike the team view, elapsed time here is measured from the event start date,
				// not from the first row.
				TimeSpan DiffTime = dt.Subtract(AppDelegate.DE.currentEvent.startDate); 
                string DT = string.Format("{0} ({1}d {2}h {3}m)", Helper.GetDateTime(dt), DiffTime.Days, DiffTime.Hours, DiffTime.Minutes);

				if (AppDelegate.DE.teams.IsLoaded() == true)
				{
					lock(AppDelegate.DE.teams)
					{
						// The sign only marks an estimate, so the absolute value is the team id.
						// For example, -12 names team 12.
						int val = Math.Abs(results.Values.ElementAt(position));
						if (AppDelegate.DE.TeamInfos.ContainsKey(val)) {
							view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = val.ToString() + " " + AppDelegate.DE.TeamInfos[Math.Abs(results.Values.ElementAt(position))].data.name;
						} else {
							// A team id not present in TeamInfos is shown with "(unknown)".
							view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = val.ToString() + " (unknown)";
						}
					}
				} else {
					// Without loaded teams, only the team number is shown.
					view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = Math.Abs(results.Values.ElementAt(position)).ToString();
				}
				
				// A positive value shows the time in white. Zero or a negative value shows it in
				// red, prefixed with "ETA: ".
				if(results.Values.ElementAt(position) > 0) {
					view.FindViewById<TextView>(Android.Resource.Id.Text2).Text = DT;
					view.FindViewById<TextView>(Android.Resource.Id.Text2).SetTextColor(Color.White);
				} else {
					view.FindViewById<TextView>(Android.Resource.Id.Text2).Text = "ETA: "+DT;
					view.FindViewById<TextView>(Android.Resource.Id.Text2).SetTextColor(Color.Red);
				}
				
				

			} catch(Exception) {
				// On failure both lines are blanked so a recycled row does not keep another entry.
				view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = "";
				view.FindViewById<TextView>(Android.Resource.Id.Text2).Text = "";
			}
			return view;
			
		}
	}

	/// <summary>
	/// Shows the results of the time station in AppDelegate.currentTS. It refreshes whenever teams,
	/// positions or results change.
	/// </summary>
	[Activity (Label = "TSResultView")]			
	public class TSResultView : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.TSResults);
			
			Title = String.Format("{0} results", AppDelegate.DE.route.Value.fixPoints[AppDelegate.currentTS].Name);
			
			ListView List = (ListView)FindViewById(Resource.Id.tsResultList);
			// The adapter fetches the result dictionary once here; later refreshes redraw from
			// that reference.
			List.Adapter = new TSResultListAdapter(this, AppDelegate.currentTS);
			List.FastScrollEnabled= true;

			// The same handler serves all three engine events.
			AppDelegate.DE.teams.OnDataUpdated += HandleOnDataUpdated;
			AppDelegate.DE.positions.OnDataUpdated += HandleOnDataUpdated;
			AppDelegate.DE.results.OnDataUpdated += HandleOnDataUpdated;
			
		}
		
		void HandleOnDataUpdated ()
		{
			// NotifyDataSetChanged is marshalled onto the UI thread, whichever thread raised the
			// engine event.
			RunOnUiThread(() => { ((BaseAdapter)FindViewById<ListView>(Resource.Id.tsResultList).Adapter).NotifyDataSetChanged(); });
		}
		
		protected override void OnDestroy ()
		{
			// Unsubscribing keeps the long-lived engine events from holding and calling into a
			// destroyed activity.
			AppDelegate.DE.teams.OnDataUpdated -= HandleOnDataUpdated;
			AppDelegate.DE.positions.OnDataUpdated -= HandleOnDataUpdated;
			AppDelegate.DE.results.OnDataUpdated -= HandleOnDataUpdated;
			base.OnDestroy ();
		}
		
	}
	
	/// <summary>
	/// Shows the station times of the team in AppDelegate.currentTeam and refreshes when results
	/// change.
	/// </summary>
	[Activity (Label = "TeamResultView")]			
	public class TeamResultView : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.TeamResults);
			
			AppDelegate.DE.results.OnDataUpdated += HandleOnDataUpdated;
			
			Title = String.Format("{0} results", AppDelegate.DE.TeamInfos[AppDelegate.currentTeam].data.name);
			
			ListView List = (ListView)FindViewById(Resource.Id.teamResultList);
			List.Adapter = new TeamResultListAdapter(this, AppDelegate.currentTeam);
			List.FastScrollEnabled= true;
		}
		
		void HandleOnDataUpdated ()
		{
			// Refreshes the adapter on the UI thread after a results update.
			RunOnUiThread(() => { ((BaseAdapter)FindViewById<ListView>(Resource.Id.teamResultList).Adapter).NotifyDataSetChanged(); });
		}
		
		protected override void OnDestroy ()
		{
			// Removes the results subscription that OnCreate added.
			AppDelegate.DE.results.OnDataUpdated -= HandleOnDataUpdated;
			base.OnDestroy ();
		}
		
	}	

}

#pragma warning restore 618
