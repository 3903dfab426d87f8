/*
 * Elite summon cancel message carrying a time-out flag.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketEliteSummonCancel : BattleWebSocketLogSub
    {
        public bool TimeOut { get; set; }
    }
}
