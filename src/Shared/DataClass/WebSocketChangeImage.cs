/*
 * Battle log message carrying a card number and an evolve value for an image change.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketChangeImage : BattleWebSocketLogSub
    {
        public int Number { get; set; }
        public int Evolve { get; set; }
    }
}
