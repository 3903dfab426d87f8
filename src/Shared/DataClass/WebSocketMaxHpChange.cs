/*
 * Extends WebSocketHpChange with MaxHp and keeps every inherited field.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class WebSocketMaxHpChange : WebSocketHpChange
    {
        public long MaxHp { get; set; }
    }
}
