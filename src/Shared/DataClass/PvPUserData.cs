/*
 * PvP tuning row with a level offset and attack, HP, heal and cool time rates, identified by
 * Index.
 */
namespace Shared.DataClass
{
    using System;

    public class PvPUserData
    {
        public PvPUserData() { }

        public int Index { get; set; }
        public int LevelOffset { get; set; }
        public int AttackRate { get; set; }
        public int HpRate { get; set; }
        public int HealRate { get; set; }
        public int CoolTimeRate { get; set; }
    }
}
