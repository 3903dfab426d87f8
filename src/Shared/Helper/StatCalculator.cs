using Shared.DataClass;

namespace Shared.Helper
{
    public static class StatCalculator
    {
        /// <summary>
        /// A stat that regains one point every recoverSecond seconds up to max. An event buff's
        /// Value speeds that up by its percentage (Value 100 halves the interval). Returns the
        /// recovered value; recoverInterval gets the seconds used up by the points gained, so the
        /// caller keeps the part of an interval already run. At or above max nothing changes.
        /// Example: value 5 of 10, 250 s elapsed, 60 s a point: 9, with 240 s used.
        /// </summary>
        public static int GetCurrentTimeStat(int value, int max, long elapsedSecond, int recoverSecond, EventBuffData buff, out long recoverInterval)
        {
            recoverInterval = 0;

            long interval = recoverSecond;
            if (buff != null && buff.Value > 0)
            {
                interval = interval * 100 / (100 + buff.Value);
            }

            if (value >= max || interval <= 0 || elapsedSecond <= 0)
            {
                return value;
            }

            long points = System.Math.Min(elapsedSecond / interval, (long)max - value);
            recoverInterval = points * interval;
            return value + (int)points;
        }
    }
}
