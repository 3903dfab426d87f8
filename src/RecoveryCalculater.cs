public static class RecoveryCalculater
{
    /// <summary>
    /// Cash to finish a recovery now: constant1 per remaining minute (rounded up) plus constant2.
    /// Nothing once the time is up. Example: 90 s left, 3 and 5: 2 * 3 + 5 = 11.
    /// </summary>
    public static long GetNeededCash(long remainMs, int constant1, int constant2)
    {
        if (remainMs <= 0)
        {
            return 0;
        }

        long minutes = (remainMs + 59999) / 60000;
        return constant1 * minutes + constant2;
    }
}
