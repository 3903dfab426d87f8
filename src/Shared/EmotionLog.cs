/// <summary>
/// The kind of an emotion a gacha-room member sends; also the kind of an EmotionData line.
/// </summary>
[JsonSerializable]
public enum EmotionLogType
{
	None,
	Question,
	Exclamation,
	Consideration,
}

/// <summary>
/// What happens in a gacha room; sent by name in GachaActionLog.LogType.
/// </summary>
[JsonSerializable]
public enum GachaActionType
{
	None,
	Join,
	Ready,
	Start,
	ShowCard,
	SkipCard,
	End,
	Leave,
}

/// <summary>
/// An emotion or chat line a member sends to the gacha room (GachaRoomLog.EmotionLog).
/// </summary>
[JsonSerializable]
public class EmotionLog
{
	public string SenderId { get; set; }
	public string SenderNick { get; set; }
	public int SenderEliteGrade { get; set; }
	public EmotionLogType LogType { get; set; }
	public string Message { get; set; }
	public int OwnerCp { get; set; }
}
