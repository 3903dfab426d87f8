using System.Linq;
using Shared.DataClass;

/// <summary>
/// The player's friends, as login reports them.
/// </summary>
public class FriendInfoList : BaseInfoList<string, FriendInfo>
{
	public FriendInfo GetInfo(string loginId)
	{
		return InfoList.FirstOrDefault(friend => friend != null && friend.LoginId == loginId);
	}

	public override bool CheckInfoExist(string loginId)
	{
		return GetInfo(loginId) != null;
	}

	public override bool RemoveInfo(string loginId)
	{
		return InfoList.RemoveAll(friend => friend != null && friend.LoginId == loginId) > 0;
	}

	/// <summary>
	/// With refreshStat, a removal also refreshes the friend count shown.
	/// </summary>
	public bool RemoveInfo(string loginId, bool refreshStat)
	{
		bool result = RemoveInfo(loginId);
		if (result && refreshStat)
		{
			PersistentScene.Static.SetStat(StatType.FriendCount);
		}
		return result;
	}
}
