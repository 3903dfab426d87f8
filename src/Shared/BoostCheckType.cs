/// <summary>
/// Which season boost a card's shown stats take: the one that always applies, the one in battle,
/// or none.
/// </summary>
public enum BoostCheckType
{
	None,
	CheckPersistent,
	CheckBattle,
	Unapply,
}
