using System.Linq;
using Shared.DataClass;

/// <summary>
/// The player's friends by login id, as login reports them.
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
	/// refreshStatViewer has the stat views show the new friend count.
	/// </summary>
	public bool RemoveInfo(string loginId, bool refreshStatViewer)
	{
		bool removed = RemoveInfo(loginId);
		if (removed && refreshStatViewer)
		{
			PersistentScene.Static.SetStat(StatType.FriendCount, 0);
		}
		return removed;
	}
}
