using System.Linq;
using Shared.DataClass;

/// <summary>
/// The event buffs running now, as login reports them.
/// </summary>
public class EventBuffInfoList : BaseInfoList<int, EventBuffData>
{
	/// <summary>
	/// The buff of that type for everyone (Global) or for the given target; null when none runs.
	/// </summary>
	public EventBuffData GetInfo(EventBuffType type, EventTargetType targetType, int targetId)
	{
		return InfoList.FirstOrDefault(buff => buff != null && buff.Type == type && buff.TargetType == targetType
			&& (targetType == EventTargetType.Global || buff.TargetID == targetId.ToString()));
	}

	/// <summary>
	/// The evolve-exp multiplier of a burned card: its own EvolveExp buff, else the global one, in
	/// percent (150 gives 1.5); 1 with no buff.
	/// </summary>
	public double GetBuffValueForEvolveExp(int cardNumber)
	{
		EventBuffData buff = GetInfo(EventBuffType.EvolveExp, EventTargetType.Specific, cardNumber)
			?? GetInfo(EventBuffType.EvolveExp, EventTargetType.Global, 0);
		return buff != null ? buff.Value / 100.0 : 1.0;
	}
}
