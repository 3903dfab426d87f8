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
}
