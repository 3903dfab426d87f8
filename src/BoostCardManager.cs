/// <summary>
/// The readers of the boosted-card lists (their data part is Shared/BoostCardManager.cs).
/// </summary>
public partial class BoostCardManager
{
	private const int PointPlusBonusRate = 200;

	private const int PointBonusRate = 100;

	/// <summary>
	/// The point bonus of a card in hundredths (200 shows as 2): point-plus cards 200, point cards
	/// 100, others 0. The common table has no rate of its own for them.
	/// </summary>
	public int GetPointBonusRate(int cardNumber, CommonTableData commonTableData)
	{
		if (_pointPlusCards.Contains(cardNumber))
		{
			return PointPlusBonusRate;
		}
		if (_pointCards.Contains(cardNumber))
		{
			return PointBonusRate;
		}
		return 0;
	}
}
