/*
 * Computes statistics for each stage of a route from its GPS track: total distance, altitude range
 * and mean, and summed climb and descent with an average slope for each. The distance between
 * consecutive points comes from the Vincenty inverse formula on the WGS-84 ellipsoid, iterated
 * until the longitude term converges. A route can be passed as an object or loaded from an XML
 * file through Loader, and each stage's Statistics is replaced with a freshly computed result.
 */
namespace DataUtils
{
    using System;
    using System.Collections.Generic;

    public class RouteStatistics
    {
        /// <summary>
        /// Multiplies degrees into radians, so latitudes and longitudes reach the distance code in
        /// degrees.
        /// </summary>
        private const double DEG = (System.Math.PI / 180.0);

        /// <summary>
        /// Loads the route in Loader's default XML mode; a failed load gives null, which the
        /// overload passes back unchanged.
        /// </summary>
        public Route AddStageStatisticsToRoute (String fileName)
        {
            var route = Loader.GetObjectFromFile<Route> (fileName);

            return AddStageStatisticsToRoute (route);
        }

        public Route AddStageStatisticsToRoute (Route route)
        {
            if (route != null)
            {

                // Each stage's figures come from its own points only, with nothing carried over
                // between stages.
                foreach (Stage stage in route.stages)
                {
                    stage.Statistics = MakeStatistics (stage.GpsPoints);
                }
            }
            return route;
        }

        /// <summary>
        /// Walks consecutive point pairs once. Example: altitudes 100, 150, 120 with legs of 1000 m
        /// and 500 m give distance 1.5 km, min 100, max 150, mean 123.33, elevation 50 over 1000 m
        /// and depression -30 over 500 m. An empty list returns all zeros; a single point gives
        /// min, max and mean equal to its altitude and zero distance.
        /// </summary>
        public Statistics MakeStatistics(List<GPSposition> gpsPoints)
        {
            Statistics statistics = new Statistics();

            double climbDist = 0;
            double descentDist = 0;
            double dist = 0;
            double altitudeSum = 0;
            statistics.distance = 0;
            statistics.maxAlt = 0;
            statistics.minAlt = 0;
            statistics.avgAlt = 0;
            statistics.summaryElevation = 0;
            statistics.summaryElevationPercentage = 0;
            statistics.summaryDepression = 0;
            statistics.summaryDepressionPercentage = 0;

            if (gpsPoints.Count > 0)
            {
                double[] altitudes = new double[gpsPoints.Count];

                // Seeding min and max from the first point lets negative altitudes be reported.
                statistics.minAlt = gpsPoints[0].alt;
                statistics.maxAlt = gpsPoints[0].alt;

                // Runs Count-1 times, once for each leg from point i to point i+1.
                for (int i = 0; i < gpsPoints.Count - 1; i++)
                {
                    GPSposition from = gpsPoints[i];
                    GPSposition to = gpsPoints[i + 1];
                    altitudes[i] = from.alt;

                    statistics.maxAlt = Math.Max(statistics.maxAlt, from.alt);
                    statistics.minAlt = Math.Min(statistics.minAlt, from.alt);

                    dist = CalculateDistance(from, to);
                    // Only the first Count-1 points are summed here; the last point is added
                    // after the loop.
                    altitudeSum += from.alt;
                    // Climbs add the positive altitude gain and descents add the negative
                    // difference, so summaryDepression is zero or below. Equal altitudes fall into
                    // neither branch: that leg counts toward total distance but not toward climb
                    // or descent distance.
                    if (from.alt < to.alt)
                    {
                        //climbing
                        statistics.summaryElevation += to.alt - from.alt;
                        climbDist += dist;
                    }
                    else if (from.alt > to.alt)
                    {
                        //descending
                        statistics.summaryDepression += to.alt - from.alt;
                        descentDist += dist;
                    }

                    statistics.distance += dist;
                }
                statistics.maxAlt = Math.Max(statistics.maxAlt, gpsPoints[gpsPoints.Count - 1].alt);
                statistics.minAlt = Math.Min(statistics.minAlt, gpsPoints[gpsPoints.Count - 1].alt);
                altitudes[gpsPoints.Count - 1] = gpsPoints[gpsPoints.Count - 1].alt;
                altitudeSum += gpsPoints[gpsPoints.Count - 1].alt;

                // The mean is taken over points and is not weighted by leg length.
                statistics.avgAlt = altitudeSum / Convert.ToDouble(gpsPoints.Count);
                // The percentage is the height change divided by the hypotenuse of the triangle
                // formed by that height and the horizontal climb distance, times 100: 50 over 1000
                // m gives 50 / 1001.25 * 100 ≈ 4.99. The guard avoids dividing 0 by 0 when there
                // was no climb.
                if (climbDist > 0)
                {
                    double slopeLength = Math.Sqrt(Math.Pow(statistics.summaryElevation, 2) + Math.Pow(climbDist, 2));
                    statistics.summaryElevationPercentage = (statistics.summaryElevation / slopeLength) * 100;
                }
                // The descent uses the same formula, and because summaryDepression is negative the
                // result is negative too: -30 over 500 m gives about -5.99.
                if (descentDist > 0)
                {
                    double slopeLength = Math.Sqrt(Math.Pow(statistics.summaryDepression, 2) + Math.Pow(descentDist, 2));
                    statistics.summaryDepressionPercentage = (statistics.summaryDepression / slopeLength) * 100;
                }
                // Legs are summed in meters, so the stored distance ends up in kilometres.
                statistics.distance = statistics.distance / 1000; //Convert to km
            }
            return statistics;
        }

        /// <summary>
        /// The function calculates distance between 2 gps points
        /// </summary>
        /// <param name="from">start position </param>
        /// <param name="to">end position</param>
        /// <returns>distance in meters</returns>
        private double CalculateDistance (GPSposition from, GPSposition to)
        {
            return DistanceUsingVincenty (from.lat, from.lon, to.lat, to.lon); //in m
        }

        /// <summary>
        /// Lets you work out how far you are in meters between any two Longitude and Latitude pairs.
        /// </summary>
        /// <see cref="http://www.codeguru.com/Csharp/Csharp/cs_misc/geographic/article.php/c5115"/>
        /// <param name="lat1">Latitude for location 1</param>
        /// <param name="long1">Longitude for location 1</param>
        /// <param name="lat2">Latitude for location 2</param>
        /// <param name="long2">Longitude for location 2</param>
        /// <returns>distance in meters</returns>
        private double DistanceUsingVincenty (double lat1, double long1, double lat2, double long2)
        {
            //
            // WGS-84 ellipsiod
            //
            // equitorial radius in meters
            const double radius_a = 6378137;

            // polar radius in meters
            const double radius_b = 6356752.3142;

            // flattening
            const double flattening = 0.00335281066474748;

            // inverse flattening 1/298.257223563
            const double inverseFlattening = 298.257223563;

            // square of eccentricity
            const double eccentricSquared = 6.69437999013e-03;


            // convert to radians
            lat1 = lat1 * DEG;
            long1 = long1 * DEG;
            lat2 = lat2 * DEG;
            long2 = long2 * DEG;

            double distanceLong = (long2 - long1);
            // tanU1 and tanU2 hold the reduced latitudes themselves, atan((1 - f)·tan φ), and the
            // next four lines take their sines and cosines.
            double tanU1 = Math.Atan((1 - flattening) * Math.Tan(lat1));
            double tanU2 = Math.Atan((1 - flattening) * Math.Tan(lat2));
            double sinTanU1 = Math.Sin(tanU1);
            double cosTanU1 = Math.Cos(tanU1);
            double sinTanU2 = Math.Sin(tanU2);
            double cosTanU2 = Math.Cos(tanU2);

            // lambda starts at the longitude difference and is refined on each pass; prevLambda
            // starts at 2π so that the first convergence test normally lets the loop run.
            double lambda = distanceLong;
            double prevLambda = 2 * Math.PI;
            // --iteration is evaluated only while lambda has not converged, so at most 99 passes
            // run; iteration reaches 0 only if lambda never converged, as happens for nearly
            // antipodal points, and the distance then returns 0.
            int iteration = 100;

            double cosSqAlpha = 0;
            double cos2SigmaM = 0;
            double sinSigma = 0;

            double cosSigma = 0;
            double sigma = 0;

            double c = 0;

            double u2 = 0;
            double a = 0;
            double b = 0;

            double deltaSigma = 0;

            double sinLambda = 0;
            double cosLambda = 0;
            double radiantSinSigma = 0;

            while (Math.Abs(lambda - prevLambda) > 1e-12 && --iteration > 0)
            {
                sinLambda = Math.Sin(lambda);
                cosLambda = Math.Cos(lambda);

                // radiantSinSigma is sin σ of the angular separation; the sinSigma line below
                // computes what the formula calls sin α, and cosSqAlpha follows from it.
                radiantSinSigma = Math.Sqrt((cosTanU2 * sinLambda * (cosTanU2 * sinLambda))
                    + (cosTanU1 * sinTanU2 - sinTanU1 * cosTanU2 * cosLambda)
                    * (cosTanU1 * sinTanU2 - sinTanU1 * cosTanU2 * cosLambda));

                if (radiantSinSigma == 0) return (0); // co-incident points

                cosSigma = sinTanU1 * sinTanU2 + cosTanU1 * cosTanU2 * cosLambda;

                sigma = Math.Atan2(radiantSinSigma, cosSigma);

                sinSigma = cosTanU1 * cosTanU2 * sinLambda / radiantSinSigma;

                cosSqAlpha = 1 - sinSigma * sinSigma;
                cos2SigmaM = cosSigma - 2 * sinTanU1 * sinTanU2 / cosSqAlpha;

                if (Double.IsNaN(cos2SigmaM))
                    cos2SigmaM = 0; // equatorial line: cosSqAlpha=0

                // C is the flattening correction, and the lambda update below is the formula's
                // step for the longitude difference on the auxiliary sphere.
                c = flattening / 16 * cosSqAlpha * (4 + flattening * (4 - 3 * cosSqAlpha));

                prevLambda = lambda;
                lambda = distanceLong + (1 - c) * flattening * sinSigma * (sigma + c * radiantSinSigma * (cos2SigmaM + c * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
            }

            if (iteration == 0)
                return (0);

            // Once lambda has converged, u² from cos²α and both radii feeds the series
            // coefficients A and B, and the result b·A·(σ − Δσ) is in meters because the radii are
            // in meters.
            u2 = cosSqAlpha * (radius_a * radius_a - radius_b * radius_b) / (radius_b * radius_b);
            a = 1 + u2 / 16384 * (4096 + u2 * (-768 + u2 * (320 - 175 * u2)));
            b = u2 / 1024 * (256 + u2 * (-128 + u2 * (74 - 47 * u2)));
            deltaSigma = b * radiantSinSigma * (cos2SigmaM + b / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM) - b / 6 * cos2SigmaM * (-3 + 4 * radiantSinSigma * radiantSinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));

            return radius_b * a * (sigma - deltaSigma);
        }
    }
}
