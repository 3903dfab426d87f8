/*
 * Serializable record of one card's prior level and evolve values, alongside a card info and a
 * deck number and slot.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class CardEvolveInfo
    {
        public int PrevLevel { get; set; }
        public int PrevEvolveCount { get; set; }
        public long PrevEvolveExp { get; set; }
        public UserCardInfo CardInfo { get; set; }
        public int ResultDeckNo { get; set; }
        public int ResultDeckSlot { get; set; }
    }
}
