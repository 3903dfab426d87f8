/*
 * A serializable battle speech line with its number, type, position, duration and text.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleSpeakData
    {
        public int Number { get; set; }
        public BattleSpeakTypeEnum SpeakType { get; set; }
        public int Position { get; set; }
        public int Duration { get; set; }
        public string Desc { get; set; }

        public void ApplyLocalizationData(BattleSpeakData data)
        {
            // Only Desc is localized; the other fields keep their current values.
            Desc = data.Desc;
        }
    }
}
