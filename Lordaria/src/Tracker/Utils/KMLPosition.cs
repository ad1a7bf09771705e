namespace Tracker.Utils
{
    /// <summary>
    /// A position in degrees (latitude, longitude) and metres (altitude).
    /// </summary>
    public class KMLPosition
    {
        public double latitude;
        public double longitude;
        public double altitude;

        public KMLPosition(double latitude, double longitude, double altitude)
        {
            this.latitude = latitude;
            this.longitude = longitude;
            this.altitude = altitude;
        }
    }
}
