/*
 * Serializable rule record holding an index, an update type and a count.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserChallengeRuleData
    {
        public int Index { get; set; }
        public ChallengeRuleUpdateType Type { get; set; }
        public int Count { get; set; }
    }
}
