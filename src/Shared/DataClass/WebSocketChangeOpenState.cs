/*
 * Battle log message carrying whether the battle is now opened.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketChangeOpenState : BattleWebSocketLogSub
    {
        public bool Opened { get; set; }
    }
}
