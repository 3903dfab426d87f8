using System.Linq;
using Shared;
using Shared.DataClass;

/// <summary>
/// ミッション情報
/// </summary>
public class UserMissionInfoList : BaseInfoList<int, UserMissionInfo>
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public UserMissionInfoList()
    {
    }

    /// <summary>
    /// ミッション情報を取得します。
    /// </summary>
    /// <param name="missionId">ミッション情報ID</param>
    /// <returns>取得できるミッション情報</returns>
    public UserMissionInfo GetInfo(int missionId)
    {
        // Returns the first entry with this id, or the type's default when no entry matches.
        return InfoList.FirstOrDefault(infoData => infoData.MissionId == missionId);
    }

    /// <summary>
    /// ミッション情報を削除します
    /// </summary>
    /// <param name="missionId">ミッション情報ID</param>
    public override bool RemoveInfo(int missionId)
    {
        // RemoveAll deletes every entry with the id, so duplicates all go at once; true means at
        // least one was removed.
        var removeResult = InfoList.RemoveAll(infoData => infoData.MissionId == missionId) > 0;
        return removeResult;
    }


    /// <summary>
    /// ミッション情報を削除します。
    /// </summary>
    /// <param name="infoId">ミッション情報ID</param>
    /// <param name="refreshStatViewer">リフレッシュするか（true:リフレッシュする）</param>
    public bool RemoveInfo(int infoId, bool refreshStatViewer)
    {
        bool result = RemoveInfo(infoId);
        if (result && refreshStatViewer)
        {
        }
        return result;
    }

    /// <summary>
    /// ミッションを更新します。
    /// </summary>
    public void UpdateInfo(UserMissionInfo data)
    {
        // Removing before adding keeps one entry per id. Adding first would let the removal delete
        // the new entry too. With no existing entry this acts as a plain add.
        RemoveInfo(data.MissionId);
        AddInfo(data);
    }

    /// <summary>
    /// ミッション情報が存在するかチェックします。
    /// </summary>
    /// <param name="missionId">ミッション情報ID</param>
    /// <returns>情報が存在するか（true:存在する/false:存在しない）</returns>
    public override bool CheckInfoExist(int missionId)
    {
        return InfoList.Any(infoData => infoData.MissionId == missionId);
    }
}
