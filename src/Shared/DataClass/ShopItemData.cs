/*
 * Describes a shop goods entry: item ids with default counts, card ids with counts and levels,
 * payment type, category, sort order and display text. Localisation replaces only name and
 * description.
 */
using System;

namespace Shared.DataClass
{
    using Helper;

    [JsonSerializable]
    public class ShopItemData
    {
        public ShopItemData()
        {
        }

        public int Index { get; set; }

        public string Name { get; set; }

        public ShopCategory Category { get; set; }

        public int[] GoodsItemIds { get; set; }

        public int[] DefaultCounts { get; set; }

        public int[] GoodsCardIds { get; set; }

        public int[] CardCounts { get; set; }

        public int[] CardLevels { get; set; }

        public ShopPaymentType PaymentType { get; set; }

        public int Order { get; set; }

        public string Desc { get; set; }

        public void ApplyLocalizationData(ShopItemData data)
        {
            Name = data.Name;
            Desc = data.Desc;
        }
    }
}
