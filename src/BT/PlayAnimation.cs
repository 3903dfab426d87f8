/*
 * Plays a clip on the legacy Animation component of the context's host, cross-fading either now or
 * queued after the current clip, and can queue the context's base animation to follow it.
 */
using System.Collections;
using UnityEngine;

namespace BT
{
    public class PlayAnimation : Action
	{
		[SerializeField]
		public string AnimationName;
		
		[SerializeField]
		public float FadeLength;

		[SerializeField]
		public bool PlayQueued;

		[SerializeField]
		public bool Return;

		[SerializeField]
		public bool WaitAnimEnd = true;

        protected override IEnumerator Run(BehaviorContext context)
        {
			var animation = context.Component.animation;
			if(animation.GetClip(AnimationName) == null)//has no anim
				yield break;

			if(PlayQueued)
				animation.CrossFadeQueued(AnimationName, FadeLength);
			else
				animation.CrossFade(AnimationName, FadeLength);

			// CompleteOthers starts the base animation only after the other playing animations
			// finish.
			if(Return && string.IsNullOrEmpty(context.BaseAnimName) == false)
				animation.CrossFadeQueued(context.BaseAnimName, context.BaseAnimFadeTime, QueueMode.CompleteOthers);
			
	        if(WaitAnimEnd == false)
		        yield break;

			// The wait ends only when the clip stops playing; IsStopRequested is not checked here.
			while(animation.IsPlaying(AnimationName))
			{
				yield return null;
			}
        }

	    protected override void OnStop(BehaviorContext context)
	    {
	    }
    }
}
