using System;
using System.IO;

using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AzureTableRestAccess.DomObjects;
using AzureTableRestAccess.Entities;

using Tracker.Utils;

using DataUtils;

using Android.Provider;

namespace Lordaria
{
	[Activity (Label = "OptionsView")]			
	public class OptionsView : Activity
	{	
		private ConfigurationProxy cfg = null;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView(Resource.Layout.options);
		    Title = "Lordaria options";
			cfg = new ConfigurationProxy(this.ApplicationContext.FilesDir.ToString());
			// The file does not hold the credentials: the app keeps those of the activation
			cfg.common.credentials = cfg.common.isActivated ? AppDelegate.cfg.common.credentials : null;
			var cbActived = FindViewById<CheckBox>(Resource.Id.cbActived);
			var key = FindViewById<EditText>(Resource.Id.Key);
			var groupUnits = FindViewById<RadioGroup>(Resource.Id.group1);
            var groupTime = FindViewById<RadioGroup>(Resource.Id.group2);
            var mapgroup = FindViewById<RadioGroup>(Resource.Id.mapgroup); 

			key.Text = (cfg.common.credentials != null)?cfg.common.credentials.CredentialsKey:"";
			cbActived.Checked = cfg.common.isActivated;
			if(cfg.common.units == UnitsEnum.Metric){
				groupUnits.Check(Resource.Id.metric);
			} else {
				groupUnits.Check(Resource.Id.imperial);
			}
			if(cfg.common.isActivated && (cfg.common.credentials != null) && (cfg.common.credentials.TeamId > 0) && (cfg.common.credentials.TeamDescription != null)){
				var tv = FindViewById<TextView>(Resource.Id.teamName);
				tv.Text = "Team " + cfg.common.credentials.TeamDescription;
			}

            switch (cfg.common.presentedTime)
			{
                case DataUtils.TimeKind.Local:
                    groupTime.Check(Resource.Id.radio_local);
                    break;
                case DataUtils.TimeKind.EventLocal:
                    groupTime.Check(Resource.Id.time_0);
                    break;
                case DataUtils.TimeKind.UTC:
                    groupTime.Check(Resource.Id.time_1);
                    break;
                default:
                    groupTime.Check(Resource.Id.radio_local);
                    break;
			}

		    switch (cfg.common.mapType)
		    {
		        case GoogleMap.MapTypeNormal:
		            mapgroup.Check(Resource.Id.map_standard);
		            break;
		        case GoogleMap.MapTypeSatellite:
		            mapgroup.Check(Resource.Id.map_satellite);
		            break;
                case GoogleMap.MapTypeTerrain:
                    mapgroup.Check(Resource.Id.map_marine);
                    break;
                case GoogleMap.MapTypeHybrid:
                    mapgroup.Check(Resource.Id.map_hybrid);
                    break;
                default:
                    mapgroup.Check(Resource.Id.map_standard);
		            break;
		    }
					
			cbActived.CheckedChange += new EventHandler<CompoundButton.CheckedChangeEventArgs>(HandleActivate);
			groupUnits.CheckedChange += HandleUnitsChange;
            groupTime.CheckedChange += HandleTimeChanged;
		    mapgroup.CheckedChange += HandleMapChanged;
			ShowTracking();

#if DEBUG
			SetTestConfiguration();
#endif
        }

        void HandleMapChanged(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            switch (e.CheckedId)
            {
                case Resource.Id.map_standard:
                    cfg.common.mapType = GoogleMap.MapTypeNormal;
                    break;
                case Resource.Id.map_satellite:
                    cfg.common.mapType = GoogleMap.MapTypeSatellite;
                    break;
                case Resource.Id.map_marine:
                    cfg.common.mapType = GoogleMap.MapTypeTerrain;
                    break;
                case Resource.Id.map_hybrid:
                    cfg.common.mapType = GoogleMap.MapTypeHybrid;
                    break;
                default:
                    break;
            }
            cfg.SaveConfiguration();

            AppDelegate.analytics.trackMapType(AppDelegate.DE.currentEvent == null ? 0 : AppDelegate.DE.currentEvent.eventId, getMapMetricName(cfg.common.mapType), getMapMetricName(cfg.common.mapType));
        }

        public static string getMapMetricName(int mapType)
        {
            switch (mapType) {
                case GoogleMap.MapTypeNormal:
                return "Standard";
                case GoogleMap.MapTypeSatellite:
                return "Satellite";
                case GoogleMap.MapTypeTerrain:
                return "Terrain";
                case GoogleMap.MapTypeHybrid:
                return "Hybrid";
            default:
                return "Unknown";
            }
        }

	    private void HandleTimeChanged(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            switch (e.CheckedId)
            {
                case Resource.Id.radio_local:
                    cfg.common.presentedTime = DataUtils.TimeKind.Local;
                    break;
                case Resource.Id.time_0:
                    cfg.common.presentedTime = DataUtils.TimeKind.EventLocal;
                    break;
                case Resource.Id.time_1:
                    cfg.common.presentedTime = DataUtils.TimeKind.UTC;
                    break;
                default:
                    break;
            }
            cfg.SaveConfiguration();
        }

        private void HandleUnitsChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            switch (e.CheckedId)
            {
                case Resource.Id.metric:
                    cfg.common.units = UnitsEnum.Metric;
                    break;
                case Resource.Id.imperial:
                    cfg.common.units = UnitsEnum.Imperial;
                    break;
                default:
                    break;
            }
            cfg.SaveConfiguration();
        }

        private void SetTestConfiguration()
		{
			cfg.common.backEndIpAddress = "192.168.1.4";
			cfg.common.port = 8182;
			cfg.common.eventId = 7;
			cfg.common.teamId = 666;
			cfg.common.deviceId = "X";
			cfg.common.interval = 10000;
            cfg.common.endTrackingTime = DateTime.UtcNow.AddDays(20);
		}

		void HandleActivate (object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			if(e.IsChecked){
				EventList events = DataUtils.Loader.GetObjectFromFile<EventList>(Path.Combine(this.ApplicationContext.FilesDir.ToString(), "events.dat"), DataUtils.SerializationMode.Xml);

				CredentialsValidator v = new CredentialsValidator(new AlertDialog.Builder(this), this);
				Credentials userCredits = v.Validate(events, FindViewById<EditText>(Resource.Id.Key).Text.Trim());
				if(userCredits == null){
					FindViewById<CheckBox>(Resource.Id.cbActived).Checked = false;
		            AppDelegate.analytics.trackKeyActivationFAIL(AppDelegate.DE.currentEvent == null ? 0 : AppDelegate.DE.currentEvent.eventId);
					return;	
				}
				OnActivated(userCredits, v.GetEvent());
                AppDelegate.analytics.trackKeyActivationOK(AppDelegate.DE.currentEvent == null ? 0 : AppDelegate.DE.currentEvent.eventId);
            } else {
                cfg.common.isActivated = false;
                cfg.common.isTracked = false;
                cfg.SaveConfiguration();
                ShowTracking();

                FindViewById<TextView>(Resource.Id.teamName).Text = "Team ";
				Intent svc = new Intent(this, typeof(TrackingService));
				StopService(svc);
                Intent svc2 = new Intent(this, typeof(MessagingService));
                StopService(svc2);
            }
		}

        public void OnActivated(Credentials credits, Event E)
        {
            FindViewById<CheckBox>(Resource.Id.cbActived).CheckedChange -= new EventHandler<CompoundButton.CheckedChangeEventArgs>(HandleActivate);
            FindViewById<CheckBox>(Resource.Id.cbActived).Checked = true;
            FindViewById<CheckBox>(Resource.Id.cbActived).CheckedChange += new EventHandler<CompoundButton.CheckedChangeEventArgs>(HandleActivate);

			if((credits.TeamId > 0) && (credits.TeamDescription != null)){
				FindViewById<TextView>(Resource.Id.teamName).Text = "Team " + credits.TeamDescription;
			} else {
				FindViewById<TextView>(Resource.Id.teamName).Text = "Team ";
			}

			if(!credits.HasPrivilege(Privileges.TrackingEnabled) || (credits.TeamId <= 0)){

                cfg.common.isActivated = true;
                cfg.common.isTracked = false;
                cfg.common.eventId = (ushort)credits.EventId;
                cfg.common.teamId = (ushort)credits.TeamId;
                cfg.common.credentials = new Credentials(credits);
                cfg.common.backEndIpAddress = E.iTrackingBackEnd;
                cfg.common.port = E.iTrackingPort;
                cfg.common.interval = E.iTrackingInterval;
                cfg.common.endTrackingTime = E.endDate.AddDays(1);
                cfg.SaveConfiguration();
                ShowTracking();

                FindViewById<TextView>(Resource.Id.Key).Text = (cfg.common.credentials != null) ? cfg.common.credentials.CredentialsKey : "";

				if(credits.HasPrivilege(Privileges.Messaging) && (credits.TeamId > 0)){
					Intent svc = new Intent(this, typeof(MessagingService));
					StartService(svc);
				}
			} else {
                var builder = new AlertDialog.Builder(this);
                builder.SetTitle("Validation successful")
                    .SetMessage("Important: when your key is activated you will be tracked and your GPS coordinates will be sent to organizer.")
                    .SetCancelable(false)
                    .SetPositiveButton("OK", (senderObject, e) =>
                    {
                        cfg.common.isActivated = true;
                        cfg.common.isTracked = true;
                        cfg.common.eventId = (ushort)credits.EventId;
                        cfg.common.teamId = (ushort)credits.TeamId;
                        cfg.common.credentials = new Credentials(credits);
                        cfg.common.deviceId = credits.DeviceId;
                        cfg.common.backEndIpAddress = E.iTrackingBackEnd;
                        cfg.common.port = E.iTrackingPort;
                        cfg.common.interval = E.iTrackingInterval;
                        cfg.common.endTrackingTime = E.endDate.AddDays(1);
                        cfg.SaveConfiguration();
                        ShowTracking();

                        FindViewById<TextView>(Resource.Id.Key).Text = (cfg.common.credentials != null) ? cfg.common.credentials.CredentialsKey : "";

                        Intent svc = new Intent(this, typeof(TrackingService));
                        StartService(svc);

                        if (credits.HasPrivilege(Privileges.Messaging) && (credits.TeamId > 0))
                        {
                            Intent svc2 = new Intent(this, typeof(MessagingService));
                            StartService(svc2);
                        }
                        ShowGPSSettingsWhenDisable();
                    })
                    .SetNegativeButton("Cancel", (senderObject, e) =>
                    {
                        FindViewById<CheckBox>(Resource.Id.cbActived).Checked = false;
                    });
                builder.Show();
			}
		}

		protected override void OnResume(){
			base.OnResume();
            AppDelegate.analytics.trackScreen("Options");
        }

		protected override void OnPause(){
			base.OnPause();
			// The app takes the configuration as saved here, with the credentials of an activation
			// (the file does not hold them), and applies it
			AppDelegate.cfg = cfg;
			AppDelegate.ReloadConfiguration();
		}

		// The tracking switch shows the configuration; set from here, it starts or stops nothing
		void ShowTracking(){
			var trackingSwitch = FindViewById<CheckBox>(Resource.Id.trackingSwitch);
			trackingSwitch.CheckedChange -= HandleTracking;
			trackingSwitch.Checked = cfg.common.isTracked;
			// Tracking can be switched only under a key with the tracking privilege
			trackingSwitch.Enabled = cfg.common.isActivated && cfg.common.credentials != null && cfg.common.credentials.HasPrivilege(Privileges.TrackingEnabled);
			trackingSwitch.CheckedChange += HandleTracking;
		}

		void HandleTracking (object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			if(e.IsChecked){
				cfg.common.isTracked = true;
				cfg.SaveConfiguration();
				Intent svc = new Intent(this, typeof(TrackingService));
				StartService(svc);
				ShowGPSSettingsWhenDisable();
			} else {
				cfg.common.isTracked = false;
				cfg.SaveConfiguration();
				Intent svc = new Intent(this, typeof(TrackingService));
				StopService(svc);
			}
		}

		private void ShowGPSSettingsWhenDisable(){
			LocationManager locationManager;
			try{
				locationManager = GetSystemService(Context.LocationService) as LocationManager;
			}
			catch(Exception){
				return;
			}
			if((locationManager != null) && !locationManager.IsProviderEnabled( LocationManager.GpsProvider )){
			    var builder = new AlertDialog.Builder(this);
                builder.SetTitle("Tracking status")
                    .SetMessage("Tracking service is currently active, but GPS functionality is disabled. Do you want change GPS settings?")
                    .SetPositiveButton("YES", (senderObject, e) =>
			        {
							Intent settingsIntent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
							StartActivity(settingsIntent);
			        })
			        .SetNegativeButton("NO", (senderObject, e) =>
			        {
			        });
			    builder.Show();
			}
		}
    }
}
