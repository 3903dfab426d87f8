/*
 * Holds two int arrays for a deck, one of active indices and one of passive indices.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class CardDeckInfo
    {
        public int[] ActiveIndices { get; set; }
        public int[] PassiveIndices { get; set; }
    }
}
