namespace Shared.DataClass
{
    [JsonSerializable]
    public class CardSlotInfo
    {
        public int SlotIndex { get; set; }
        public int CardNumber { get; set; }
        public long CreatedTimeMs { get; set; }
    }
}
