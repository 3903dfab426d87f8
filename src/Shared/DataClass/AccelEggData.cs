/*
 * A serializable record holding one count, AccelCount.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AccelEggData
    {
        public int AccelCount { get; set; }
    }
}
