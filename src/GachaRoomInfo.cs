/*
 * Gacha room state holding owner, observer ids, role type and cards. The constructor sets
 * MileageIndex and LastBonusIndex to -1, so a new instance does not start at index 0.
 */
using Shared;
using Shared.DataClass;

[JsonSerializable]
public class GachaRoomInfo
{
    public GachaRoomInfo()
    {
        MileageIndex = -1;
        LastBonusIndex = -1;
    }

    /// <summary>
    /// 共有オブジェクト
    /// </summary>
    public string OwnerId { get; set; }
    public string[] ObserverIds { get; set; }
    public GachaRoleType GachaRoleType { get; set; }

    public GachaRoomCardInfo[] CardInfos { get; set; }

    #region マイレージ

    public int MileageIndex { get; set; }
    #endregion

    #region IDアイテム

    public int LastBonusIndex { get; set; }
    #endregion
}
