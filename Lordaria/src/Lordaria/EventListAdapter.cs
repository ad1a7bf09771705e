/*
 * Binds the shared event list in AppDelegate.DE.events to ListView rows. Each row shows the
 * event's name, a description with country fallbacks, the start date, up to four link icons and a
 * logo fetched over HTTP. GetView fills new or recycled rows and stores each link's URL in its
 * icon's Tag. The two click handlers read that Tag to launch an intent and report the link type to
 * analytics. Downloaded logos are cached in AppDelegate.eventsResources, keyed by URL, and the
 * logo view's Tag keeps a finished download from landing in a row that now shows another event.
 */
using System;

using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Content;
using Android.Net;

using System.Net;
using DataUtils;

using Java.Lang;
using DataUtils.ViewModels;

namespace Lordaria
{
	/// <summary>
	/// Holds no copy of the events and reads them from AppDelegate.DE on every call, so after the
	/// list changes, NotifyDataSetChanged on this adapter is enough to redraw it.
	/// </summary>
	public class EventListAdapter : BaseAdapter<DataUtils.Event>
	{
        Android.App.Activity context;
        /// <summary>
        /// Row backgrounds alternate: even positions get bg1 and odd ones get bg2, so rows 0, 2 and
        /// 4 share one color.
        /// </summary>
        Color bg1 = new Color(65, 103, 167);
        Color bg2 = new Color(71, 113, 184);
        public EventListAdapter (Android.App.Activity _context)
		{
            context = _context;
        }

        public override int Count
        {
			get {
				return AppDelegate.DE.events.Value.events.Count;
			}
        }

        /// <summary>
        /// Ids are list positions, not event ids.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        /// <summary>
        /// Wraps the index modulo the event count: with 5 events, position 7 returns events[2].
        /// </summary>
        public override Event this[int position]
        {
			get {
				return AppDelegate.DE.events.Value.events[position % AppDelegate.DE.events.Value.events.Count];
			}
		}


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
			View view = convertView;

			try
			{
				// GetView indexes the list directly, without the wrap used by the indexer. Any
				// exception while binding is logged, and the row is returned as it stands.
				DataUtils.Event ev = AppDelegate.DE.events.Value.events[position];

				// Handlers are attached only when a row is inflated and a recycled row keeps them.
				// Each bind rewrites the icon Tags, so the handlers act on the event last bound to
				// the row.
				if (view == null)
				{
					view = context.LayoutInflater.Inflate(Lordaria.Resource.Layout.EventListItem, null);
					view.FindViewById<ImageView>(Lordaria.Resource.Id.imgWWW).Click += HandleLinkClick;
					view.FindViewById<ImageView>(Lordaria.Resource.Id.imgEmail).Click += HandleEmailClick;
					view.FindViewById<ImageView>(Lordaria.Resource.Id.imgFacebook).Click += HandleLinkClick;
					view.FindViewById<ImageView>(Lordaria.Resource.Id.imgTwitter).Click += HandleLinkClick;
				}

				view.FindViewById<RelativeLayout>(Lordaria.Resource.Id.eventLayout).SetBackgroundColor(position%2==0?bg1:bg2);

				view.FindViewById<TextView>(Lordaria.Resource.Id.tvName).Text = ev.name;
				string description = ev.description;
				// Fallback chain: the event's description, else the country's name from
				// DataHelper, else the raw country value if it is longer than two characters. A
				// two-letter value with no known name leaves the text empty.
				if (string.IsNullOrEmpty(description))
                {
					description = DataUtils.DataHelper.GetCountryName(ev.country);
					if (string.IsNullOrEmpty(description) && !string.IsNullOrEmpty(ev.country) && (ev.country.Length > 2))
                    {
                        description = ev.country;
                    }
                }
				view.FindViewById<TextView>(Lordaria.Resource.Id.tvDescription).Text = description;
				view.FindViewById<TextView>(Lordaria.Resource.Id.tvDate).Text = DataFormatter.getStartDate(ev.startDate);
				// A null or empty link hides its icon.
				view.FindViewById<ImageView>(Lordaria.Resource.Id.imgWWW).Visibility = string.IsNullOrEmpty(ev.linkWWW)? ViewStates.Gone : ViewStates.Visible;
				view.FindViewById<ImageView>(Lordaria.Resource.Id.imgEmail).Visibility = string.IsNullOrEmpty(ev.linkEMail)? ViewStates.Gone : ViewStates.Visible;
				view.FindViewById<ImageView>(Lordaria.Resource.Id.imgFacebook).Visibility = string.IsNullOrEmpty(ev.linkFacebook)? ViewStates.Gone : ViewStates.Visible;
				view.FindViewById<ImageView>(Lordaria.Resource.Id.imgTwitter).Visibility = string.IsNullOrEmpty(ev.linkTwitter)? ViewStates.Gone : ViewStates.Visible;
				view.FindViewById<ImageView>(Lordaria.Resource.Id.imgWWW).Tag = (Java.Lang.Object)ev.linkWWW;
				view.FindViewById<ImageView>(Lordaria.Resource.Id.imgEmail).Tag = (Java.Lang.Object)ev.linkEMail;
				view.FindViewById<ImageView>(Lordaria.Resource.Id.imgFacebook).Tag = (Java.Lang.Object)ev.linkFacebook;
				// A null Twitter link is stored back on the event as an empty string, so its
				// tag holds a string.
				ev.linkTwitter = ev.linkTwitter == null ? "" : ev.linkTwitter;
				view.FindViewById<ImageView>(Lordaria.Resource.Id.imgTwitter).Tag = (Java.Lang.Object)ev.linkTwitter;

				ImageView eventLogo = view.FindViewById<ImageView>(Lordaria.Resource.Id.imgLogo);
				string logoFileName = string.Format("{0}/{1}/Resources/logo.png", AppDelegate.RootUrl, ev.folderName);
				// The row's logo view is tagged with the logo it shows now, for the download below
				eventLogo.Tag = (Java.Lang.Object)logoFileName;
				System.Console.WriteLine("downloading {0}", logoFileName);
				// On a cache hit the bitmap is set at once. On a miss the image is cleared first,
				// so a recycled row does not keep the previous event's logo while the download
				// runs.
				if (AppDelegate.eventsResources.ContainsKey(logoFileName))
				{
					eventLogo.SetImageBitmap(AppDelegate.eventsResources[logoFileName]);
				}
				else
				{
					eventLogo.SetImageBitmap(null);
					WebClient webClient = new WebClient();
				    webClient.DownloadDataCompleted += (object sender, DownloadDataCompletedEventArgs a) =>
				    {
						// Each miss creates its own WebClient, which is disposed when its download
						// completes.
						webClient.Dispose();
						Bitmap logo = null;
				        try
				        {
				            // If the download failed, reading a.Result throws. The catch logs it,
				            // logo stays null and the row stays blank.
				            logo = BitmapFactory.DecodeByteArray(a.Result, 0, a.Result.Length, AppDelegate.bmpOptions);
				        }
				        catch (System.Exception e)
				        {
				            System.Console.WriteLine(e.Message + "\n" + e.StackTrace);
				        }
				        if (logo != null)
                        {
                            // Two rows may fetch the same URL before either finishes, and this
                            // check stops the second completion from adding a duplicate key.
                            if (!AppDelegate.eventsResources.ContainsKey(logoFileName))
                            {
                                AppDelegate.eventsResources.Add(logoFileName, logo);
                            }
                            // The completion callback may run off the UI thread, and the captured
                            // ImageView may by then be reused for a different event: it then keeps
                            // that event's logo.
                            context.RunOnUiThread(() =>
                            {
                                if (eventLogo.Tag.ToString() == logoFileName)
                                    eventLogo.SetImageBitmap(logo);
                            });
                        }
				    };

					System.Console.WriteLine("LOADING LOGO FOR " + ev.name);
					webClient.DownloadDataAsync(new System.Uri(logoFileName));
				}
				

			}
			catch (System.Exception e)
			{
				System.Console.WriteLine(e.Message + "\n" + e.StackTrace);
			}
            return view;
        }

        /// <summary>
        /// Builds a SENDTO intent from the email icon's Tag, logs an "email" link activation and
        /// starts the intent. Any exception, such as no app handling the intent, is swallowed.
        /// </summary>
        void HandleEmailClick (object sender, EventArgs e)
        {
            try {
                string url = ((ImageView)sender).Tag.ToString ();

                Intent intent = new Intent(Android.Content.Intent.ActionSendto);
                intent.SetType("message/rfc822");
                intent.PutExtra(Android.Content.Intent.ExtraSubject, "");
                intent.PutExtra(Android.Content.Intent.ExtraText, "");

                var emailAddress = Android.Net.Uri.Parse(url);
                intent.SetData(emailAddress); 
                AppDelegate.analytics.trackLinkActivation(0, "email");
                context.StartActivity(intent);
            } catch (System.Exception) {
            }
        }
		/// <summary>
		/// Shared by the web, Facebook and Twitter icons, with the analytics type taken from the
		/// URL text rather than from the icon tapped. The URL is upper-cased: if it contains HTTP
		/// it is classed as facebook, twitter or www by the domain it contains, and otherwise it
		/// counts as "email". For example, a URL containing both HTTP and TWITTER.COM reports
		/// "twitter".
		/// </summary>
		void HandleLinkClick (object sender, EventArgs e)
		{
            string url;
			try {
                url = ((ImageView)sender).Tag.ToString ();
				Android.Net.Uri uri = Android.Net.Uri.Parse (url);
				Intent intent = new Intent (Intent.ActionView, uri);
                string typeString = "email";
                string upperUrl = url.ToUpper();
                if (upperUrl.Contains("HTTP")) {
                    if (upperUrl.Contains("FACEBOOK.COM")) {
                        typeString = "facebook";
                    } else if (upperUrl.Contains("TWITTER.COM")) {
                        typeString = "twitter";
                    } else {
                        typeString = "www";
                    }
                }
                AppDelegate.analytics.trackLinkActivation(0, typeString);
				context.StartActivity (intent);
			} catch (System.Exception) {
			}
		}
    }
}
