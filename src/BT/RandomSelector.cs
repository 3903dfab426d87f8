using System;
using UnityEngine;

namespace BT
{
public class RandomSelector       : Selector
{
	public RandomSelector()
	{
	}

	/// <summary>
	/// Draws the order again on each call, but while a child runs and is still eligible it alone is
	/// returned, so Selector.Run's check each frame does not stop it for another draw.
	/// </summary>
	public override Behavior[] SelectChildren(BehaviorContext context)
	{
		return RunningChild != null && RunningChild.Predicate(context) ? new Behavior[] { RunningChild } : Shuffle(base.SelectChildren(context));
	}

	/// <summary>
	/// Weighted shuffle in place: each pass draws a target in [0, sum of remaining weights) and
	/// moves the child whose weight span holds it to the front. Weights 3 and 1 give a 3-in-4
	/// chance of the first child leading.
	/// </summary>
	private static Behavior[] Shuffle(Behavior[] array)
	{
		if (array == null)
		{
			return null;
		}

		int candidatesSum = 0;
		{
			for (int count = 0; count < array.Length; ++count)
			{
				candidatesSum += array[count].Weight;
			}
		}				
		int mixLen = 0;
		// Stops once the remaining weight reaches zero, so zero-weight children stay behind in
		// their filtered order.
		while (candidatesSum > 0 && mixLen < array.Length)
		{
			Behavior candidatesBTAI = null;
			int target = PersistentScene.Static.Random.Next(candidatesSum);
			for (int i = mixLen; i < array.Length; ++i)
			{
				candidatesBTAI = array[i];
				if (array[i].Weight > target)
				{
					if (mixLen != i)
					{						
						array[i] = array[mixLen];						
						array[mixLen] = candidatesBTAI;
					}
					break;
				}
				target -= candidatesBTAI.Weight;
			}
			++mixLen;
			if (candidatesBTAI != null)
			{
				candidatesSum -= candidatesBTAI.Weight;
			}
		}
		return array;
	}
}
} // namespace BT
