/*
 * Item definitions, per-user item holdings and wrappers over an item's FunctionArgs. ItemData
 * answers visibility, ticket and name questions from its own fields, and the server subclasses add
 * reward and craft data. UserItemData and its subclasses carry a number and a stack count. The
 * decorators read FunctionArgs positions through GetFunctionArgValue, so an absent argument reads
 * as 0.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class ItemData
    {
        public int Number { get; set; }
        public int Cash { get; set; }

        public ItemType ItemType { get; set; }

        public int[] FunctionArgs { get; set; }

        public int Usable { get; set; }
        public int MaxStack { get; set; }
        public int ItemOrder { get; set; }
        public int Cost { get; set; }

        public string Name { get; set; }
        public string NameForPopup { get; set; }
        public string Desc { get; set; }
        public string NortatorItemId { get; set; }
        public string Icon { get; set; }
        public string ResultText { get; set; }
        public string ArgText { get; set; }

        /// <summary>
        /// Casts the raw number to ItemIconEnum and accepts only the five ticket members listed, so
        /// it relies on item numbers matching those enum values.
        /// </summary>
        public static bool IsTicket(int itemNumber)
        {
            var itemIconNum = (ItemIconEnum)itemNumber;
            return (itemIconNum == ItemIconEnum.TicketGacha ||
                itemIconNum == ItemIconEnum.TicketAGacha ||
                itemIconNum == ItemIconEnum.TicketWBoss ||
                itemIconNum == ItemIconEnum.TicketRevive ||
                itemIconNum == ItemIconEnum.TicketGoldGacha);
        }

        /// <summary>
        /// Invisible types take priority over everything else. Of the remaining types only Worn
        /// gets its own visibility, and all others are Normal.
        /// </summary>
        public ItemVisibleType GetVisibleType()
        {
            if (IsInvisibleItem())
            {
                return ItemVisibleType.None;
            }

            switch (ItemType)
            {
            case ItemType.Worn:
                return ItemVisibleType.Worn;

            default:
                return ItemVisibleType.Normal;
            }
        }

        /// <summary>
        /// Ten item types, None among them, are hidden; any other type is visible.
        /// </summary>
        public bool IsInvisibleItem()
        {
            switch (ItemType)
            {
                case ItemType.CashGive:
                case ItemType.Cash:
                case ItemType.Fp:
                case ItemType.CardPiece:
                case ItemType.Money:
                case ItemType.WorldBossBuff:
                case ItemType.Emblem:
                case ItemType.ShopItem:
                case ItemType.BoxOpen:
                case ItemType.None:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Appends "_mini" to Icon; a null Icon yields just "_mini".
        /// </summary>
        public string GetMiniIconName()
        {
            return Icon + "_mini";
        }

        /// <summary>
        /// Returns 0 when FunctionArgs is null or shorter than index + 1, so a caller cannot tell a
        /// missing argument from a stored 0. Example: FunctionArgs {7, 30} gives 30 for index 1 and
        /// 0 for index 2.
        /// </summary>
        public int GetFunctionArgValue(int index)
        {
            if (FunctionArgs == null || FunctionArgs.Length <= index) return 0;

            return FunctionArgs[index];
        }

        /// <summary>
        /// Prefers NameForPopup when it is non-empty, otherwise returns Name.
        /// </summary>
        public string GetNameForPopup()
        {
            if (string.IsNullOrEmpty(NameForPopup) == false) return NameForPopup;
            return Name;
        }

        /// <summary>
        /// Copies only the four text fields from a localized copy; number, type, icon, costs and
        /// ArgText keep their values.
        /// </summary>
        public void ApplyLocalizationData(ItemData data)
        {
            Name = data.Name;
            NameForPopup = data.NameForPopup;
            Desc = data.Desc;
            ResultText = data.ResultText;
        }
    }

    [JsonSerializeDisable]
    public class ItemDataServer : ItemData
    {
        public int[] RewardCategory { get; set; }

        /// <summary>
        /// The &amp;&amp; short-circuit means FunctionArgs is read only for CraftMaterial items.
        /// For those items, a first argument of -1 makes the item not craftable.
        /// </summary>
        public bool IsCraftable()
        {
            return ItemType == ItemType.CraftMaterial && FunctionArgs[0] != -1;
        }
    }

    [JsonSerializable]
    public class UserCustomItemData : UserItemData
    {
        public string Name { get; set; }
        public string Desc { get; set; }
    }

    [JsonSerializable]
    public class UserItemData
    {
        public UserItemData() { }

        /// <summary>
        /// Copies Number and Stack from another holding.
        /// </summary>
        public UserItemData(UserItemData data)
        {
            Number = data.Number;
            Stack = data.Stack;
        }

        public int Number { get; set; }
        public int Stack { get; set; }
    }

    [JsonSerializeDisable]
    public class UserItemDataServer : UserItemData
    {
        /// <summary>
        /// Server-side link from a holding to its item definition; it stays null until assigned.
        /// </summary>
        public ItemData ItemData = null;
    }

    [JsonSerializeDisable]
    public class MixItemData
    {
        public UserItemData UserItemData = null;
        public ItemData ItemData = null;
    }

    [JsonSerializable]
    public class RewardItemData : UserItemData
    {
        public RewardItemData() { }

        /// <summary>
        /// Copies Number and Stack from the holding; Count stays 0 until set.
        /// </summary>
        public RewardItemData(UserItemData data)
        {
            Number = data.Number;
            Stack = data.Stack;
        }
        public int Count { get; set; }
    }

    [JsonSerializable]
    public class NortatorItemData
    {
        public string Price { get; set; }
        public string ItemType { get; set; }
        public string GameID { get; set; }
        public string ItemID { get; set; }
        public string MarketItemID { get; set; }
        public string PriceTier { get; set; }
        public string PriceCash { get; set; }
    }

    /// <summary>
    /// Wraps an ItemData and exposes its FunctionArgs by position. The explicit cast returns the
    /// same wrapped instance.
    /// </summary>
    public class ItemDataDecorator
    {
        private readonly ItemData _decoratee;

        public ItemDataDecorator(ItemData decoratee)
        {
            _decoratee = decoratee;
        }

        public int GetFunctionArg(int index)
        {
            return _decoratee.GetFunctionArgValue(index);
        }

        public static explicit operator ItemData(ItemDataDecorator decorator)
        {
            return decorator._decoratee;
        }
    }

    public class WornCardDecorator : ItemDataDecorator
    {
        public WornCardDecorator(ItemData decoratee) : base(decoratee)
        {
        }

        /// <summary>
        /// Position 0 is read as the reward index and position 1 as the hatch minute; a missing
        /// position reads as 0.
        /// </summary>
        public int GetRewardIndex()
        {
            return GetFunctionArg(0);
        }

        public int GetHatchMinute()
        {
            return GetFunctionArg(1);
        }

        /// <summary>
        /// Reads position 4: codes 1 to 4 map to the four factions, and anything else, including a
        /// missing value, maps to None.
        /// </summary>
        public CardFactionType GetFaction()
        {
            switch (GetFunctionArg(4))
            {
                case 1: return CardFactionType.Eastern;
                case 2: return CardFactionType.Western;
                case 3: return CardFactionType.SF;
                case 4: return CardFactionType.Mystery;
                default: return CardFactionType.None;
            }
        }

        /// <summary>
        /// Reads position 5: codes 1 to 4 mirror the faction codes, and 8 and 9 pick the two
        /// special reward images. Codes 5 to 7, or any other value, give None.
        /// </summary>
        public WornCardImageType GetImageIndex()
        {
            switch (GetFunctionArg(5))
            {
                case 1: return WornCardImageType.Eastern;
                case 2: return WornCardImageType.Western;
                case 3: return WornCardImageType.SF;
                case 4: return WornCardImageType.Mystery;
                case 8: return WornCardImageType.SpecialReward;
                case 9: return WornCardImageType.SpecialRewardPlus;
                default: return WornCardImageType.None;
            }
        }
    }
}
