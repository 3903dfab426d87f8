/*
 * Holds one entry's JSON-serializable battle setup for a challenge: its active and passive cards,
 * whether the passive leader is used, its role, and its base and total hp and attack.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class ChallengeUserRefineData
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public bool UsePassiveLeader { get; set; }
        public UserCardDataBattle[] ActiveCard { get; set; }
        public UserCardDataBattle[] PassiveCard { get; set; }
        public CardRoleType Role { get; set; }
        public int BaseHp { get; set; }
        public int BaseAtk { get; set; }
        public long TotalHp { get; set; }
        public long TotalAtk { get; set; }
    }
}
