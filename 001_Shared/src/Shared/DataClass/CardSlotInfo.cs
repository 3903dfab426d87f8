namespace Shared.DataClass
{
    [JsonSerializable]
    public class CardSlotInfo
    {
        public CardSlotInfo()
        {
        }

        public CardSlotInfo(UserCardInfo userCardInfo)
        {
            SlotIndex = userCardInfo.SlotIndex;
            CardNumber = userCardInfo.CardNumber;
            CreatedTimeMs = userCardInfo.CreatedTimeMs;
        }

        public int SlotIndex { get; set; }
        public int CardNumber { get; set; }
        public long CreatedTimeMs { get; set; }
    }
}
