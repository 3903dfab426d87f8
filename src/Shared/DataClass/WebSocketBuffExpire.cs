/*
 * Battle log message naming the expired buff by its BuffIndex.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketBuffExpire : BattleWebSocketLogSub
    {
        public int BuffIndex { get; set; }
    }
}
