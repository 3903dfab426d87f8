/*
 * One member's elite deck: active and passive cards, base and total attack and HP, role and an
 * active flag. Unlike the other elite messages, it is not a battle log entry itself.
 * WebSocketEliteMemberChange carries it.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketEliteDeckChange
    {
        public string LoginId { get; set; }
        public UserCardDataBattle[] Active { get; set; }
        public UserCardDataBattle[] Passive { get; set; }
        public long BaseAtk { get; set; }
        public long BaseHp { get; set; }
        public long TotalAtk { get; set; }
        public long TotalHp { get; set; }
        public CardRoleType Role { get; set; }
        public bool IsActive { get; set; }
    }
}
