/*
 * Carries two login ids as serializable data: one user's and a target user's.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleWebSocketLogSub
    {
        public string LoginId { get; set; }
        public string TargetLoginId { get; set; }
    }
}
