/*
 * A speak line row keyed by Index. Localized data overwrites only its dialog text.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class UpdateSpeakData
    {
        public int Index { get; set; }
        public string Dialog { get; set; }

        public void ApplyLocalizationData(UpdateSpeakData data)
        {
            Dialog = data.Dialog;
        }
    }
}
