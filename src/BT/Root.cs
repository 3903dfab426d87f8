/*
 * Always-eligible selector root; each Update restarts the run once the previous one has ended.
 */
using BT;

namespace BT
{
public class Root          : Selector
{
	public Root()
	{
	}

	public override bool Predicate(BehaviorContext context)
	{
		return true;
	}

	public void Update(BehaviorContext context)
	{
		if (IsRunning() == false)
		{
			StartAsync(context);
		}
	}
}
} // namespace BT
