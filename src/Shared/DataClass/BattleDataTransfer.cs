/*
 * The serializable bundle a battle start returns. It holds the BattleData, the users' data and the
 * enemy's, and the active and passive battle cards. It also holds the revive cost and remaining
 * count, boost cards, the open state with its login id and times, party deck info, away users,
 * buffs, and challenge mission data and rules.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleDataTransfer
    {
        public BattleData BattleData { get; set; }
        public UserBattleDataTransfer[] UserData { get; set; }
        public UserBattleDataTransfer EnemyData { get; set; }
        public UserCardDataBattle[] ActiveBattleCard { get; set; }
        public UserCardDataBattle[] PassiveBattleCard { get; set; }
        public bool Started { get; set; }
        public int ReviveCost { get; set; }
        public int ReviveLeftCount { get; set; }
        public int[] BoostCard { get; set; }
        public OpenState OpenState { get; set; }
        public string OpenLoginId { get; set; }
        public long OpenTimeMs { get; set; }
        public long WaitTimeMs { get; set; }
        public int CostOpenBp { get; set; }
        public WebSocketEliteDeckChange[] PartyDeckInfo { get; set; }
        public bool CheckParty { get; set; }
        public string[] AwayUser { get; set; }
        public int[] BuffNumber { get; set; }
        public ChallengeMissionRefineData ChallengeMissionData { get; set; }
        public UserChallengeRuleData[] UserRuleData { get; set; }
    }
}
