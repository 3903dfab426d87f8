/*
 * Runs every child in list order, each as its own coroutine, while the sequence predicate holds.
 * That predicate needs all children to be eligible at once, so any child turning ineligible aborts
 * the rest.
 */
using BT;

using UnityEngine;
using System;
using System.Collections;

namespace BT
{
public class Sequence      : Behavior
{
	public Sequence()
	{
	}

	public override bool Predicate(BehaviorContext context)
	{
		if (ChildList.Count == 0)
		{
			return false;
		}

		foreach (Behavior child in ChildList)
		{
			if (child.Predicate(context) == false)
			{
				return false;
			}
		}
		return true;
	}

	protected override IEnumerator Run(BehaviorContext context)
	{
		RunningChild = null;

		if (ChildList.Count == 0)
		{
			yield break;
		}

		bool predicateFailed = false;
		// The snapshot keeps the loop valid even if ChildList changes during the run.
		Behavior[] children = ChildList.ToArray();

		foreach (Behavior child in children)
		{
			RunningChild = child;

			bool ended = false;
			context.Component.StartCoroutine(RunChild(context, RunningChild, delegate() {ended = true;} ));

			while (!ended)
			{
				// All children are checked on every frame of every child, not only the current
				// one.
				bool predicateResult = Predicate(context);
				if (!predicateResult)
				{
					predicateFailed = true;
					break;
				}
				yield return null;
			}

			if (RunningChild != null)
			{
				RunningChild.Stop(context);
				RunningChild = null;
			}

			if (predicateFailed)
			{
				break;
			}
		}
	}
}
} // namespace BT
