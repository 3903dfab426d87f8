/// <summary>
/// The bits of AccountInfo.AccountFlag, by bit index (as Shared.DataClass.AccountFlagType numbers
/// them): SetName is on once the player has chosen a nickname.
/// </summary>
public enum AccountFlag
{
	SetName = 1,
}
