namespace Shared.DataClass
{
    [JsonSerializable]
    public class CardSlotInfo
    {
        public CardSlotInfo()
        {
        }

        /// <summary>
        /// No card (an empty material or base place) leaves slot 0, which names no owned card.
        /// </summary>
        public CardSlotInfo(UserCardInfo userCardInfo)
        {
            if (userCardInfo == null)
            {
                return;
            }
            SlotIndex = userCardInfo.SlotIndex;
            CardNumber = userCardInfo.CardNumber;
            CreatedTimeMs = userCardInfo.CreatedTimeMs;
        }

        /// <summary>
        /// A synthesize target: the recipe's index stands in the slot, as the recipe list shows it.
        /// </summary>
        public CardSlotInfo(CardData cardData, CraftUniqueData recipeData)
        {
            SlotIndex = recipeData.Index;
            CardNumber = cardData.Number;
        }

        public int SlotIndex { get; set; }
        public int CardNumber { get; set; }
        public long CreatedTimeMs { get; set; }
    }
}
