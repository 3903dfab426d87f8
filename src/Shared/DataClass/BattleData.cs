/*
 * The serializable description of one battle: its type, owner, id and host, the monster with its
 * level and HP, its timing, role counts and presentation. IsPartyBattle groups four BattleType
 * values, and IsSpeakAble reuses it.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleData
    {
        public BattleType Type { get; set; }
        public string OwnerLoginId { get; set; }
        public long BattleId { get; set; }
        public string Host { get; set; }
        public ShowCardInfo OwnerCardInfo { get; set; }
        public int MonsterNumber { get; set; }
        public int Level { get; set; }
        public long CurHp { get; set; }
        public long MaxHp { get; set; }
        public long RegisterTimeMs { get; set; }
        public long LimitTimeMs { get; set; }
        public short[] RoleCount { get; set; }
        public int UserCount { get; set; }
        public string BattleImage { get; set; }
        public MonsterBgmType BgmType { get; set; }
        public int BattleLogCount { get; set; }

        /// <summary>
        /// Battles other users can join.
        /// </summary>
        public bool IsPartyBattle()
        {
            // Summon, WorldBoss, Elite and EliteWait return true; every other BattleType returns
            // false.
            return Type == BattleType.Summon || Type == BattleType.WorldBoss ||
                Type == BattleType.Elite || Type == BattleType.EliteWait;
        }

        /// <summary>
        /// The ready-room chat is for party battles.
        /// </summary>
        public bool IsSpeakAble()
        {
            // Changing the set in IsPartyBattle changes this result too.
            return IsPartyBattle();
        }
    }
}
