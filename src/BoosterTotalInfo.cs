using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
/// The boosters running now, one a type (from login, myinfodetail, and item use); each Value is a
/// percent bonus.
/// </summary>
public class BoosterTotalInfo
{
	private readonly Dictionary<BoosterType, BoosterInfo> _boosters = new Dictionary<BoosterType, BoosterInfo>();

	public BoosterTotalInfo()
	{
	}

	public BoosterTotalInfo(BoosterInfo[] boosterInfos)
	{
		if (boosterInfos == null)
		{
			return;
		}
		foreach (BoosterInfo boosterInfo in boosterInfos)
		{
			Add(boosterInfo, true);
		}
	}

	/// <summary>
	/// Takes a booster in; overwrite replaces a running one of the same type.
	/// </summary>
	public void Add(BoosterInfo boosterInfo, bool overwrite)
	{
		if (boosterInfo == null || (!overwrite && _boosters.ContainsKey(boosterInfo.BoosterType)))
		{
			return;
		}
		_boosters[boosterInfo.BoosterType] = boosterInfo;
	}

	/// <summary>
	/// The running booster of the type, or null.
	/// </summary>
	public BoosterInfo Get(BoosterType boosterType)
	{
		BoosterInfo boosterInfo;
		return _boosters.TryGetValue(boosterType, out boosterInfo) ? boosterInfo : null;
	}

	/// <summary>
	/// The percent bonus of the type; 0 when none runs.
	/// </summary>
	public int GetValue(BoosterType boosterType)
	{
		BoosterInfo boosterInfo = Get(boosterType);
		return boosterInfo != null ? boosterInfo.Value : 0;
	}

	/// <summary>
	/// The deck's maximum cost raised by the Cost booster's percent: 50 with 20 gives 60.
	/// </summary>
	public int GetBoostedMaxCost(int maxCost)
	{
		return maxCost + maxCost * GetValue(BoosterType.Cost) / 100;
	}
}
