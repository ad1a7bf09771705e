// Stand-in for Mono.Android's Android.Content (Context, Intent), Android.Content.Res (Resources),
// Android.OS (Bundle, IBinder, Binder), Android.Net (Uri), Android.Provider (Settings) and
// Android.Resource (the framework's list layouts and ids).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Runtime;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string LocationService = "location";
		public const string NotificationService = "notification";

		public Context ApplicationContext { get { return Application.Context; } }
		public Java.IO.File FilesDir { get { return Device.Dir("files"); } }
		public Java.IO.File CacheDir { get { return Device.Dir("cache"); } }
		public Android.Content.Res.Resources Resources { get { return Android.Content.Res.Resources.Instance; } }
		public string GetString(int resId) { return AppRes.String(resId); }

		public void StartActivity(Type type) { StartActivity(new Intent(this, type)); }

		/// <summary>An intent naming an activity of the app launches it; any other goes to the apps outside, here recorded.</summary>
		public void StartActivity(Intent intent)
		{
			// An intent no activity of the app names never throws ActivityNotFoundException here,
			// as it can on Android when no app handles it; it is only recorded in Device.Sent and
			// logged.
			if (intent.component == null)
			{
				lock (Device.Sent) Device.Sent.Add(intent);
				Console.WriteLine("START " + intent);
				return;
			}
			Device.Post(() => Activity.Launch(intent));
		}

		public void StartService(Intent service) { Device.Post(() => Service.Start(service)); }

		public void StopService(Intent name) { Device.Post(() => Service.Stop(name.component)); }

		public Java.Lang.Object GetSystemService(string name)
		{
			switch (name)
			{
				case LocationService: return Android.Locations.LocationManager.Instance;
				case NotificationService: return NotificationManager.Instance;
			}
			// Only the location and notification services exist here, so any other name gives
			// null, where Android returns the matching system service.
			return null;
		}
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionCall = "android.intent.action.CALL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";

		internal System.Type component;
		internal string action, type;
		internal Android.Net.Uri data;
		internal readonly Dictionary<string, string> extras = new Dictionary<string, string>();

		public Intent(string action) { this.action = action; }
		public Intent(string action, Android.Net.Uri uri) { this.action = action; data = uri; }
		public Intent(Context packageContext, System.Type type) { component = type; }

		public Intent SetType(string type) { this.type = type; return this; }

		/// <summary>As on Android, setting the data clears the type.</summary>
		public Intent SetData(Android.Net.Uri data) { this.data = data; type = null; return this; }

		public Intent PutExtra(string name, string value) { extras[name] = value; return this; }

		/// <summary>The screen's form: action, data, type and extras.</summary>
		public override string ToString()
		{
			string s = action + (data != null ? " " + data : "") + (type != null ? " type=" + type : "");
			foreach (var e in extras) s += " " + e.Key + "=\"" + e.Value + "\"";
			return component != null ? component.Name : s;
		}
	}

	public class DialogClickEventArgs : EventArgs { }
}

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources();

		public class NotFoundException : Exception
		{
			public NotFoundException(string message) : base(message) { }
		}
	}
}

namespace Android.OS
{
	public class Bundle : Java.Lang.Object { }

	public interface IBinder { }

	public class Binder : Java.Lang.Object, IBinder { }
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		string uri;

		public static Uri Parse(string uriString) { return new Uri { uri = uriString }; }
		public override string ToString() { return uri; }
	}
}

namespace Android.Provider
{
	public static class Settings
	{
		public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
	}
}

namespace Android
{
	/// <summary>The framework's resources the app names; the layouts are inflated from the XML in Layouts.</summary>
	public class Resource
	{
		public class Id
		{
			public const int Text1 = 16908308;
			public const int Text2 = 16908309;
		}

		public class Layout
		{
			public const int SimpleListItem1 = 17367043;
			public const int SimpleListItemChecked = 17367045;
			public const int TwoLineListItem = 17367046;
		}

		const string ns = " xmlns:android=\"http://schemas.android.com/apk/res/android\"";

		internal static readonly Dictionary<int, string> Layouts = new Dictionary<int, string>
		{
			{ Layout.SimpleListItem1, "<TextView" + ns + " android:id=\"@android:id/text1\"/>" },
			{ Layout.SimpleListItemChecked, "<CheckedTextView" + ns + " android:id=\"@android:id/text1\"/>" },
			{ Layout.TwoLineListItem, "<TwoLineListItem" + ns + "><TextView android:id=\"@android:id/text1\"/><TextView android:id=\"@android:id/text2\"/></TwoLineListItem>" },
		};
	}
}
