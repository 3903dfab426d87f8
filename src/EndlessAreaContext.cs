using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
/// The endless area as the server last reported it (endlessarea), kept across scene moves.
/// </summary>
public class EndlessAreaContext
{
	private readonly List<EndlessAreaMessage> _messageList = new List<EndlessAreaMessage>();

	public EndlessAreaLevelInfo CurrentEndlessAreaLevelInfo { get; set; }

	public EndlessAreaUserInfo EndlessAreaUserInfo { get; set; }

	public long RecoverCost { get; set; }

	public UserRewardInfo LevelReward { get; set; }

	/// <summary>
	/// Set to ask for the next level with the next endlessarea request.
	/// </summary>
	public bool RequestNextArea { get; set; }

	public List<EndlessAreaMessage> MessageList
	{
		get { return _messageList; }
	}

	public void Reset()
	{
		CurrentEndlessAreaLevelInfo = null;
		EndlessAreaUserInfo = null;
		RecoverCost = 0;
		_messageList.Clear();
	}
}
