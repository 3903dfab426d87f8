/*
 * Defines two support bonus tables that are excluded from serialization. One has a bonus type and
 * a value range from MinValue to MaxValue; the other points to a reward table entry through
 * RewardId. Both carry a percentage and a localisable name and message. ApplyLocalizationData
 * copies only those two texts, leaving number, percentage and values unchanged.
 */
using System;

namespace Shared.DataClass
{
    [JsonSerializeDisable]
    public class SupportBonusData
    {
        public SupportBonusData()
        {
        }

        public int Number { get; set; }
        public string Name { get; set; }
        public int Percentage { get; set; }
        public BonusType Type { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public string Message { get; set; }

        public void ApplyLocalizationData(SupportBonusData data)
        {
            Name = data.Name;
            Message = data.Message;
        }
    }

    [JsonSerializeDisable]
    public class SupportBonusFromRewardTableData
    {
        public SupportBonusFromRewardTableData()
        {
        }

        public int Number { get; set; }
        public string Name { get; set; }
        public int Percentage { get; set; }

        public int RewardId { get; set; }
        public string Message { get; set; }

        public void ApplyLocalizationData(SupportBonusFromRewardTableData data)
        {
            Name = data.Name;
            Message = data.Message;
        }
    }
}
