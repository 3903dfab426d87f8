namespace Shared.DataClass
{
    /// <summary>
    /// Zero means the gacha role does not matter. SRPlus is a rarity pool, not a role.
    /// </summary>
    public enum GachaRoleType {
        None = 0,         // 전직 무관
        Tanker = 1,          // 탱커
        Healer = 2,        // 힐러
        Dealer = 3,         // 딜러
        SRPlus = 4,      // 슈퍼레어+
    }
}
