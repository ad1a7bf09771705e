/*
 * Activity that shows the event list, lets the user pick an event and opens it. OnCreate binds an
 * EventListAdapter to lstEvents. OnResume either forwards to EventView when AppDelegate.Advertised
 * is set, or refreshes the list and reports the screen to analytics. Choosing a row stores the
 * event in AppDelegate, loads its rights and configuration into AppDelegate.DE and starts
 * EventSplash, while the options menu opens OptionsView or a legal-notice dialog.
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
using DataUtils;
using DataUtils.ViewModels;

namespace Lordaria
{
    [Activity (Label = "EventListView")]			
	public class EventListView : Activity
	{
	    protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.EventListView);

			Title = "Events";
            ListView eventList = FindViewById<ListView>(Resource.Id.lstEvents);
            eventList.Adapter = new EventListAdapter (this);
            eventList.FastScrollEnabled = true;
            eventList.ItemClick += HandleItemClick;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // When Advertised is set, forceManualSelection is refreshed for EventView and the
            // method returns before refreshing the list or tracking the screen.
            if (AppDelegate.Advertised){
                AppDelegate.forceManualSelection = AppDelegate.DE.shouldForceManualSelection();
                StartActivity(new Android.Content.Intent(Android.App.Application.Context, typeof(EventView)));
                return;
            }
            var listView = FindViewById<ListView>(Resource.Id.lstEvents);
            var adapter = listView.Adapter as BaseAdapter;
            // The adapter reads AppDelegate.DE on demand, so this redraws the rows with whatever
            // events are current.
            adapter.NotifyDataSetChanged();
            AppDelegate.analytics.trackScreen("Event List");
        }

	    void HandleItemClick (object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            // Order matters: Select runs first, and the next two calls read AppDelegate.eventId
            // and AppDelegate.eventName rather than the clicked row.
            AppDelegate.Select(AppDelegate.DE.events.Value.events[e.Position].name, AppDelegate.DE.events.Value.events[e.Position].eventId);
			List<DataUtils.CategoryEnum> cat = AppDelegate.GetRights (AppDelegate.eventId);
			AppDelegate.DE.SelectEvent (AppDelegate.eventName, cat);
			// A MAX_SELECTION of -1 means no selection limit. Auto-selection is logged as true
			// only when the configuration defaults to selected teams and there is no limit.
			System.Console.WriteLine("Starting event '{0}', mode {1}, autoSelection {2}, forcedSelection {3}",
				AppDelegate.DE.events.Value.events[e.Position].name,
			                         AppDelegate.DE.MAX_SELECTION==-1? "AUTO (no limit)" : "MANUAL (limited to " + AppDelegate.DE.MAX_SELECTION + ")",
			                         AppDelegate.DE.eventConfiguration.isSelectedTeamsDefault && AppDelegate.DE.MAX_SELECTION==-1,
			                         AppDelegate.DE.shouldForceManualSelection());
            // Clearing Advertised stops OnResume from forwarding to EventView when the user comes
            // back to this list.
            AppDelegate.lastTab = AppDelegate.TAB_MAP;
            AppDelegate.Advertised = false;
			StartActivity (typeof(EventSplash));
		}

		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			base.OnCreateOptionsMenu(menu);
			// Menu item ids 0 and 1 must match the cases in OnOptionsItemSelected.
			menu.Add(0, 0, 0, Resource.String.options);
			menu.Add(0, 1, 1, Resource.String.legal);

			return true;
		}
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId) {        
			case 0:
				StartActivity(typeof(OptionsView));
				return true;

            case 1:
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Legal Notices").SetMessage("");
                alert.Show();
                return true;
			}

			return base.OnOptionsItemSelected(item);

		}
	}
}
