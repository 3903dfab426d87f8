/*
 * One emotion line: its id, log type, which speaker it is for and its text; a localized row can
 * replace only the text.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EmotionData
    {
        public int EmotionId { get; set; }
        public EmotionLogType EmotionType { get; set; }
        public EmotionSpeaker EmotionSpeaker { get; set; }
        public string Text { get; set; }

        public void ApplyLocalizationData(EmotionData data)
        {
            Text = data.Text;
        }
    }
}
