/*
 * Writes the configured phase string into the shared context and logs it, ending immediately.
 */
using UnityEngine;
using System;
using System.Collections;

namespace BT
{
public class SetPhase : Action
{
	[SerializeField] public string Phase;

	public SetPhase()
		: base()
	{
	}

	protected override IEnumerator Run(BehaviorContext context)
	{
		context.Phase = Phase;
		DebugWrapper.Log("BT SetPhase : " + Phase);
		yield break;
	}
}
} // namespace BT
