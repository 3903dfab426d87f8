/*
 * A serializable battle reward. It holds the MVP flag, exp and money with their base and bonus
 * gains, and level-up info. It also holds reward cards and items, deck card exp, and Sp. Event
 * points, Fp and elite points each come as a value plus a gain, followed by the elite clear time,
 * grade and emblem.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleReward
    {
        public bool Mvp { get; set; }
        public long Exp { get; set; }
        public long BaseGainExp { get; set; }
        public long BonusGainExp { get; set; }
        public LevelUpInfo LevelUpInfo { get; set; }
        public long Money { get; set; }
        public long BaseGainMoney { get; set; }
        public long BonusGainMoney { get; set; }
        public UserCardInfo[] RewardCardInfos { get; set; }
        public RewardItemData[] RewardItemDatas { get; set; }
        public ExpRewardUserCardInfo[] DeckCardInfos { get; set; }
        public TimeStatInfo Sp { get; set; }
        public long EventPoint { get; set; }
        public long GainEventPoint { get; set; }
        public long Fp { get; set; }
        public long GainFp { get; set; }
        public long ElitePoint { get; set; }
        public long GainElitePoint { get; set; }
        public int EliteClearTimeMs { get; set; }
        public int EliteClearGrade { get; set; }
        public int EmblemIndex { get; set; }
    }
}
