/*
 * A raw unique-craft row for one card: its order and price, skill arrays and levels for the base,
 * sub and normal cards, a by-product item, and arrays of material items and material counts.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class CraftUniqueRawData
    {
        public int Index { get; set; }
        public int CardNumber { get; set; }
        public int Order { get; set; }
        public long Price { get; set; }
        public int[] BaseCardSkill { get; set; }
        public int BaseCardLevel { get; set; }
        public int[] SubCardSkill { get; set; }
        public int SubCardLevel { get; set; }
        public int[] NormalCardSkill { get; set; }
        public int NormalCardLevel { get; set; }
        public int ByProductItem { get; set; }
        public int[] MaterialItem { get; set; }
        public int[] MaterialCount { get; set; }
    }
}
