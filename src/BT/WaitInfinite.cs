/*
 * Never finishes on its own; it yields each frame until a stop is requested.
 */
using UnityEngine;
using System;
using System.Collections;

namespace BT
{
public class WaitInfinite : Action
{
	public WaitInfinite()
		: base()
	{
	}

	protected override IEnumerator Run(BehaviorContext context)
	{
		while (!IsStopRequested())
		{
			yield return null;
		}
	}
}
} // namespace BT
