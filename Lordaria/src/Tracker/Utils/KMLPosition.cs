namespace Tracker.Utils
{
    /// <summary>
    /// A position in degrees (latitude, longitude) and metres (altitude).
    /// </summary>
    public class KMLPosition
    {
        public double latitude;
        public double longtitude;
        public double altitude;

        public KMLPosition(double latitude, double longtitude, double altitude)
        {
            this.latitude = latitude;
            this.longtitude = longtitude;
            this.altitude = altitude;
        }
    }
}
