/*
 * Runs the front child of the eligible list as its own coroutine and rechecks eligibility every
 * frame. The child is stopped when it ends, when nothing is eligible, or when another child takes
 * the front.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace BT
{
public class Selector      : Behavior
{
	public Selector()
	{
	}

	public override bool Predicate(BehaviorContext context)
	{
		Behavior[] children = SelectChildren(context);
		return children != null && children.Length > 0;
	}

	public virtual Behavior[] SelectChildren(BehaviorContext context)
	{
		if (ChildList.Count == 0)
		{
			return null;
		}

		// Filtering by each child's own predicate keeps list order, and an empty result makes the
		// selector ineligible.
		List<Behavior> sorted = ChildList.FindAll(delegate(Behavior child)
													{
														return child.Predicate(context);
													}
												);
		return sorted.ToArray();
	}

	protected override IEnumerator Run(BehaviorContext context)
	{
		Behavior[] runnableChildren = SelectChildren(context);
		if (runnableChildren == null || runnableChildren.Length == 0)
		{
			yield break;
		}

		RunningChild = runnableChildren[0];
		if (RunningChild == null)
		{
			yield break;
		}

		bool ended = false;
		context.Component.StartCoroutine(RunChild(context, RunningChild, delegate() {ended = true;} ));
		while (!ended)
		{
			runnableChildren = SelectChildren(context);
			if (runnableChildren == null || runnableChildren.Length == 0)
			{
				break;
			}

			// When a different child reaches the front, such as an earlier one becoming eligible,
			// it preempts the running one.
			if (runnableChildren[0] != RunningChild)
			{
				break;
			}

			yield return null;
		}		

		// Stop is called on every exit, including a normal end, so RunningChild is always cleared.
		if (RunningChild != null)
		{
			RunningChild.Stop(context);
			RunningChild = null;
		}
	}
}
} // namespace BT
