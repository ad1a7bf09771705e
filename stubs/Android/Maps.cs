// Stand-in for Google Play services' maps binding (Android.Gms.Maps, Android.Gms.Maps.Model): a
// MapView whose GoogleMap keeps what the app puts on it (map type, camera, polylines, markers).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Maps
{
	public interface IOnMapReadyCallback
	{
		void OnMapReady(GoogleMap googleMap);
	}

	public class MapView : Android.Widget.FrameLayout
	{
		internal readonly GoogleMap map = new GoogleMap();

		/// <summary>
		/// These lifecycle calls do nothing here, unlike Android, where a MapView must be handed
		/// them by its activity to draw, pause and free the map.
		/// </summary>
		public void OnCreate(Bundle savedInstanceState) { }
		public void OnResume() { }
		public void OnPause() { }
		public void OnDestroy() { }

		public void GetMapAsync(IOnMapReadyCallback callback) { Device.Post(() => callback.OnMapReady(map)); }
	}

	public class GoogleMap : Java.Lang.Object
	{
		public const int MapTypeNormal = 1;
		public const int MapTypeSatellite = 2;
		public const int MapTypeTerrain = 3;
		public const int MapTypeHybrid = 4;

		internal readonly List<Polyline> polylines = new List<Polyline>();
		internal readonly List<Marker> markers = new List<Marker>();

		public int MapType { get; set; } = MapTypeNormal;
		internal CameraPosition camera = new CameraPosition(new LatLng(0, 0), 2);

		public Polyline AddPolyline(PolylineOptions options)
		{
			var p = new Polyline { points = options.points.ToList() };
			polylines.Add(p);
			return p;
		}

		public Marker AddMarker(MarkerOptions options)
		{
			var m = new Marker { position = options.position, title = options.title, icon = options.icon };
			markers.Add(m);
			return m;
		}

		public void Clear()
		{
			polylines.Clear();
			markers.Clear();
		}

		public void MoveCamera(CameraUpdate update) { camera = update.apply(camera); }
	}

	public class CameraUpdate : Java.Lang.Object
	{
		internal Func<CameraPosition, CameraPosition> apply;
	}

	public static class CameraUpdateFactory
	{
		public static CameraUpdate NewLatLng(LatLng latLng) { return new CameraUpdate { apply = c => new CameraPosition(latLng, c.Zoom) }; }
		public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) { return new CameraUpdate { apply = c => new CameraPosition(latLng, zoom) }; }
	}
}

namespace Android.Gms.Maps.Model
{
	public class LatLng : Java.Lang.Object
	{
		public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
		public double Latitude { get; }
		public double Longitude { get; }
	}

	public class CameraPosition : Java.Lang.Object
	{
		internal CameraPosition(LatLng target, float zoom) { Target = target; Zoom = zoom; }
		public LatLng Target { get; }
		public float Zoom { get; }
	}

	public class BitmapDescriptor : Java.Lang.Object
	{
		internal Bitmap bitmap;
	}

	public static class BitmapDescriptorFactory
	{
		public static BitmapDescriptor FromBitmap(Bitmap image) { return new BitmapDescriptor { bitmap = image }; }
	}

	public class PolylineOptions : Java.Lang.Object
	{
		internal readonly List<LatLng> points = new List<LatLng>();

		public PolylineOptions Add(params LatLng[] points) { this.points.AddRange(points); return this; }
	}

	public class Polyline : Java.Lang.Object
	{
		internal List<LatLng> points;
	}

	public class MarkerOptions : Java.Lang.Object
	{
		internal LatLng position;
		internal string title;
		internal BitmapDescriptor icon;

		public MarkerOptions SetPosition(LatLng latlng) { position = latlng; return this; }
		public MarkerOptions SetTitle(string title) { this.title = title; return this; }
		public MarkerOptions SetIcon(BitmapDescriptor icon) { this.icon = icon; return this; }
	}

	public class Marker : Java.Lang.Object
	{
		internal LatLng position;
		internal string title;
		internal BitmapDescriptor icon;
	}
}
