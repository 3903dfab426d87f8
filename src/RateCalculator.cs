/// <summary>
/// Rates in parts per ten thousand (pptt): 10000 keeps a value, 12000 adds 20%.
/// </summary>
public static class RateCalculator
{
    public static long GetValuePptt(long value, int pptt)
    {
        return value * pptt / 10000;
    }

    public static float GetValuePptt(float value, int pptt)
    {
        return value * pptt / 10000f;
    }
}
