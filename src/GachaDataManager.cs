/*
 * Holds shared state for one gacha room: room info, counts, recorded values, joined users keyed by
 * string, and the WebSocket host for result notices. IsOwner reads the room info together with the
 * logged-in account.
 */
using System.Collections.Generic;

public class GachaDataManager
{
    /// <summary>
    /// ガチャルーム情報
    /// </summary>
    public GachaRoomInfo GachaRoomInfo;

    /// <summary>
    /// 参加人数
    /// </summary>
    public int CardCount;

    /// <summary>
    /// VP値記録
    /// </summary>
    public List<int> ProcessVpValue = new List<int>();

    public Dictionary<string, GachaJoinedUser> JoinedUserDic = new Dictionary<string, GachaJoinedUser>();

    /// <summary>
    /// ガチャの結果通知のWebSocket通信先
    /// </summary>
    public string WebSocketHost;

    /// <summary>
    /// ルームの管理者判定
    /// </summary>
    public bool IsOwner()
    {
        // Ownership is false until room info has been set. After that, it is true only when the
        // room's OwnerId equals the current account's LoginId.
        if (GachaRoomInfo == null)
        {
            return false;
        }

        if (GachaRoomInfo.OwnerId != PersistentScene.Static.AccountInfo.LoginId)
        {
            return false;
        }

        return true;
    }
}
