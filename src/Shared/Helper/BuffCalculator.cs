namespace Shared.Helper
{
    public static class BuffCalculator
    {
        /// <summary>
        /// The bonus on top of baseValue: buffRate is a multiplier (1 adds nothing) and
        /// boosterPercent a percentage (50 adds half). 1000 with 1.2 and 50 gives 200 + 500 = 700.
        /// </summary>
        public static long CalcAddedValue(long baseValue, double buffRate, long boosterPercent)
        {
            return (long)(baseValue * buffRate) - baseValue + baseValue * boosterPercent / 100;
        }
    }
}
