// Stand-in for Mono.Android's Android.Graphics (Color, Bitmap, BitmapFactory) and Android.Locations
// (LocationManager handing GPS fixes to its listeners, Location with DistanceTo). There is no art
// here: every drawable or image decodes to a blank bitmap that keeps the name it came from.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int rgb;

		public Color(int r, int g, int b) { rgb = r << 16 | g << 8 | b; }
		public static Color White { get { return new Color(255, 255, 255); } }
		public static Color Red { get { return new Color(255, 0, 0); } }
	}

	public class Bitmap : Java.Lang.Object
	{
		internal readonly string name;

		internal Bitmap(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public class BitmapFactory : Java.Lang.Object
	{
		public class Options : Java.Lang.Object
		{
			public bool InScaled { get; set; }
		}

		public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) { return new Bitmap(AppRes.Name("Drawable", id) ?? "#" + id); }

		/// <summary>No data decodes to null, as on Android; any other to a blank bitmap.</summary>
		public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts) { return length > 0 ? new Bitmap("image") : null; }
	}
}

namespace Android.Locations
{
	public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

	public interface ILocationListener
	{
		void OnLocationChanged(Location location);
		void OnProviderDisabled(string provider);
		void OnProviderEnabled(string provider);
		void OnStatusChanged(string provider, Availability status, Bundle extras);
	}

	public class Location : Java.Lang.Object
	{
		public Location(string provider) { }

		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public double Altitude { get; set; }
		public float Speed { get; set; }
		public float Accuracy { get; set; }

		/// <summary>Metres along the great circle (haversine, mean earth radius).</summary>
		public float DistanceTo(Location dest)
		{
			double r = Math.PI / 180, dLat = (dest.Latitude - Latitude) * r, dLon = (dest.Longitude - Longitude) * r;
			double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(Latitude * r) * Math.Cos(dest.Latitude * r) * Math.Pow(Math.Sin(dLon / 2), 2);
			return (float)(2 * 6371008.8 * Math.Asin(Math.Sqrt(a)));
		}
	}

	/// <summary>The GPS provider (on); each fix goes to every listener registered, on the UI thread.</summary>
	public class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";
		internal static readonly LocationManager Instance = new LocationManager();
		readonly List<ILocationListener> listeners = new List<ILocationListener>();

		public bool IsProviderEnabled(string provider) { return provider == GpsProvider; }

		public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
		{
			if (!IsProviderEnabled(provider)) throw new ArgumentException("provider doesn't exist: " + provider);
			lock (listeners) if (!listeners.Contains(listener)) listeners.Add(listener);
		}

		public void RemoveUpdates(ILocationListener listener) { lock (listeners) listeners.Remove(listener); }

		internal void Fix(Location location)
		{
			lock (listeners)
				foreach (var l in listeners) Device.Post(() => l.OnLocationChanged(location));
		}
	}
}
