/*
 * One row of the player level table: experience to the next level and the stacked total, plus a
 * popup text and type. ApplyLocalizationData replaces only the popup text.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class LevelUpData
    {
        public int Level { get; set; }
        public int NextLevelExp { get; set; }
        public int StackedExp { get; set; }
        public string PopupContext { get; set; }
        public LevelUpPopupType PopupType { get; set; }

        public void ApplyLocalizationData(LevelUpData data)
        {
            PopupContext = data.PopupContext;
        }
    }
}
