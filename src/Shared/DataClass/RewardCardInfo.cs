/*
 * Serializable pair of a card number and a count, nothing more.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class RewardCardInfo
    {
        public int Number { get; set; }
        public int Count { get; set; }
    }
}
