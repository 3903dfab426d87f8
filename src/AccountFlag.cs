/// <summary>
/// The bits of AccountInfo.AccountFlag, by bit index (bit i is Shared.DataClass.AccountFlagType's
/// value 1 << i): SetName is on once the player has chosen a nickname.
/// </summary>
public enum AccountFlag
{
	SetName = 0,
}
