/*
 * Shows the details screen for AppDelegate.currentTeam and keeps it current. OnCreate fills the
 * view once through Update and wires buttons for the team's web link, a phone call, the results
 * screen, and a jump to the team on the map. It then subscribes to the teams, positions and
 * results update events, which OnDestroy removes again. Each event posts Update to the UI thread,
 * which reads the team record under a lock on the teams collection and refreshes every field,
 * button visibility and the follow check box. The map jump sets shared AppDelegate fields and
 * finishes with Result.Ok.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Android.Gms.Maps;
using Android.Gms.Maps.Model;

using DataUtils;

namespace Lordaria
{
    [Activity(Label = "TeamDetailsView")]			
    public class TeamDetailsView : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.TeamDetailsView);
            // Update runs before the click handlers are attached, so the link and call buttons
            // already carry their Tag values by the time they can be tapped.
            Update();

            var btnLink = FindViewById<ImageView>(Resource.Id.imgTeamDetWWW);
            btnLink.Click += delegate {
                try
                {
                    // The URL is the Tag that Update stored. Any failure, including an unparsable
                    // link or no app able to open it, is swallowed without a message.
                    string url = btnLink.Tag.ToString();
                    var uri = Android.Net.Uri.Parse(url);
                    var intent = new Intent(Intent.ActionView, uri);
                    AppDelegate.analytics.trackLinkActivation(AppDelegate.DE.currentEvent.eventId, "Team WWW Opened");
                    StartActivity(intent);
                }
                catch (Exception e)
                {
                }
            };
            var btnCall = FindViewById<ImageView>(Resource.Id.imgTeamDetCall);
            btnCall.Click += delegate
            {
                try
                {
                    string url = "tel:"+btnCall.Tag.ToString();
                    Console.WriteLine("Calling {0}", url);
                    // ActionCall dials directly rather than opening the dialler with the number;
                    // failures are only logged.
                    var intent = new Intent(Intent.ActionCall);
                    intent.SetData(Android.Net.Uri.Parse(url));
                    AppDelegate.analytics.trackLinkActivation(AppDelegate.DE.currentEvent.eventId, "Team Phone Call");
                    StartActivity(intent);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message+"\n"+e.StackTrace);
                }
            };
            // The Results bit of dataAvailability gates the results button; with it clear the button is
            // removed from the layout rather than hidden.
            bool enableResults = (AppDelegate.DE.currentEvent.dataAvailability & (int)DataAvailabilityEnum.Results)!=0;
            FindViewById<ImageView>(Resource.Id.imgTeamDetResults).Visibility = enableResults ? ViewStates.Visible : ViewStates.Gone;
            FindViewById<ImageView>(Resource.Id.imgTeamDetResults).Click += delegate
            {
                StartActivity(typeof(TeamResultView));
            };

            var point = FindViewById<ImageView>(Resource.Id.btnPointGoTeamDet);
            point.Click += delegate
            {
                var chCenter = FindViewById<CheckBox>(Resource.Id.chTeamDetCenter);
                // With the centre box unchecked, follow mode is switched off before going to the
                // map.
                if (!chCenter.Checked)
                {
                    AppDelegate.FollowMode = AppDelegate.FOLLOW_OFF;
                }
                // The current tab is kept so it can be restored if the team lookup below fails.
                int teamTab = AppDelegate.lastTab;
                AppDelegate.lastTab = AppDelegate.TAB_MAP;
                AppDelegate.goToMap = true;
                try
                {
                    TeamInfo teamInfo = null;
                    // If the team is missing from TeamInfos or has no route position, the catch
                    // undoes goToMap and lastTab, but the activity still finishes with Result.Ok.
                    lock (AppDelegate.DE.teams)
                    {
                        teamInfo = AppDelegate.DE.TeamInfos[AppDelegate.currentTeam];
                        AppDelegate.goToPoint = new LatLng(teamInfo.update.PositionOnRoute.lat, teamInfo.update.PositionOnRoute.lon);
                    }

                }
                catch (Exception exc)
                {
                    AppDelegate.goToMap = false;
                    AppDelegate.lastTab = teamTab;
                }
                SetResult(Result.Ok);
                Finish();
            };

            // One handler serves all three sources, and each event triggers a full redraw through
            // Update.
            AppDelegate.DE.teams.OnDataUpdated += HandleOnDataUpdated;
            AppDelegate.DE.positions.OnDataUpdated += HandleOnDataUpdated;
            AppDelegate.DE.results.OnDataUpdated += HandleOnDataUpdated;
        }

        protected override void OnDestroy()
        {
            // These removals mirror the subscriptions in OnCreate; without them the shared data
            // sources would keep calling into a destroyed activity.
            AppDelegate.DE.teams.OnDataUpdated -= HandleOnDataUpdated;
            AppDelegate.DE.positions.OnDataUpdated -= HandleOnDataUpdated;
            AppDelegate.DE.results.OnDataUpdated -= HandleOnDataUpdated;
            base.OnDestroy();
        }

        protected override void OnResume()
        {
            base.OnResume();
            AppDelegate.analytics.trackScreen("Team Details");
        }

        void HandleOnDataUpdated()
        {
            // Views may only be changed on the UI thread, so Update is posted there instead of
            // running on the thread that raised the event.
            RunOnUiThread(Update);
        }

        /// <summary>
        /// Checking the box makes the current team the followed one and sets follow-team mode.
        /// Unchecking only sets followedTeam to 0 and leaves FollowMode as it was.
        /// </summary>
        void HandleFollowTeam(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (e.IsChecked)
            {
                AppDelegate.followedTeam = AppDelegate.currentTeam;
                AppDelegate.FollowMode = AppDelegate.FOLLOW_TEAM;
            }
            else
            {
                AppDelegate.followedTeam = 0;
            }
        }

        /// <summary>
        /// Only the dictionary lookup happens under the teams lock; the record's fields are read
        /// after the lock is released. An exception, such as a missing team or flag key, is logged
        /// and leaves every field after the failing one showing its old value.
        /// </summary>
        void Update()
        {
            TeamInfo teamInfo = null;
            try
            {
                lock (AppDelegate.DE.teams)
                {
                    teamInfo = AppDelegate.DE.TeamInfos[AppDelegate.currentTeam];
                }
                this.Title = teamInfo.data.name;
                FindViewById<TextView>(Resource.Id.txtTeamDetNumber).Text = "Team "+teamInfo.data.startNumber+" members:";
                FindViewById<TextView>(Resource.Id.txtTeamDetStatus).Text = DataEngine.GetTrackerStatusName(teamInfo.update.status);
                // A rank of 0 means no rank yet and is shown as a dash.
                FindViewById<TextView>(Resource.Id.txtTeamDetRank).Text = (teamInfo.rank == 0) ? "-" : teamInfo.rank.ToString();
                // Gaps to the neighbouring teams are scaled by the unit multiplier and rounded to
                // whole units, and zero shows nothing. For example, 1400 with multiplier 0.001 and
                // name km gives +1km.
                FindViewById<TextView>(Resource.Id.txtTeamDetPrevDistance).Text = (teamInfo.update.toPrevTeam == 0) ? "" : string.Format("+{0:0}{1}", teamInfo.update.toPrevTeam*AppDelegate.units.distanceMultiplier, AppDelegate.units.distanceName);
                FindViewById<TextView>(Resource.Id.txtTeamDetNextDistance).Text = (teamInfo.update.toNextTeam == 0) ? "" : string.Format("-{0:0}{1}", teamInfo.update.toNextTeam * AppDelegate.units.distanceMultiplier, AppDelegate.units.distanceName);
                // -1 marks an unknown value and shows a dash. Other values get one decimal, so
                // 12340 times 0.001 shows 12.3 km.
                FindViewById<TextView>(Resource.Id.txtTeamDetDistanceGone).Text = (teamInfo.update.distance == -1) ? "-" : string.Format("{0:0.0} {1}", teamInfo.update.distance * AppDelegate.units.distanceMultiplier, AppDelegate.units.distanceName);
                FindViewById<TextView>(Resource.Id.txtTeamDetDistanceLeft).Text = (teamInfo.update.distanceLeft == -1) ? "-" : string.Format("{0:0.0} {1}", teamInfo.update.distanceLeft * AppDelegate.units.distanceMultiplier, AppDelegate.units.distanceName);
                FindViewById<TextView>(Resource.Id.txtTeamDetToNextTC).Text = (teamInfo.update.distanceToNextTS == -1) ? "-" : string.Format("{0:0.0} {1}", teamInfo.update.distanceToNextTS * AppDelegate.units.distanceMultiplier, AppDelegate.units.distanceName);
                FindViewById<TextView>(Resource.Id.txtTeamDetSpeed).Text = (teamInfo.update.speed == -1) ? "-" : string.Format("{0:0.0} {1}", teamInfo.update.speed * AppDelegate.units.speedMultiplier, AppDelegate.units.speedName);
                FindViewById<TextView>(Resource.Id.txtTeamDetAltitude).Text = (teamInfo.update.PositionOnRoute.alt == -1) ? "-" : string.Format("{0:0} {1}", teamInfo.update.PositionOnRoute.alt * AppDelegate.units.altitudeMultiplier, AppDelegate.units.altitudeName);
                FindViewById<TextView>(Resource.Id.txtTeamDetBattery).Text = (teamInfo.update.batteryStatus == -1) ? "-" : string.Format("{0:0}%", teamInfo.update.batteryStatus);
                FindViewById<TextView>(Resource.Id.txtTeamDetUpdate).Text = Helper.GetDateTime(teamInfo.update.GPSTimeUTC).ToString();
                // A flag is shown only for a non-empty country code other than XX in any letter
                // case. A code that is missing from flagResources throws and ends the update here.
                if (teamInfo.data.country != null && teamInfo.data.country != "" && teamInfo.data.country.ToUpper() != "XX")
                {
                    FindViewById<ImageView>(Resource.Id.imgTeamDetCountry).SetImageResource(AppDelegate.flagResources[teamInfo.data.country]);
                    FindViewById<ImageView>(Resource.Id.imgTeamDetCountry).Visibility = ViewStates.Visible;
                }
                else
                {
                    FindViewById<ImageView>(Resource.Id.imgTeamDetCountry).Visibility = ViewStates.Invisible;
                }
                var followTeam = FindViewById<CheckBox>(Resource.Id.chTeamDetCenter);
                // Update runs on every data event, so its handler is detached while Checked is set
                // and attached once again.
                followTeam.CheckedChange -= HandleFollowTeam;
                followTeam.Checked = AppDelegate.currentTeam == AppDelegate.followedTeam;
                followTeam.CheckedChange += HandleFollowTeam;
                string membersStr = "";
                string age;
                // At most eight members are listed, one per line, with the age in brackets when it
                // is above zero; any further members are left out.
                for (int i = 0; i < 8; i++)
                {
                    if (i < teamInfo.data.members.Count)
                    {
                        age = (teamInfo.data.members[i].Age > 0) ? " (" + teamInfo.data.members[i].Age + ")" : "";
                        membersStr += teamInfo.data.members[i].name + age + "\n";
                    }
                }
                FindViewById<TextView>(Resource.Id.txtTeamDetMembers).Text = membersStr;
                // The go-to-map button is removed from the layout when DataEngine reports that the
                // team is not on the map.
                FindViewById<ImageView>(Resource.Id.btnPointGoTeamDet).Visibility = DataEngine.IsTeamOnTheMap(teamInfo) ? ViewStates.Visible : ViewStates.Gone;

                FindViewById<ImageView>(Resource.Id.imgTeamDetWWW).Visibility = string.IsNullOrEmpty(teamInfo.data.link) ? ViewStates.Gone : ViewStates.Visible;
                // Tag is always set, to an empty string when there is no link, so the click
                // handler's ToString has a value to read.
                FindViewById<ImageView>(Resource.Id.imgTeamDetWWW).Tag = teamInfo.data.link??"";

                // Calling is offered only when the team has a phone number and this device is
                // activated for the very event being shown; an exception during the check counts
                // as not allowed.
                bool enableCall = false;
                try
                {
                    enableCall = (teamInfo.data.phoneNumber != null && teamInfo.data.phoneNumber != "");
                    enableCall = enableCall && AppDelegate.cfg != null && AppDelegate.DE.currentEvent != null;
                    enableCall = enableCall && AppDelegate.cfg.common.isActivated && AppDelegate.cfg.common.eventId == AppDelegate.DE.currentEvent.eventId;
                }
                catch (Exception e)
                {
                    enableCall = false;
                }
                Console.WriteLine("Calling the phone {0} is {1}", teamInfo.data.phoneNumber ?? "null", enableCall);
                // The number is stored in Tag even while the call button is hidden.
                FindViewById<ImageView>(Resource.Id.imgTeamDetCall).Tag =  teamInfo.data.phoneNumber ?? "";
                FindViewById<ImageView>(Resource.Id.imgTeamDetCall).Visibility = enableCall ? ViewStates.Visible : ViewStates.Gone;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message+"\n"+exc.StackTrace);
            }
        }
    }
}
