namespace Shared.DataClass
{
    [JsonSerializable]
    public class EndlessAreaUserInfo
    {
        public int Index { get; set; }
        public long MonsterHp { get; set; }
        public long RestUserHp { get; set; }
        public long MaxUserHp { get; set; }
        public int LifeCount { get; set; }
        public bool Completed { get; set; }
        public bool MessagePost { get; set; }

        /// <summary>
        /// True while the rest hp is the full hp (or no hp was given).
        /// </summary>
        public bool IsMaxHp()
        {
            return MaxUserHp <= 0 || RestUserHp >= MaxUserHp;
        }

        /// <summary>
        /// The rest hp as a share of the full hp, and that share of a deck's total hp.
        /// </summary>
        public void GetUserHpValue(long totalHp, out double hpPercent, out long currentHp)
        {
            hpPercent = MaxUserHp > 0 ? (double)RestUserHp / MaxUserHp : 1.0;
            currentHp = (long)(totalHp * hpPercent);
        }
    }
}
