/*
 * Gacha room action entry with sender, type, value and card; IsFpReceived is true only when Value
 * is exactly 1, so 0 or 2 give false.
 */
using Shared;
using Shared.DataClass;

[JsonSerializable]
public class GachaActionLog
{
    public string SenderId { get; set; }
    public GachaActionType LogType { get; set; }
    public int Value { get; set; }
    public string SenderNick { get; set; }
    public ShowCardInfo CardInfo { get; set; }

    public GachaActionLog()
    {
    }

    public bool IsFpReceived()
    {
        return Value == 1;
    }
}
