/*
 * Holds display units for distance, altitude and speed, each as a multiplier applied to metric
 * values plus a unit label, together with the time kind to present and a local time offset. METRIC
 * and IMPERIAL are ready-made presets, and SetUnits rewrites an existing instance to the same
 * values.
 */
using System.Xml.Serialization;

namespace DataUtils
{
    [XmlRoot(IsNullable = false)]
    public class Units
    {
        /// <summary>
        /// Static fields hold single shared instances, so any change to their fields is seen by
        /// every user of the preset.
        /// </summary>
        public static Units METRIC = new Units
        {
            distanceMultiplier = 1.0,
            distanceName = "km",
            altitudeMultiplier = 1.0,
            altitudeName = "m",
            speedMultiplier = 1.0,
            speedName = "km/h",
            name = UnitsEnum.Metric
        };
        /// <summary>
        /// The multipliers convert metric values: 10 km becomes about 6.21 mi and 100 m becomes
        /// about 328.08 feet; speed uses the same factor as distance.
        /// </summary>
        public static Units IMPERIAL = new Units
        {
            distanceMultiplier = 0.621371192,
            distanceName = "mi",
            altitudeMultiplier = 3.2808399,
            altitudeName = "feet",
            speedMultiplier = 0.621371192,
            speedName = "mph",
            name = UnitsEnum.Imperial
        };

        public double distanceMultiplier;
        public string distanceName;

        public double altitudeMultiplier;
        public string altitudeName;

        public double speedMultiplier;
        public string speedName;

        public TimeKind presentedTime;

        public double localTimeDifference;

        public UnitsEnum name;

        public void SetUnits(UnitsEnum units)
        {
            // Changes only the multipliers, labels and name; presentedTime and localTimeDifference
            // keep their values, and an enum value outside these two cases leaves every field
            // unchanged.
            switch (units)
            {
                case UnitsEnum.Metric:
                    {
                        distanceMultiplier = 1.0;
                        distanceName = "km";

                        altitudeMultiplier = 1.0;
                        altitudeName = "m";

                        speedMultiplier = 1.0;
                        speedName = "km/h";

                        name = UnitsEnum.Metric;
                        break;
                    }
                case UnitsEnum.Imperial:
                    {
                        distanceMultiplier = 0.621371192;
                        distanceName = "mi";

                        altitudeMultiplier = 3.2808399;
                        altitudeName = "feet";

                        speedMultiplier = 0.621371192;
                        speedName = "mph";

                        name = UnitsEnum.Imperial;
                        break;
                    }
            }
        }
    }
}
