/*
 * Party member change: the member's battle state, a greeting message and the new owner's FP.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketPartyMemberChange : BattleWebSocketLogSub
    {
        public UserBattleDataTransfer UserData { get; set; }
        public string GreetMessage { get; set; }
        public int NewOwnerFp { get; set; }
    }
}
