/*
 * Elite member change: the member's battle state and deck, a greeting and a refresh flag.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketEliteMemberChange : BattleWebSocketLogSub
    {
        public UserBattleDataTransfer UserData { get; set; }
        public WebSocketEliteDeckChange DeckInfo { get; set; }
        public string GreetMessage { get; set; }
        public bool Refresh { get; set; }
    }
}
