/*
 * Holds one booster's type, an int value and its end time in milliseconds.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BoosterInfo
    {
        public BoosterType BoosterType { get; set; }
        public int Value { get; set; }
        public long EndTimeMs { get; set; }
    }
}
