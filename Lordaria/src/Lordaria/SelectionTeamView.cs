/*
 * Activity where the user picks teams for the current event, writing directly into
 * AppDelegate.DE.selectedTeams. filteredTeams is the list shown and must match the adapter's data,
 * since clicks and check marks index into it by position; SetFilter replaces both together. The
 * search box filters through DE.SearchTeams. The selection button uses the allSelected flag and
 * the box's hint to switch between all teams and only the selected ones. Team data arriving later
 * triggers HandleOnDataUpdated, and on destroy the activity saves the event configuration and
 * clears the DE selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Text;
using DataUtils;

namespace Lordaria
{
	[Activity(Label = "SelectionTeamView")]			
	public class SelectionTeamView : Activity
	{
		/// <summary>
		/// Set by the selection button and consumed by the next Search_TextChanged, which resets
		/// it.
		/// </summary>
		bool allSelected = false;
		List<TeamData> filteredTeams = AppDelegate.DE.allTeams;
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.SelectionTeamView);

			// An empty team list means the data is still loading; HandleOnDataUpdated resets the
			// title when the data arrives.
			if (AppDelegate.DE.allTeams.Count > 0) {
				Title = "Select Teams";
			} else {
				Title = "Select Teams (loading...)";
			}
			var list = FindViewById<ListView>(Resource.Id.lstActivities);
			var adapter = new SelectionTeamListAdapter(this);
			adapter.SetData (filteredTeams);
			list.Adapter = adapter;
			list.FastScrollEnabled = true;
			list.ItemClick += List_ItemClick;
			updateSelection ();
			var search = FindViewById<EditText>(Resource.Id.search);
			search.TextChanged += Search_TextChanged;
			var btnSelection = FindViewById<ImageButton>(Resource.Id.selectionButton);
			btnSelection.Click += SelectionButton_Click;
			var okBtn = FindViewById<Button>(Resource.Id.okBtn);
			okBtn.Click += OkButton_Click;
			AppDelegate.DE.teams.OnDataUpdated += HandleOnDataUpdated;
        }

        protected override void OnResume()
        {
            base.OnResume();
			AppDelegate.analytics.trackScreen("Team Selection");
        }

		void OkButton_Click (object sender, EventArgs e)
		{
			this.Finish ();
		}

		/// <summary>
		/// Marks each row checked if its team, found by index into filteredTeams, is in
		/// selectedTeams, so the ListView mirrors the shared selection.
		/// </summary>
		void updateSelection() {
			var list = FindViewById<ListView>(Resource.Id.lstActivities);
			for (int j = 0; j < filteredTeams.Count; j++) {
				list.SetItemChecked (j, AppDelegate.DE.selectedTeams.Contains ((int)filteredTeams [j].teamId));
			}
		}

		void SelectionButton_Click (object sender, EventArgs e)
		{
			var search = FindViewById<EditText>(Resource.Id.search);
			// The hint doubles as the mode. "search" means all teams are shown, so a press
			// switches to selected-only; otherwise it switches back to all. Clearing the text runs
			// Search_TextChanged, which applies the filter and sets the new hint.
			if (search.Hint == "search") {
				allSelected = true;
				search.Text = "";
			} else {
				allSelected = false;
				search.Text = "";
			}
		}

		void Search_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
		{
			var search = FindViewById<EditText>(Resource.Id.search);
			if (String.IsNullOrWhiteSpace (search.Text.ToString ())) {
				SetFilter (string.Empty);
			} else {
				// Queries are trimmed and upper-cased before they reach DE.SearchTeams.
				SetFilter (search.Text.ToString().Trim().ToUpper());
			}
			if (allSelected) {
				search.Hint = "all selected";
			} else {
				search.Hint = "search";
			}
			allSelected = false;
		}

		void SetFilter(string filter) {
			List<TeamData> resultsList;
			if (string.IsNullOrEmpty (filter)) {
				// An empty filter with allSelected set shows only teams in selectedTeams: with 40
				// teams and 3 selected, 3 rows remain.
				if (allSelected) {
					resultsList = AppDelegate.DE.allTeams.Where (x => AppDelegate.DE.selectedTeams.Contains((int)x.teamId)).ToList ();
				} else {
					resultsList = AppDelegate.DE.allTeams;
				}
			} else {
				resultsList = AppDelegate.DE.SearchTeams (filter);
			}

			var list = FindViewById<ListView>(Resource.Id.lstActivities);
			filteredTeams = resultsList;
			(list.Adapter as SelectionTeamListAdapter).SetData (resultsList);
			// HandleOnDataUpdated posts the adapter refresh and the check update to the UI thread,
			// while the direct updateSelection call applies the marks at once.
			HandleOnDataUpdated ();
			this.updateSelection ();
		}

		void List_ItemClick (object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			var list = FindViewById<ListView>(Resource.Id.lstActivities);
			try {
				int position = e.Position;
				TeamData team = filteredTeams[position];
				if (AppDelegate.DE.selectedTeams.Contains ((int)team.teamId)) {
					AppDelegate.DE.selectedTeams.Remove ((int)team.teamId);
				} else {
					// -1 means no limit. With MAX_SELECTION at 3 and 3 teams chosen, tapping a
					// fourth shows the alert and clears the check mark the tap just set.
					if (AppDelegate.DE.selectedTeams.Count < AppDelegate.DE.MAX_SELECTION || AppDelegate.DE.MAX_SELECTION == -1) {
						AppDelegate.DE.selectedTeams.Add ((int)team.teamId);
					} else {
						AlertDialog.Builder alert = new AlertDialog.Builder (this);
						alert.SetTitle ("Too many teams selected").
					          SetMessage ("The maximum number of selected teams is " + AppDelegate.DE.MAX_SELECTION);
						alert.Show ();
						list.SetItemChecked (position, false);
					}
				}
			}
			catch(Exception) {
			}
		}

		void HandleOnDataUpdated ()
		{
			RunOnUiThread (() =>
			{
				var listView = FindViewById<ListView>(Resource.Id.lstActivities);
				var adapter = listView.Adapter as BaseAdapter;
				adapter.NotifyDataSetChanged();
				this.Title = "Select Teams";
				// Rows that came with the data get their check marks
				updateSelection ();
			});
		}

		protected override void OnDestroy ()
		{
			// Unsubscribing stops later team updates from reaching this destroyed activity.
			AppDelegate.DE.teams.OnDataUpdated -= HandleOnDataUpdated;

			var list = FindViewById<ListView>(Resource.Id.lstActivities);
			list.ItemClick -= List_ItemClick;
			var search = FindViewById<EditText>(Resource.Id.search);
			search.TextChanged -= Search_TextChanged;
			// The selection is saved here, so leaving the screen by any route keeps it; lastTab
			// then points at the teams tab.
			AppDelegate.DE.eventConfiguration.isSelectedTeamsDefault = AppDelegate.DE.shouldForceSelectAll ();
			AppDelegate.DE.SaveEventConfiguration ();
			AppDelegate.DE.SetSelection (null);
			AppDelegate.lastTab = AppDelegate.TAB_TEAMS;
			base.OnDestroy ();
		}
	}
}
