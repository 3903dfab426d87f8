/*
 * Describes a cash shop product: base and bonus cash, price fields, store id, display text, shop
 * type and sort order. GetTotalCashAmount adds base and bonus, so 100 plus 20 gives 120, and
 * IsBonus is true only when the bonus is above zero. ApplyLocalizationData overwrites only name
 * and description.
 */
using System;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class ShopCashData
    {
        public ShopCashData()
        {
        }

        public int Index { get; set; }
        public int DefaultCash { get; set; }
        public int BonusCash { get; set; }
        public float Price { get; set; }
        public int LocalPrice { get; set; }
        public string NortatorCashId { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public ShopType ShopType { get; set; }
        public int Order { get; set; }

        public int GetTotalCashAmount()
        {
            return DefaultCash + BonusCash;
        }

        public bool IsBonus()
        {
            return BonusCash > 0;
        }

        /// <summary>
        /// Copies every member; all of them are value types or strings, so the clone can be edited
        /// without affecting the source.
        /// </summary>
        public ShopCashData GetClone()
        {
            return new ShopCashData
            {
                Index = Index,
                DefaultCash = DefaultCash,
                BonusCash = BonusCash,
                Price = Price,
                LocalPrice = LocalPrice,
                NortatorCashId = NortatorCashId,
                Name = Name,
                Desc = Desc,
                ShopType = ShopType,
                Order = Order
            };
        }

        public void ApplyLocalizationData(ShopCashData data)
        {
            Name = data.Name;
            Desc = data.Desc;
        }
    }
}
