using System;

namespace Shared.Helper
{
    /// <summary>
    /// Server-time helpers. Times travel as milliseconds (or seconds) since the Unix epoch in UTC;
    /// DateTime values on this side are local times.
    /// </summary>
    public static class Time
    {
        static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long ToTimeMs(DateTime dateTime)
        {
            return (dateTime.ToUniversalTime() - Epoch).Ticks / TimeSpan.TicksPerMillisecond;
        }

        public static long ToTimeSecond(DateTime dateTime)
        {
            return ToTimeMs(dateTime) / 1000;
        }

        public static DateTime ToDateTime(this long timeMs)
        {
            return Epoch.AddMilliseconds(timeMs).ToLocalTime();
        }

        public static DateTime FromTimeMs(this long timeMs)
        {
            return ToDateTime(timeMs);
        }

        /// <summary>
        /// Seconds as "hh:mm:ss", the hours not wrapped at a day (the recovery countdown's format):
        /// 3725 gives "01:02:05". A negative value shows as "00:00:00".
        /// </summary>
        public static string FormatString(long seconds)
        {
            seconds = Math.Max(seconds, 0);
            return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
        }
    }
}
