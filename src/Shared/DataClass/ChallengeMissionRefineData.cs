/*
 * Plain serializable record for one challenge mission; it nests user data, monster skill numbers,
 * rewards and rules, which use the sibling data classes.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class ChallengeMissionRefineData
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public ChallengeMissionType Type { get; set; }
        public int Difficulty { get; set; }
        public int LimitLevel { get; set; }
        public int PrevMissionIndex { get; set; }
        public ChallengeUserRefineData UserData { get; set; }
        public int MonsterIndex { get; set; }
        public int[] MonsterSkill { get; set; }
        /// <summary>
        /// Each entry can be turned into a RefinedRewardBoxData by calling its own conversion
        /// method.
        /// </summary>
        public ChallengeRewardData[] Reward { get; set; }
        public ChallengeRuleRefineData[] Rule { get; set; }
    }
}
