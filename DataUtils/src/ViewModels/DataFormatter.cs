/*
 * Formats tracking data into display strings, converting each value through the static
 * UnitsSetting at call time, so changing that setting affects every later call. Negative, zero or
 * missing values generally become "-" or an empty string rather than a number. Time spans are
 * shown at a granularity chosen by their size, and dates are shifted through DataHelper using the
 * setting's time kind and local offset before they are formatted.
 */
namespace DataUtils.ViewModels
{
    using System;
    using DataUtils;

    public class DataFormatter
    {
        /// <summary>
        /// Shared by all callers and read on every call: the multipliers scale stored values and
        /// the names supply the unit suffix.
        /// </summary>
        public static Units UnitsSetting = Units.METRIC;
        public static string GetTeamStatus(TrackerStatusEnum status)
        {
            return DataEngine.GetTrackerStatusName(status);
        }

        /// <summary>
        /// Ranks of zero or below print "-": 0 gives "-", 3 gives "3".
        /// </summary>
        public static string GetRank(Int32 rank)
        {
            if (rank <= 0)
                return "-";
            return rank.ToString();
        }

        /// <summary>
        /// A null update or a zero gap gives an empty string; otherwise the gap is scaled, rounded
        /// to a whole number and followed by the unit name with no space.
        /// </summary>
        public static string GetToPrevTeamText(TeamUpdate update)
        {
            if (update != null && update.toPrevTeam != 0)
                return string.Format("{0:0}{1}", update.toPrevTeam*UnitsSetting.distanceMultiplier, UnitsSetting.distanceName);

            return "";
        }

        public static string GetToNextTeamText(TeamUpdate update)
        {
            if (update != null && update.toNextTeam != 0)
                return string.Format("{0:0}{1}", update.toNextTeam*UnitsSetting.distanceMultiplier, UnitsSetting.distanceName);

            return "";
        }

        /// <summary>
        /// The three distance formats differ only in decimals (0.0, 0 and 0.00), and negatives
        /// print "-": with multiplier 1, 12.346 gives 12.3, 12 and 12.35 before the unit.
        /// </summary>
        public static string GetDistance(double distance)
        {
            if (distance >= 0)
                return string.Format("{0:0.0} {1}", distance*UnitsSetting.distanceMultiplier, UnitsSetting.distanceName);

            return "-";
        }

        public static string GetDistanceShort(double distance)
        {
            if (distance >= 0)
                return string.Format("{0:0} {1}", distance*UnitsSetting.distanceMultiplier, UnitsSetting.distanceName);

            return "-";
        }

        public static string GetDistanceLong(double distance)
        {
            if (distance >= 0)
                return string.Format("{0:0.00} {1}", distance*UnitsSetting.distanceMultiplier, UnitsSetting.distanceName);

            return "-";
        }

        public static string GetSpeed(double speed)
        {
            if (speed >= 0)
                return string.Format("{0:0.0} {1}", speed * UnitsSetting.speedMultiplier, UnitsSetting.speedName);

            return "-";
        }

        /// <summary>
        /// Altitude has no negative check, so values below zero print with a minus sign.
        /// </summary>
        public static string GetAltitude(double altitude)
        {
            return string.Format("{0:0} {1}", altitude*UnitsSetting.altitudeMultiplier, UnitsSetting.altitudeName);
        }

        /// <summary>
        /// The event start and the current UTC time pass through the same DataHelper conversion
        /// before their years are compared, so the year is appended only when the event falls
        /// outside the current year.
        /// </summary>
        public static string getStartDate(DateTime startDate)
        {
            DateTime eventStart = DataHelper.GetDateTime(startDate, UnitsSetting.presentedTime, UnitsSetting.localTimeDifference);
            DateTime now = DataHelper.GetDateTime(DateTime.UtcNow, UnitsSetting.presentedTime, UnitsSetting.localTimeDifference);

            if (eventStart.Year == now.Year)
            {
                return eventStart.ToString("m");
            }

            return string.Format("{0}, {1}", eventStart.ToString("m"), eventStart.Year);
        }

        /// <summary>
        /// Only exactly -1 prints "-"; any other value, negatives included, is rounded to a whole
        /// percent.
        /// </summary>
        public static string GetBatteryStatus(double batteryStatus)
        {
            if (batteryStatus != -1)
                return string.Format("{0:0}%", batteryStatus);

            return "-";
        }

        /// <summary>
        /// Dates before 2000, such as DateTime.MinValue, print "-"; other dates are converted
        /// through DataHelper and shown in the culture's short date and time pattern.
        /// </summary>
        public static string GetDateTime(DateTime dateTime)
        {
            if (dateTime.Year < 2000)
                return "-";

            return string.Format("{0:g}", 
                DataHelper.GetDateTime(dateTime, UnitsSetting.presentedTime, UnitsSetting.localTimeDifference));
        }

        /// <summary>
        /// The distance from DateTime.UtcNow is taken as a positive span whether the time is past
        /// or future, so the value is compared as UTC.
        /// </summary>
        public static string GetTimeIntervalLong(DateTime dateTime)
        {
            return GetTimeIntervalLong(dateTime > DateTime.UtcNow ? dateTime.Subtract(DateTime.UtcNow) : DateTime.UtcNow.Subtract(dateTime));
        }

        public static string GetTimeIntervalShort(DateTime dateTime)
        {
            return GetTimeIntervalShort(dateTime > DateTime.UtcNow ? dateTime.Subtract(DateTime.UtcNow) : DateTime.UtcNow.Subtract(dateTime));
        }

        public static string GetTimeIntervalLong(double seconds)
        {
            return GetTimeIntervalLong(TimeSpan.FromSeconds(seconds));
        }

        public static string GetTimeIntervalShort(double seconds)
        {
            return GetTimeIntervalShort(TimeSpan.FromSeconds(seconds));
        }

        /// <summary>
        /// Spans under two hours show as a relative interval, so 90 minutes gives "90min"; times
        /// further away show as a full date through GetDateTime.
        /// </summary>
        public static string GetUpdateTime(DateTime dateTime)
        {
            TimeSpan interval = dateTime > DateTime.UtcNow ? dateTime.Subtract(DateTime.UtcNow) : DateTime.UtcNow.Subtract(dateTime);

            if (interval.TotalHours < 2)
                return GetTimeIntervalShort(interval);

            return GetDateTime(dateTime);
        }

        /// <summary>
        /// Returns the share of the route covered as a fraction: 30 done and 70 left gives 0.3. A
        /// zero total returns 0 instead of dividing by zero.
        /// </summary>
        public static double GetProgress(TeamUpdate update)
        {
            if (update.distance + update.distanceLeft > 0)
            {
                return update.distance / (update.distance + update.distanceLeft);
            }

            return 0;
        }

        /// <summary>
        /// Picks one unit by size and rounds to whole numbers: 90 s gives "90s", 200 s gives
        /// "3min", 5 h gives "5h" and 3 days gives "3d"; spans of 367 days or more print "-".
        /// </summary>
        public static string GetTimeIntervalShort(TimeSpan interval)
        {
            if (interval.TotalSeconds < 120)
                return string.Format("{0:0}s", interval.TotalSeconds);

            if (interval.TotalMinutes < 120)
                return string.Format("{0:0}min", interval.TotalMinutes);

            if (interval.TotalHours < 48)
                return string.Format("{0:0}h", interval.TotalHours);

            if (interval.TotalDays < 367)
                return string.Format("{0:0}d", interval.TotalDays);

            return "-";
        }

        /// <summary>
        /// Shows two units and switches at lower thresholds than the short form, with hours running
        /// up to 60 before days are used: 3725 s gives "1h 2min", 25 h gives "25h 0min" and 3 days
        /// 4 hours gives "3d 4h".
        /// </summary>
        public static string GetTimeIntervalLong(TimeSpan interval)
        {
            if (interval.TotalSeconds < 60)
                return string.Format("{0:0}s", interval.TotalSeconds);

            if (interval.TotalMinutes < 60)
                return string.Format("{0:0}min {1:0}s", interval.Minutes, interval.Seconds);

            if (interval.TotalHours < 60)
                return string.Format("{0:0}h {1:0}min", (int)interval.TotalHours, interval.Minutes);

            if (interval.TotalDays < 367)
                return string.Format("{0:0}d {1:0}h", interval.Days, interval.Hours);

            return "-";
        }

        /// <summary>
        /// A null or empty code maps to noflag.png; otherwise the code itself names the image file.
        /// </summary>
        public static string GetFlagImage(string countryCode)
        {
            if (!string.IsNullOrEmpty(countryCode))
                return string.Format("{0}.png", countryCode);

            return "noflag.png";
        }

        public static string GetCountryName(string countryCode)
        {
            if (countryCode != null)
                return DataHelper.GetCountryName(countryCode);

            return "";
        }

        /// <summary>
        /// The age is appended in parentheses, with no space, only when it is positive, so a name
        /// with age 34 prints as "name(34)".
        /// </summary>
        public static string GetMember(Member teamMember)
        {
            return string.Format("{0}{1}", teamMember.name, teamMember.Age > 0 ? string.Format("({0})", teamMember.Age) : "");
        }

        public static bool IsNotEmpty(string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Prints the altitude range as min ÷ max followed by one unit name, with both values
        /// scaled by the altitude multiplier.
        /// </summary>
        public static string GetAltitudeStatistics(Statistics statistics)
        {
            return string.Format("{0:0} ÷ {1:0} {2}", statistics.minAlt * UnitsSetting.altitudeMultiplier, statistics.maxAlt * UnitsSetting.altitudeMultiplier, UnitsSetting.altitudeName);
        }

        /// <summary>
        /// Only the height is scaled by the altitude multiplier; the percentage is a ratio and
        /// prints unchanged.
        /// </summary>
        public static string GetElevationStatistics(Statistics statistics)
        {
            return string.Format("{0:0} {1} ({2:0.0}% avg)",
                statistics.summaryElevation * UnitsSetting.altitudeMultiplier,
                UnitsSetting.altitudeName,
                statistics.summaryElevationPercentage);
        }

        /// <summary>
        /// Depression totals from MakeStatistics are negative, so both numbers print with a minus
        /// sign.
        /// </summary>
        public static string GetDepressionStatistics(Statistics statistics)
        {
            return string.Format("{0:0} {1} ({2:0.0}% avg)",
                statistics.summaryDepression * UnitsSetting.altitudeMultiplier,
                UnitsSetting.altitudeName,
                statistics.summaryDepressionPercentage);
        }
    }
}
