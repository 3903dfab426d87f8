using System.Collections.Generic;

/// <summary>
/// The season's boosted cards, as login and cardrefresh report them: episode and season cards
/// (boosted) and the point-plus and point cards. Clear, then set each list in turn.
/// The readers (GetPointBonusRate, which takes CommonTableData) go in another part of this class.
/// </summary>
public partial class BoostCardManager
{
	private readonly HashSet<int> _boostCards = new HashSet<int>();
	private readonly HashSet<int> _pointPlusCards = new HashSet<int>();
	private readonly HashSet<int> _pointCards = new HashSet<int>();

	public void Clear()
	{
		_boostCards.Clear();
		_pointPlusCards.Clear();
		_pointCards.Clear();
	}

	/// <summary>
	/// Adds to the boosted cards; a null list adds none.
	/// </summary>
	public void SetBoostCardData(int[] cardNumbers)
	{
		if (cardNumbers != null) {
			_boostCards.UnionWith(cardNumbers);
		}
	}

	public void SetPointCardData(int[] pointPlusCardNumbers, int[] pointCardNumbers)
	{
		if (pointPlusCardNumbers != null) {
			_pointPlusCards.UnionWith(pointPlusCardNumbers);
		}
		if (pointCardNumbers != null) {
			_pointCards.UnionWith(pointCardNumbers);
		}
	}
}
