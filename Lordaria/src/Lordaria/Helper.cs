/*
 * Converts a timestamp for display using the configured presented-time kind, with the current
 * event's local-time offset or 0 when no event is loaded; DataHelper.GetDateTime does the actual
 * conversion.
 */
using System;
using System.Timers;

using DataUtils;

namespace Lordaria
{
    public class Helper
    {
        public static DateTime GetDateTime(DateTime time)
        {
            double localtimeDifference = 0;
            if (AppDelegate.DE != null && AppDelegate.DE.currentEvent != null)
            {
                localtimeDifference = AppDelegate.DE.currentEvent.localTimeDifference;
            }
            return DataHelper.GetDateTime(time, AppDelegate.cfg.common.presentedTime, localtimeDifference);
        }
    }
}
