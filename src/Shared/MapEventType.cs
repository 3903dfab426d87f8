/// <summary>
/// The kind of an event placed on an adventure map tile. Sent by name (Adventure.Response.MapEvenType,
/// DimensionRewardData.MapEventType); the map editor's EventComponent holds it too.
/// </summary>
[JsonSerializable]
public enum MapEventType
{
	None,
	Start,
	BranchStart,
	End,
	Obstacle,
	RecoverSp,
	GetMoney,
	GetExp,
	GetEventPoint,
	EncounterMonster,
	MeetPlayer,
	GetCard,
	GetItem,
	GetItemRandom,
	GetPiece,
	Speak,
	RandomBranch,
}
