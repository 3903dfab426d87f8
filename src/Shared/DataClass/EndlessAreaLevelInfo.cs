/*
 * One endless area level: the boss monster number, its level and skills, and the reward boxes
 * given.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class EndlessAreaLevelInfo
    {
        public int Index { get; set; }
        public int BossMonsterNumber { get; set; }
        public int BossLevel { get; set; }
        public int[] BossSkills { get; set; }
        public RefinedRewardBoxData[] RewardInfos { get; set; }
    }
}
