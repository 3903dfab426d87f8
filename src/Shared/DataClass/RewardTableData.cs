/*
 * Defines reward tables. The server variant holds four weighted pools: card categories, card
 * number lists, item categories and item number lists, and it draws one reward from them.
 * CalculateTotalPercent must run after the weight arrays are filled and before
 * GetRandomRewardCategory, because the draw reads the cached totals. NeedProcessByCardFaction and
 * NeedProcessByCardRole sort RoleType into a faction group and a role group.
 */
using System;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class RewardTableData
    {
        public RewardTableData()
        {
        }

        public int Index { get; set; }
    }

    [JsonSerializeDisable]
    public class RewardTableDataServer : RewardTableData
    {
        /// <summary>
        /// Each weight and value array starts empty, so an unfilled table computes all totals as
        /// zero. MissionEventId is not initialised and stays null.
        /// </summary>
        public RewardTableDataServer()
        {
            CardRewardCategory = new int[0];
            CardRewardPercent = new int[0];

            CardNumber = new int[0][];
            CardNumberPercent = new int[0];

            ItemRewardCategory = new int[0];
            ItemRewardPercent = new int[0];

            ItemNumber = new int[0][];
            ItemNumberPercent = new int[0];
        }

        public RewardRoleType RoleType { get; set; }
        public int[] MissionEventId { get; set; }
        public int[] CardRewardCategory { get; set; }
        public int[] CardRewardPercent { get; set; }
        public int[][] CardNumber { get; set; }
        public int[] CardNumberPercent { get; set; }
        public int[] ItemRewardCategory { get; set; }
        public int[] ItemRewardPercent { get; set; }
        public int[][] ItemNumber { get; set; }
        public int[] ItemNumberPercent { get; set; }

        /// <summary>
        /// Cached weight sums, valid only after CalculateTotalPercent. TotalPercent is the sum of
        /// all four pools.
        /// </summary>
        public int TotalPercentCardReward;
        public int TotalPercentCardNumber;
        public int TotalPercentItemReward;
        public int TotalPercentItemNumber;
        public int TotalPercent;

        /// <summary>
        /// Resets the totals first, so repeated calls give the same sums instead of accumulating. A
        /// weight array set to null would throw in its foreach.
        /// </summary>
        public void CalculateTotalPercent()
        {
            TotalPercentCardReward = 0;
            TotalPercentCardNumber = 0;
            TotalPercentItemReward = 0;
            TotalPercentItemNumber = 0;
            TotalPercent = 0;

            foreach (var cardRewardPercent in CardRewardPercent)
            {
                TotalPercentCardReward += cardRewardPercent;
                TotalPercent += cardRewardPercent;
            }

            foreach (var cardNumberPercent in CardNumberPercent)
            {
                TotalPercentCardNumber += cardNumberPercent;
                TotalPercent += cardNumberPercent;
            }

            foreach (var itemRewardPercent in ItemRewardPercent)
            {
                TotalPercentItemReward += itemRewardPercent;
                TotalPercent += itemRewardPercent;
            }

            foreach (var itemNumberPercent in ItemNumberPercent)
            {
                TotalPercentItemNumber += itemNumberPercent;
                TotalPercent += itemNumberPercent;
            }
        }

        /// <summary>
        /// Draws a value bounded by TotalPercent and walks the pools in order: card category, card
        /// number, item category, item number. It subtracts each pool's total before testing the
        /// next. Example: pool totals 30, 20, 50 and 0 with a draw of 45 skip the first pool (45 is
        /// not below 30), leaving 15, which falls in the card number pool (15 &lt; 20).
        /// </summary>
        public bool GetRandomRewardCategory(RandomClass random, out RewardPoolType type, out int rewardValue)
        {
            var value = random.Next(TotalPercent);

            // Outputs start as None and 0. Once a pool is entered, type stays set even if that
            // pool then returns false.
            type = RewardPoolType.None;
            rewardValue = 0;

            if (value < TotalPercentCardReward)
            {
                type = RewardPoolType.CardCategory;

                var finalValue = 0;
                // Inside a pool, the running sum of weights selects the first entry whose
                // cumulative weight exceeds the remaining value. For example, weights {10, 20}
                // with value 15 select index 1, because 10 is not above 15 but 30 is.
                for (var i = 0; i < CardRewardPercent.Length; ++i)
                {
                    finalValue += CardRewardPercent[i];
                    if (finalValue > value)
                    {
                        rewardValue = CardRewardCategory[i];
                        return true;
                    }
                }

                return false;
            }

            value -= TotalPercentCardReward;

            if (value < TotalPercentCardNumber)
            {
                type = RewardPoolType.CardNumber;

                var finalValue = 0;
                for (var i = 0; i < CardNumberPercent.Length; ++i)
                {
                    finalValue += CardNumberPercent[i];
                    if (finalValue > value)
                    {
                        // The matched card number list is indexed by a second draw bounded by its
                        // length. An empty list breaks out and the method returns false with no
                        // card.
                        var numberCount = CardNumber[i].Length;
                        if (numberCount > 0)
                        {
                            rewardValue = CardNumber[i][random.Next(numberCount)];
                            return true;
                        }

                        break;
                    }
                }

                return false;
            }

            value -= TotalPercentCardNumber;

            if (value < TotalPercentItemReward)
            {
                type = RewardPoolType.ItemCategory;

                var finalValue = 0;
                for (var i = 0; i < ItemRewardPercent.Length; ++i)
                {
                    finalValue += ItemRewardPercent[i];
                    if (finalValue > value)
                    {
                        // Item categories follow the same cumulative rule as card categories,
                        // returning the category at the matched index.
                        rewardValue = ItemRewardCategory[i];
                        return true;
                    }
                }

                return false;
            }

            value -= TotalPercentItemReward;

            if (value < TotalPercentItemNumber)
            {
                type = RewardPoolType.ItemNumber;

                int finalValue = 0;
                for (int i = 0; i < ItemNumberPercent.Length; ++i)
                {
                    finalValue += ItemNumberPercent[i];
                    if (finalValue > value)
                    {
                        // Same as the card number pool: a second draw picks within the matched
                        // list, and an empty list ends with false.
                        var numberCount = ItemNumber[i].Length;
                        if (numberCount > 0)
                        {
                            rewardValue = ItemNumber[i][random.Next(numberCount)];
                            return true;
                        }

                        break;
                    }
                }

                return false;
            }

            // Reached only when the value lies past all four pool totals.
            return false;
        }

        /// <summary>
        /// True only for the four faction role types listed; NeedProcessByCardRole checks a
        /// separate set of three role types.
        /// </summary>
        public bool NeedProcessByCardFaction()
        {
            return (RoleType == RewardRoleType.Eastern || RoleType == RewardRoleType.Western || RoleType == RewardRoleType.SF || RoleType == RewardRoleType.Mystery);
        }

        public bool NeedProcessByCardRole()
        {
            return (RoleType == RewardRoleType.Tanker || RoleType == RewardRoleType.Dealer || RoleType == RewardRoleType.Healer);
        }
    }
}
