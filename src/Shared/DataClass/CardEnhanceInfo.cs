/*
 * Pairs a card's level and enhance count from before an enhance with the resulting card and the
 * deck number and slot reported with it.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class CardEnhanceInfo
    {
        public int PrevLevel { get; set; }
        public int PrevEnhanceCount { get; set; }
        public UserCardInfo CardInfo { get; set; }
        public int ResultDeckNo { get; set; }
        public int ResultDeckSlot { get; set; }
    }
}
