namespace Shared.Helper
{
    public static class Percentage
    {
        /// <summary>
        /// value as a percentage of max: 750 of 1000 gives 75. A max of 0 gives 0.
        /// </summary>
        public static double GetPercentageValue(long value, long max)
        {
            if (max == 0)
            {
                return 0d;
            }

            return value * 100d / max;
        }
    }
}
