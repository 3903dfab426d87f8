/*
 * A battle log message that adds no fields to BattleWebSocketLogSub.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketBattleContinue : BattleWebSocketLogSub
    {
    }
}
