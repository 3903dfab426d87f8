/*
 * Describes reward box entries. RewardBoxData carries the envelope: type, reason, sequence, time,
 * receiver, message and extra info. RewardBoxDataForDb adds one payload object derived from
 * RewardBoxDataSub, which holds money, card, cash, ticket, item or Fp values. RewardBoxHelper
 * builds that payload from a reward type and a small integer array, where the first value is the
 * main number or amount and the optional second is a count or level.
 */
using System;
using System.Linq;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class RewardBoxData
    {
        public RewardBoxData()
        {
        }

        public RewardBoxType Type { get; set; }

        public RewardBoxReason Reason { get; set; }

        public long Seq { get; set; }

        public long TimeMs { get; set; }

        public string ReceiverId { get; set; }

        public string Message { get; set; }

        public string AddedInfo { get; set; }
    }

    public class RewardBoxDataForDb : RewardBoxData
    {
        public RewardBoxDataForDb()
        {
        }

        public RewardBoxDataSub RewardBoxDataSub { get; set; }
    }

    [JsonSerializable]
    public class RewardBoxDataSub
    {
        public RewardBoxDataSub()
        {
        }
    }

    [JsonSerializable]
    public class RewardBoxDataMoney : RewardBoxDataSub
    {
        public RewardBoxDataMoney()
        {
        }

        public int Money { get; set; }
    }

    [JsonSerializable]
    public class RewardBoxDataCard : RewardBoxDataSub
    {
        /// <summary>
        /// CardLevel starts at 1 even when no card data is given, while enhance and evolve counts
        /// stay at zero.
        /// </summary>
        public RewardBoxDataCard()
        {
            CardLevel = 1;
        }

        /// <summary>
        /// Builds a level 1 card from static card data, copying its number and special view flag
        /// and leaving enhance and evolve counts at zero.
        /// </summary>
        public RewardBoxDataCard(CardData cardData)
        {
            CardNumber = cardData.Number;
            CardLevel = 1;
            CardSpeicialView = cardData.AllowSpecialView;
        }

        /// <summary>
        /// Copies an owned card's current level, enhance and evolve counts and special view flag,
        /// rather than resetting to level 1.
        /// </summary>
        public RewardBoxDataCard(UserCardInfo userCardInfo)
        {
            CardNumber = userCardInfo.CardNumber;
            CardLevel = userCardInfo.Level;
            CardEnhance = userCardInfo.EnhanceCount;
            CardEvolve = userCardInfo.EvolveCount;
            CardSpeicialView = userCardInfo.SpeicialView;
        }

        public int CardNumber { get; set; }

        public int CardLevel { get; set; }

        public int CardEnhance { get; set; }

        public int CardEvolve { get; set; }

        public bool CardSpeicialView { get; set; }
    }

    [JsonSerializable]
    public class RewardBoxDataCash : RewardBoxDataSub
    {
        /// <summary>
        /// OrderId is a public field rather than a property, unlike the other members;
        /// IsFreeOrderId compares against it.
        /// </summary>
        public string OrderId;

        public RewardBoxDataCash()
        {
        }

        public int FreeCash { get; set; }

        public int Cash { get; set; }

        public RewardBoxCashType Type { get; set; }

        /// <summary>
        /// Returns true when OrderId is exactly "FreeMonthlyCash", or that text followed by one of
        /// the given ids. For example, with checkIdList {3, 7}, OrderId "FreeMonthlyCash7" matches.
        /// A null list only allows the bare text.
        /// </summary>
        public bool IsFreeOrderId(int[] checkIdList)
        {
            if (OrderId == "FreeMonthlyCash")
                return true;

            if (checkIdList != null)
            {
                return checkIdList.Any(checkId => OrderId == ("FreeMonthlyCash" + checkId));
            }

            return false;
        }
    }

    [JsonSerializable]
    public class RewardBoxDataTicket : RewardBoxDataSub
    {
        public RewardBoxDataTicket()
        {
        }

        public int Ticket { get; set; }
    }

    [JsonSerializable]
    public class RewardBoxDataItem : RewardBoxDataSub
    {
        public RewardBoxDataItem()
        {
        }

        public int ItemNumber { get; set; }
        public int ItemCount { get; set; }
    }

    [JsonSerializable]
    public class RewardBoxDataFp : RewardBoxDataSub
    {
        public RewardBoxDataFp()
        {
        }

        public int Fp { get; set; }
    }

    public static class RewardBoxHelper
    {
        #region Public Methods

        /// <summary>
        /// 보상 박스의 타입과 값을 이용해서 DataSub 클래스를 생성한다.
        /// </summary>        
        public static RewardBoxDataSub CreateRewardBoxDataSub(RewardBoxType rewardBoxType, int[] rewardBoxValues)
        {
            // A null or empty array yields no payload, so callers must handle a null result.
            if (rewardBoxValues == null || rewardBoxValues.Length == 0)
            {
                return null;
            }

            // For item and card rewards the first value is the number; for cash, money, ticket and
            // Fp it is the amount itself.
            var index = rewardBoxValues[0];

            // The second value is optional. When absent it is 0, which the item and card cases
            // raise to 1.
            var count = rewardBoxValues.Length > 1 ? rewardBoxValues[1] : 0;

            switch (rewardBoxType)
            {
                case RewardBoxType.Item:
                    // Example: values {501} give item 501 with count 1, {501, 0} also give count
                    // 1, and {501, 5} give count 5.
                    var itemCount = Math.Max(count, 1);

                    return new RewardBoxDataItem
                    {
                        ItemNumber = index,
                        ItemCount = itemCount
                    };

                case RewardBoxType.Card:
                    // Card level is clamped the same way: {12, 3} gives card 12 at level 3, and
                    // {12} gives level 1.
                    var cardLeveL = Math.Max(count, 1);

                    return new RewardBoxDataCard
                    {
                        CardNumber = index,
                        CardLevel = cardLeveL
                    };

                // Only FreeCash is filled from the first value; Cash, Type and OrderId stay at
                // their defaults.
                case RewardBoxType.Cash:
                    return new RewardBoxDataCash
                    {
                        FreeCash = index
                    };

                case RewardBoxType.Money:
                    return new RewardBoxDataMoney { Money = index };

                case RewardBoxType.Ticket:
                    return new RewardBoxDataTicket { Ticket = index };

                case RewardBoxType.Fp:
                    return new RewardBoxDataFp { Fp = index };
            }

            // Any reward type not listed in the switch falls through to null, the same result as
            // empty input.
            return null;
        }

        #endregion Public Methods
    }
}
