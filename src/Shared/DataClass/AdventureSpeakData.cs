/*
 * A serializable record holding one int, EventValue.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AdventureSpeakData
    {
        public int EventValue { get; set; }
    }
}
