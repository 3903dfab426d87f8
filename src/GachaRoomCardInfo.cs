/*
 * Card entry for a gacha room, built empty or by copying CardNumber into Number, plus Level and
 * SpeicialView, from a UserCardInfo.
 */
using Shared;
using Shared.DataClass;

/// <summary>
/// カード自体にメソッドがないと階層型にできないためクラス化
/// </summary>

[JsonSerializable]
public class GachaRoomCardInfo
{
    public GachaRoomCardInfo()
    {
    }

    public GachaRoomCardInfo(UserCardInfo userCardInfo)
    {
        Number = userCardInfo.CardNumber;
        Level = userCardInfo.Level;
        SpeicialView = userCardInfo.SpeicialView;
    }

    public int Number { get; set; }
    public int Level { get; set; }
    public bool SpeicialView { get; set; }
}
