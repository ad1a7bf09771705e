using System.Xml.Serialization;

namespace DataUtils
{
    /// <summary>
    /// One point: longitude and latitude in degrees, altitude in meters.
    /// </summary>
    [XmlRoot(IsNullable = false)]
    public class GPSposition
    {
        public double lon;
        public double lat;
        public double alt;

        public GPSposition()
        {
        }

        public GPSposition(double _lon, double _lat, double _alt)
        {
            lon = _lon;
            lat = _lat;
            alt = _alt;
        }
    }
}
