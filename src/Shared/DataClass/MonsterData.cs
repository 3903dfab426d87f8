/*
 * Monster definition with names and level-scaled stats. HP, attack and time limit are each linear
 * in level, computed from pairs of stored values through static helpers that callers can also use
 * directly. ApplyLocalizationData replaces only the name and reward description texts.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class MonsterData
    {
        public int Number { get; set; }
        public string FamilyName { get; set; }
        public string GivenName { get; set; }
        public int Sex { get; set; }
        public int Faction { get; set; }

        public long LimitTimeMsBase { get; set; }
        public long LimitTimeMsOffset { get; set; }

        public long NormalHpv1 { get; set; }
        public long NormalHpv2 { get; set; }
        public int NormalAtkv1 { get; set; }
        public int NormalAtkv2 { get; set; }

        public int ImageIndex { get; set; }
        public int ImageGrade { get; set; }
        public int ImageWidth { get; set; }
        public int ImageHeight { get; set; }
        public int ImageOffsetX { get; set; }
        public int ImageOffsetY { get; set; }

        public MonsterBgmType BgmType { get; set; }
        public string[] BattleImage { get; set; }
        public string SpineResource { get; set; }
        public float[] SpineScale { get; set; }
        public int[] SpineOffset { get; set; }

        public string AiScript { get; set; }

        public int[] Role { get; set; }
        public int[] RoleDescTanker { get; set; }
        public int[] RoleDescHealer { get; set; }
        public int[] RoleDescDealer { get; set; }

        public int HardModeCategory { get; set; }
        public int HardModeGrade { get; set; }

        public string NormalRewardDesc { get; set; }
        public string SpecialRewardDesc { get; set; }

        public void ApplyLocalizationData(MonsterData monsterData)
        {
            FamilyName = monsterData.FamilyName;
            GivenName = monsterData.GivenName;
            NormalRewardDesc = monsterData.NormalRewardDesc;
            SpecialRewardDesc = monsterData.SpecialRewardDesc;
        }

        /// <summary>
        /// HP is (level + levelOffset) * growValue, so the first stored value shifts the level
        /// instead of adding a base. Example: level 10, offset 5 and grow 100 give 1500.
        /// </summary>
        public static long GetHpByLevel(int level, long levelOffset, long growValue)
        {
            return (level + levelOffset) * growValue;
        }

        /// <summary>
        /// Attack is baseValue + level * growValue. Example: base 20, level 10 and grow 3 give 50.
        /// </summary>
        public static int GetAtkByLevel(int level, int baseValue, int growValue)
        {
            return baseValue + level * growValue;
        }

        public long GetHp(int level)
        {
            return GetHpByLevel(level, NormalHpv1, NormalHpv2);
        }

        public int GetAttack(int level)
        {
            return GetAtkByLevel(level, NormalAtkv1, NormalAtkv2);
        }

        /// <summary>
        /// Joins family and given name with a space only when FamilyName is non-empty; otherwise
        /// returns GivenName alone.
        /// </summary>
        public string GetFullName()
        {
            if (!string.IsNullOrEmpty(FamilyName))
            {
                return FamilyName + " " + GivenName;
            }
            else
            {
                return GivenName;
            }
        }

        /// <summary>
        /// Null-tolerant form that returns "Unknown" for a null monster.
        /// </summary>
        public static string GetFullName(MonsterData monsterData)
        {
            return (monsterData != null) ? monsterData.GetFullName() : "Unknown";
        }

        /// <summary>
        /// The product level * LimitTimeMsOffset is computed in long. Example: base 60000, offset
        /// 1000 and level 5 give 65000.
        /// </summary>
        public long GetLimitTimeMs(int level)
        {
            return LimitTimeMsBase + (level * LimitTimeMsOffset);
        }

        /// <summary>
        /// Any positive HardModeCategory marks the monster as elite; 0 or a negative value does
        /// not.
        /// </summary>
        public bool IsElite()
        {
            return HardModeCategory > 0;
        }
    }
}
