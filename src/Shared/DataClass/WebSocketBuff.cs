/*
 * Battle log message that carries one UserBuffData for a member.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketBuff : BattleWebSocketLogSub
    {
        public UserBuffData UserBuffData { get; set; }
    }
}
