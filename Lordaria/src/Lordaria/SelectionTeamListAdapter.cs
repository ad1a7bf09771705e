/*
 * List adapter for the team selection screen: it renders each TeamData as "startNumber name" in
 * the platform's checked list item, and SetData swaps its list whenever the filter changes.
 */
using System;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using DataUtils;
using Android.App;

namespace Lordaria
{
	class SelectionTeamListAdapter : BaseAdapter <string>
	{
		Activity context;
		List<TeamData> filteredTeams = new List<TeamData> ();

		public SelectionTeamListAdapter(Activity _context)
		{
			context = _context;
		}

		/// <summary>
		/// Replaces the list reference without notifying, so the caller must call
		/// NotifyDataSetChanged, as SelectionTeamView does through HandleOnDataUpdated.
		/// </summary>
		public void SetData(List<TeamData> _filteredTeams) {
			filteredTeams = _filteredTeams;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override string this[int position]
		{
			get
			{
				return (filteredTeams[position].startNumber + " " + filteredTeams[position].name);
			}
		}

		public override int Count
		{
			get
			{
				return filteredTeams.Count;
			}
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView;
			if (view == null)
				view = context.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItemChecked, null);
			// An out-of-range position blanks the row instead of throwing.
			try
			{
				TeamData team = filteredTeams[position];
				view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = team.startNumber + " " + team.name;
			}
			catch (Exception) {
				view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = "";
			}
			return view;
		}
	}
}
