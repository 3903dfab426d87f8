/*
 * Event point reward row, identified by Index and event zone, with an Order, a long Threshold and
 * an int array Reward. RewardType sets explicit codes 0 through 7.
 */
namespace Shared.DataClass
{
    using System;

    [JsonSerializable]
    public class EventPointRewardData
    {
        public enum RewardType : int
        {
            NONE = 0,
            CARD = 1,
            GOLD = 2,
            CASH = 3,
            CARD_PIECE = 4,
            WORN_BOOK = 5,
            FP = 6,
            TICKET = 7,
        }
        public int Index { get; set; }
        public int EventZoneIndex { get; set; }
        public int Order { get; set; }
        public long Threshold { get; set; }
        public int[] Reward { get; set; }
    }
}
