/*
 * One party member's battle state as sent to the other members, carried by the party and elite
 * member-change messages. It holds buffs, two sets of skill cool times, current, maximum and
 * shield HP, integer rates, role, level, the shown card and identity.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserBattleDataTransfer
    {
        public UserBuffData[] UserBuffData { get; set; }
        public UserSkillData[] UserSkillDataGroup { get; set; }
        public UserSkillData[] UserSkillData { get; set; }
        public long CurHp { get; set; }
        public long MaxHp { get; set; }
        public long ShieldHp { get; set; }
        public int AtkRate { get; set; }
        public int HpRate { get; set; }
        public int HealRate { get; set; }
        public int DamageRate { get; set; }
        public CardRoleType Role { get; set; }
        public int Level { get; set; }
        public ShowCardInfo CardInfo { get; set; }
        public string NickName { get; set; }
        public int AvatarSkinIndex { get; set; }
        public bool OpenUser { get; set; }
        public string LoginId { get; set; }
        public bool Dummy { get; set; }
    }
}
