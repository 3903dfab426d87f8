/*
 * Switches the base animation through the context with a fade, ending in one step.
 */
using UnityEngine;
using System.Collections;

namespace BT
{
public class SetBaseAnimation       : Action
{
	[SerializeField] public string AnimationName;
	[SerializeField] public float FadeLength;

	public SetBaseAnimation()
		: base()
	{
	}

	protected override IEnumerator Run(BehaviorContext context)
	{
		Animation animation = context.Component.animation;
		// A clip name the Animation component lacks ends the action without changing anything.
		if (animation.GetClip(AnimationName) == null)
		{
			yield break;
		}

		context.SetBaseAnim(AnimationName, FadeLength);
	}

	protected override void OnStop(BehaviorContext context)
	{
	}
}
} // namespace BT
