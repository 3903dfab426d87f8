/*
 * A serializable per-user battle report line: the user's card and nickname, a Damage value and a
 * Count.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleReport
    {
        public ShowCardInfo CardInfo { get; set; }
        public string UserNickName { get; set; }
        public int Damage { get; set; }
        public int Count { get; set; }
    }
}
