/*
 * Holds one serializable battle socket log entry: battle id, sequence number, type and JSON
 * payload.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleWebSocketLog
    {
        public string BattleHashId { get; set; }
        public int Seq { get; set; }
        public BattlwWebSocketLogType Type { get; set; }
        public string JsonValue { get; set; }
    }
}
