/*
 * One reward given as a box type, a number and a count.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class RefinedRewardBoxData
    {
        public RewardBoxType Type { get; set; }
        public int Number { get; set; }
        public int Count { get; set; }
    }
}
