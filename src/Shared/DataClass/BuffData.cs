/*
 * Describes one buff as a serializable row: its action and category, block level, icon and sound
 * settings, stack limits and group numbers, plus a Korean name and description that a localized
 * row can replace.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BuffData
    {
        public int BuffId { get; set; }
        public BuffActionType BuffType { get; set; }
        public string NameKor { get; set; }
        public BuffCategoryType CategoryType { get; set; }
        public int BlockLevel { get; set; }
        public string Icon { get; set; }
        public BuffIconType IconType { get; set; }
        public int IconVisible { get; set; }
        public BuffSoundType SoundType { get; set; }
        public int MaxStack { get; set; }
        public int BuffGroupNumber { get; set; }
        public int StackGroupNumber { get; set; }
        public string DescriptionKor { get; set; }

        /// <summary>
        /// Any nonzero IconVisible counts as visible, so values other than 0 and 1 also show the
        /// icon.
        /// </summary>
        public bool CheckIconVisible()
        {
            return IconVisible != 0;
        }

        /// <summary>
        /// Copies only the two text columns from the given row; ids, types, icons and stack
        /// settings stay as they were, and a null row throws.
        /// </summary>
        public void ApplyLocalizationData(BuffData data)
        {
            NameKor = data.NameKor;
            DescriptionKor = data.DescriptionKor;
        }
    }
}
