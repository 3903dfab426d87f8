using Shared.DataClass;

/// <summary>
/// Text of a rank for the ranking labels: "none" while there is no rank, else the rank or the
/// top-percent value.
/// </summary>
public static class RankTextBuilder
{
	public static string GetRankText(RankNumberInfo rankInfo)
	{
		if (rankInfo == null || rankInfo.IsValid() == false)
		{
			return UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.RANK_NONE_BASIC);
		}

		if (rankInfo.Type == RankNumberType.Percent)
		{
			return UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.RANK_PERCENT, "value", rankInfo.GetValue());
		}

		return UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.RANK_BASIC, "value", rankInfo.GetValue());
	}
}
