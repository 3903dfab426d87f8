/*
 * Server-side monster fields: reward table indexes, passive and mob skills, and a list of
 * background choices.
 */
namespace Shared.DataClass
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [JsonSerializeDisable]
    public class MonsterDataServer : MonsterData
    {
        public int Grade { get; set; }
        public int RewardIndex { get; set; }
        public int RewardIndexCardExp { get; set; }
        public int RewardIndexMoney { get; set; }
        public int RewardIndexEP { get; set; }
        public int RewardIndexEPSummon { get; set; }
        public int RewardIndexElite { get; set; }
        public int RewardIndexFp { get; set; }

        public int[] PassiveSkill { get; set; }
        public List<int> MobSkillIdList = new List<int>();
        public List<int> BackgroundResourceList = new List<int>();

        /// <summary>
        /// Each BackgroundResourceList entry is an index into the inherited BattleImage array, and
        /// one entry is picked through random.Next(0, Count). An empty list returns string.Empty
        /// without calling random.
        /// </summary>
        public string PickBackgroundResource(RandomClass random)
        {
            if (BackgroundResourceList.Count > 0)
            {
                var index = BackgroundResourceList[random.Next(0, BackgroundResourceList.Count)];
                return this.BattleImage[index];
            }
            return string.Empty;
        }
    }
}
