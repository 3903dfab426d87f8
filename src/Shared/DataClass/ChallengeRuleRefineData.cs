/*
 * Serializable rule definition that pairs display text with a value type and a count.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class ChallengeRuleRefineData
    {
        public int Index { get; set; }
        public string Text { get; set; }
        public ChallengeValueType ValueType { get; set; }
        public int Count { get; set; }
    }
}
