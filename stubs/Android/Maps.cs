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

		public void OnCreate(Bundle savedInstanceState) { }
		public void OnResume() { }
		public void OnPause() { }
		public void OnDestroy() { }

		public void GetMapAsync(IOnMapReadyCallback callback) { Device.Post(() => callback.OnMapReady(map)); }
	}

	public class GoogleMap : Java.Lang.Object
	{
		public const int MapTypeNone = 0;
		public const int MapTypeNormal = 1;
		public const int MapTypeSatellite = 2;
		public const int MapTypeTerrain = 3;
		public const int MapTypeHybrid = 4;

		internal readonly List<Polyline> polylines = new List<Polyline>();
		internal readonly List<Marker> markers = new List<Marker>();

		public int MapType { get; set; } = MapTypeNormal;
		public CameraPosition CameraPosition { get; internal set; } = new CameraPosition(new LatLng(0, 0), 2, 0, 0);

		public Polyline AddPolyline(PolylineOptions options)
		{
			var p = new Polyline { map = this, Points = options.points.ToList() };
			polylines.Add(p);
			return p;
		}

		public Marker AddMarker(MarkerOptions options)
		{
			var m = new Marker { map = this, Position = options.position, Title = options.title, icon = options.icon };
			markers.Add(m);
			return m;
		}

		public void Clear()
		{
			polylines.Clear();
			markers.Clear();
		}

		public void MoveCamera(CameraUpdate update) { CameraPosition = update.apply(CameraPosition); }
		public void AnimateCamera(CameraUpdate update) { MoveCamera(update); }
	}

	public class CameraUpdate : Java.Lang.Object
	{
		internal Func<CameraPosition, CameraPosition> apply;
	}

	public static class CameraUpdateFactory
	{
		public static CameraUpdate NewLatLng(LatLng latLng) { return new CameraUpdate { apply = c => new CameraPosition(latLng, c.Zoom, c.Tilt, c.Bearing) }; }
		public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) { return new CameraUpdate { apply = c => new CameraPosition(latLng, zoom, c.Tilt, c.Bearing) }; }
		public static CameraUpdate ZoomTo(float zoom) { return new CameraUpdate { apply = c => new CameraPosition(c.Target, zoom, c.Tilt, c.Bearing) }; }
	}
}

namespace Android.Gms.Maps.Model
{
	public class LatLng : Java.Lang.Object
	{
		public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
		public double Latitude { get; }
		public double Longitude { get; }
		public override string ToString() { return FormattableString.Invariant($"{Latitude:0.000000},{Longitude:0.000000}"); }
	}

	public class CameraPosition : Java.Lang.Object
	{
		public CameraPosition(LatLng target, float zoom, float tilt, float bearing) { Target = target; Zoom = zoom; Tilt = tilt; Bearing = bearing; }
		public LatLng Target { get; }
		public float Zoom { get; }
		public float Tilt { get; }
		public float Bearing { get; }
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
		internal int color;
		internal float width;

		public PolylineOptions Add(params LatLng[] points) { this.points.AddRange(points); return this; }
		public PolylineOptions InvokeColor(int color) { this.color = color; return this; }
		public PolylineOptions InvokeWidth(float width) { this.width = width; return this; }
		public IList<LatLng> Points { get { return points; } }
	}

	public class Polyline : Java.Lang.Object
	{
		internal GoogleMap map;
		public IList<LatLng> Points { get; set; }
		public void Remove() { map.polylines.Remove(this); }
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
		internal GoogleMap map;
		internal BitmapDescriptor icon;
		public LatLng Position { get; set; }
		public string Title { get; set; }
		public void SetIcon(BitmapDescriptor icon) { this.icon = icon; }
		public void Remove() { map.markers.Remove(this); }
	}
}
