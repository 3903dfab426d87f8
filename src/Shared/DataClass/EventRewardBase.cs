/*
 * A reward given as an int type, a number and a count.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EventRewardBase
    {
        public int Type { get; set; }
        public int Number { get; set; }
        public int Count { get; set; }
    }
}
