/*
 * Ends after a fixed duration in scene time, or earlier when a stop is requested.
 */
using UnityEngine;
using System;
using System.Collections;

namespace BT
{
public class Wait : Action
{
	[SerializeField] public float Duration;

	public Wait()
		: base()
	{
	}

	protected override IEnumerator Run(BehaviorContext context)
	{
		float startTime = Time.time;
		// A zero or negative duration ends without yielding.
		float endTime = startTime + Duration;

		while (Time.time < endTime && !IsStopRequested())
		{
			yield return null;
		}
	}
}
} // namespace BT
