/*
 * The same timed value as TimeStatInfo, extended with an integer MaxValue.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class TimeStatInfoWithMax : TimeStatInfo
    {
        public int MaxValue { get; set; }
    }
}
