/*
 * Describes a monthly cash subscription product: daily cash grant, period, refill-eligible day,
 * base local price and display text. Localisation replaces only name and description.
 */
using System;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class ShopMonthlyData
    {
        public ShopMonthlyData()
        {
        }

        public int Index { get; set; }
        public string Name { get; set; }
        public int DailyCash { get; set; }
        public int Period { get; set; }
        public int RefillAbleDay { get; set; }
        public int BaseLocalPrice { get; set; }
        public string Desc { get; set; }

        public void ApplyLocalizationData(ShopMonthlyData data)
        {
            Name = data.Name;
            Desc = data.Desc;
        }
    }
}
