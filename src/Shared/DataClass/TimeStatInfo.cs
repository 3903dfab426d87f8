/*
 * A serializable integer value paired with the millisecond time it was last updated.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class TimeStatInfo
    {
        public int Value { get; set; }
        public long LastUpdatedTimeMs { get; set; }
    }
}
