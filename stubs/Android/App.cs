// Stand-in for Mono.Android's Android.App: activities with their back stack and lifecycle, the
// application context, services, alert dialogs, notifications and the manifest attributes.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public string Theme { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { Actions = actions; }
		public string[] Actions { get; }
	}

	public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

	public class Application : Context
	{
		public static Context Context { get; } = new Application();
	}

	public class Activity : Context
	{
		internal bool resumed, finishing;
		internal Result resultCode = Result.Canceled;
		internal View content;
		internal Menu menu;
		string title;

		public LayoutInflater LayoutInflater { get { return new LayoutInflater(this); } }

		/// <summary>The title set, else the Label of the [Activity] attribute.</summary>
		public string Title
		{
			get { return title ?? GetType().GetCustomAttribute<ActivityAttribute>()?.Label; }
			set { title = value; }
		}

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnDestroy() { }
		public virtual bool OnCreateOptionsMenu(IMenu menu) { return true; }
		public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }
		public virtual void OnBackPressed() { Finish(); }

		public void SetContentView(int layoutResID) { content = LayoutInflater.Inflate(layoutResID, null); }
		public View FindViewById(int id) { return content?.FindViewById(id); }
		public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

		public void RunOnUiThread(Action action)
		{
			if (Device.IsUiThread) action(); else Device.Post(action);
		}

		public void SetResult(Result resultCode) { this.resultCode = resultCode; }

		/// <summary>Closes the activity once the UI thread gets to it, as on Android.</summary>
		public virtual void Finish()
		{
			if (finishing) return;
			finishing = true;
			Device.Post(() => Close(this));
		}

		internal static void Launch(Intent intent)
		{
			var a = (Activity)Activator.CreateInstance(intent.component);
			var prev = Device.Top;
			// Unlike Android, the covered activity only gets OnPause here, since neither OnStart
			// nor OnStop exists in this stub.
			if (prev != null && prev.resumed) { prev.resumed = false; prev.OnPause(); }
			Device.Activities.Add(a);
			a.OnCreate(null);
			if (!a.finishing) Resume(a);
			if (prev != null && prev.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) prev.Finish();
		}

		static void Resume(Activity a)
		{
			a.resumed = true;
			a.OnResume();
			if (a.menu == null) a.OnCreateOptionsMenu(a.menu = new Menu());
		}

		internal static void Close(Activity a)
		{
			if (!Device.Activities.Contains(a)) return;
			bool top = a == Device.Top;
			if (a.resumed) { a.resumed = false; a.OnPause(); }
			Device.Activities.Remove(a);
			lock (Device.Dialogs) Device.Dialogs.RemoveAll(d => d.owner == a);
			var next = Device.Top;
			if (top && next != null && !next.finishing) Resume(next);
			a.OnDestroy();
		}
	}

	public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }

	[Flags]
	public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

	public abstract class Service : Context
	{
		static int lastStartId;

		public virtual void OnCreate() { }
		public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) { return StartCommandResult.Sticky; }
		public virtual void OnDestroy() { }
		public abstract IBinder OnBind(Intent intent);

		public void StopSelf() { Device.Post(() => Stop(GetType(), this)); }

		internal static void Start(Intent intent)
		{
			Service s;
			lock (Device.Services) Device.Services.TryGetValue(intent.component, out s);
			if (s == null)
			{
				s = (Service)Activator.CreateInstance(intent.component);
				lock (Device.Services) Device.Services[intent.component] = s;
				s.OnCreate();
			}
			// The start id counts across all services together, not per service as on Android, and
			// the flags are always 0.
			s.OnStartCommand(intent, 0, ++lastStartId);
		}

		internal static void Stop(Type type, Service only = null)
		{
			Service s;
			lock (Device.Services)
			{
				if (!Device.Services.TryGetValue(type, out s) || (only != null && s != only)) return;
				Device.Services.Remove(type);
			}
			s.OnDestroy();
		}
	}

	public class AlertDialog : Java.Lang.Object
	{
		internal Context owner;
		internal string title, message, positive, negative;
		internal EventHandler<DialogClickEventArgs> onPositive, onNegative;
		internal bool cancelable;

		internal void Dismiss() { lock (Device.Dialogs) Device.Dialogs.Remove(this); }

		/// <summary>A tap on a button: its handler runs and the dialog goes.</summary>
		internal void Press(bool isPositive)
		{
			// The dialog leaves Device.Dialogs before its button handler runs, whereas on Android
			// the handler runs first and the dismissal follows.
			Dismiss();
			(isPositive ? onPositive : onNegative)?.Invoke(this, new DialogClickEventArgs());
		}

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog d;

			public Builder(Context context) { d = new AlertDialog { owner = context, cancelable = true }; }

			public Builder SetTitle(string title) { d.title = title; return this; }
			public Builder SetMessage(string message) { d.message = message; return this; }
			public Builder SetCancelable(bool cancelable) { d.cancelable = cancelable; return this; }
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { d.positive = text; d.onPositive = handler; return this; }
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { d.negative = text; d.onNegative = handler; return this; }

			public AlertDialog Show()
			{
				var dialog = (AlertDialog)d.MemberwiseClone();
				lock (Device.Dialogs) Device.Dialogs.Add(dialog);
				return dialog;
			}
		}
	}

	[Flags]
	public enum NotificationFlags { OngoingEvent = 2 }

	public class Notification : Java.Lang.Object
	{
		internal int icon;
		internal string title, text;
		internal PendingIntent contentIntent;

		/// <summary>
		/// The ticker text becomes the title here, while on Android the ticker text is kept apart
		/// from the content title.
		/// </summary>
		public Notification(int icon, string tickerText) { this.icon = icon; title = tickerText; }

		public NotificationFlags Flags { get; set; }

		public void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
		{
			title = contentTitle;
			text = contentText;
			this.contentIntent = contentIntent;
		}

		public class Builder : Java.Lang.Object
		{
			readonly Notification n = new Notification(0, null);

			public Builder(Context context) { }

			public Builder SetSmallIcon(int icon) { n.icon = icon; return this; }
			public Builder SetContentTitle(string title) { n.title = title; return this; }
			public Builder SetContentText(string text) { n.text = text; return this; }
			public Notification Build() { return (Notification)n.MemberwiseClone(); }
		}
	}

	[Flags]
	public enum PendingIntentFlags { UpdateCurrent = 134217728 }

	public class PendingIntent : Java.Lang.Object
	{
		internal Intent intent;

		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			// The context, requestCode and flags are ignored, so each call gives a new
			// PendingIntent; Android instead hands back a matching one already made, and with
			// UpdateCurrent it refreshes that one's extras.
			return new PendingIntent { intent = intent };
		}
	}

	/// <summary>The notifications shown, by id.</summary>
	public class NotificationManager : Java.Lang.Object
	{
		internal static readonly NotificationManager Instance = new NotificationManager();
		internal readonly SortedDictionary<int, Notification> shown = new SortedDictionary<int, Notification>();

		public void Notify(int id, Notification notification) { lock (shown) shown[id] = notification; }
		public void Cancel(int id) { lock (shown) shown.Remove(id); }
	}
}
