/*
 * Waits a random duration between the bounds by starting a fresh Wait and yielding until it
 * finishes.
 */
using UnityEngine;
using System;
using System.Collections;

namespace BT
{
public class WaitRandom : Action
{
	[SerializeField] public float MinDuration;
	[SerializeField] public float MaxDuration;

	public WaitRandom()
		: base()
	{
	}

	protected override IEnumerator Run(BehaviorContext context)
	{
		// The float range includes both ends, so equal bounds give a fixed wait.
		float duration = UnityEngine.Random.Range(MinDuration, MaxDuration);
		Wait wait = new Wait();
		wait.Duration = duration;

		yield return context.Component.StartCoroutine(wait.Start(context));
	}
}
} // namespace BT
