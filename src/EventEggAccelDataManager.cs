/// <summary>
/// The egg-acceleration counts and costs the server last reported (accelegginfo, accelegg,
/// dailycheck).
/// </summary>
public class EventEggAccelDataManager
{
	private int[] _eggAccelFpCosts = new int[0];

	public int BasicEggAccelCount { get; set; }

	public int MaxEggAccelCount { get; set; }

	public void SetEggAccelFpCostList(int[] eggAccelFpCosts)
	{
		_eggAccelFpCosts = eggAccelFpCosts ?? new int[0];
	}

	/// <summary>
	/// The cost of the next try: the list is read by the number of tries already used (maximum
	/// minus remaining), the last entry serving beyond its end; 0 with no list.
	/// </summary>
	public int GetEggAccelFpCostByRemainAccelCount(int remainAccelCount)
	{
		if (_eggAccelFpCosts.Length == 0)
		{
			return 0;
		}
		int usedCount = System.Math.Max(MaxEggAccelCount - remainAccelCount, 0);
		return _eggAccelFpCosts[System.Math.Min(usedCount, _eggAccelFpCosts.Length - 1)];
	}
}
