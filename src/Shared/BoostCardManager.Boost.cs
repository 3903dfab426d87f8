/// <summary>
/// The boosted-card reader that BuildCardInfo.CheckApplyBoost needs out of battle.
/// </summary>
public partial class BoostCardManager
{
	public bool IsBoostCard(int cardNumber)
	{
		return _boostCards.Contains(cardNumber);
	}
}
