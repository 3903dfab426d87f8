/*
 * Pairs a card number with an int named CollectionBit for that card.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class CardCollection
    {
        public int CardNumber { get; set; }
        public int CollectionBit { get; set; }
    }
}
