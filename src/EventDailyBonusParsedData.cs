using System.Collections.Generic;
using Shared.ClientTextKey;
using Shared.DataClass;

/// <summary>
/// A daily bonus event as the login bonus panel shows it. ParseData turns the event's parallel
/// arrays into one reward per day (BonusTypes[day] is its EventDailyBonusType): a Card day takes
/// the next of CardIds, an Item day the next of ItemIds with ItemCounts, any other day gives
/// BonusValues[day] of its kind.
/// </summary>
public class EventDailyBonusParsedData
{
    public EventDailyBonusData Data { get; private set; }
    public List<EventRewardBase> DayRewards { get; private set; }

    public EventDailyBonusParsedData(EventDailyBonusData data)
    {
        Data = data;
        DayRewards = new List<EventRewardBase>();
    }

    public void ParseData()
    {
        DayRewards.Clear();
        if (Data == null || Data.BonusTypes == null)
        {
            return;
        }

        int cardIndex = 0;
        int itemIndex = 0;
        for (int day = 0; day < Data.BonusTypes.Length; ++day)
        {
            EventRewardBase reward = new EventRewardBase { Type = Data.BonusTypes[day] };
            switch ((EventDailyBonusType)reward.Type)
            {
                case EventDailyBonusType.Card:
                    reward.Number = At(Data.CardIds, cardIndex++);
                    reward.Count = 1;
                    break;
                case EventDailyBonusType.Item:
                    reward.Number = At(Data.ItemIds, itemIndex);
                    reward.Count = At(Data.ItemCounts, itemIndex++);
                    break;
                default:
                    reward.Count = At(Data.BonusValues, day);
                    break;
            }
            DayRewards.Add(reward);
        }
    }

    /// <summary>
    /// The text of one day's reward, e.g. "500 Gold" or a card's name.
    /// </summary>
    public static string GetRewardText(EventRewardBase reward)
    {
        switch ((EventDailyBonusType)reward.Type)
        {
            case EventDailyBonusType.Gold:
                return UtilityLocalize.GetClientTextMessage(MessageKey.LOGIN_BONUS_GOLD, "value", reward.Count);
            case EventDailyBonusType.FriendPoint:
                return UtilityLocalize.GetClientTextMessage(MessageKey.LOGIN_BONUS_FP, "value", reward.Count);
            case EventDailyBonusType.CubeTicket:
                return UtilityLocalize.GetClientTextMessage(MessageKey.COMMODITY_TICKET_GACHA) + " x" + reward.Count;
            case EventDailyBonusType.Card:
                CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(reward.Number);
                return cardData != null ? cardData.GetFullName() : string.Empty;
            case EventDailyBonusType.Item:
                ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(reward.Number);
                return (itemData != null ? itemData.Name : string.Empty) + " x" + reward.Count;
        }
        return string.Empty;
    }

    private static int At(int[] values, int index)
    {
        return (values != null && index < values.Length) ? values[index] : 0;
    }
}
