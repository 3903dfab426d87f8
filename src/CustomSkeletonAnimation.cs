/*
 * Extends Spine's SkeletonAnimation with a repeating eye-down clip. SetAnimation plays a named
 * clip, falling back to "normal", but treats "eyedown" as a request to arm a timer. While
 * ReplayEnable is set, Update drives the skeleton itself and checks that timer first. When the
 * deadline passes, it plays eyedown once, queues normal and sets a new deadline from a random
 * delay between ReplayTimeMinMs and ReplayTimeMaxMs.
 */
using UnityEngine;
using Spine;
using AnimationState = Spine.AnimationState;

public class CustomSkeletonAnimation : SkeletonAnimation {
	public int ReplayTimeMinMs;	
	public int ReplayTimeMaxMs;	
	public bool ReplayEnable;
	
	/// <summary>
	/// Read by SpeakPortraitData.ApplySpinePivotOffset, which lifts the object by half of it.
	/// </summary>
	public float Height = 512;

	private float _nextReplayStartTime;
	private bool _eyeDown;

	public void SetAnimationMix(string from, string to, float duration)
	{
		state.Data.SetMix(from, to, duration);
	}	

	public override void Update () {
		if (!valid)
		{
			return;
		}

		if(ReplayEnable)
		{
			var deltaTime = Time.deltaTime * this.timeScale;

			// The timer is checked only on this path, so with ReplayEnable off the eye-down clip
			// is never replayed.
			CheckEyeDownAnimation();

			skeleton.Update(deltaTime);
			state.Update(Time.deltaTime * this.timeScale);
			state.Apply(skeleton);
        
			if (UpdateBones != null) {
				UpdateBones(this);
			}
        
			skeleton.UpdateWorldTransform();
		}
		else
		{
			base.Update ();
		}
	}

	private void CheckEyeDownAnimation()
	{
		if(!_eyeDown)
		{
			return;
		}
		
		if(_nextReplayStartTime > Time.time)
		{
			return;
		}
		
		SetEyeDownAnimation(false);
	}

	public void SetAnimation(string animationName)
	{
		if(state == null || skeleton == null || skeleton.Data == null)
		{
			return;
		}

		var animation = skeleton.Data.FindAnimation(animationName);

		//if no animation return normal animation
		if(animation == null)
		{
			animation = skeleton.Data.FindAnimation("normal");
			if(animation == null)
			{
				return;
			}
		}

		
		// The match ignores case. A repeated eyedown request while already armed does nothing, so
		// the current deadline is kept.
		if(animationName.ToLower() == "eyedown")
		{
			if(!_eyeDown)
			{
				_eyeDown = true;
				// The initial call skips playing eyedown and only queues normal and sets the first
				// deadline.
				SetEyeDownAnimation(true);
			}			
		}
		else
		{
			_eyeDown = false;
			state.SetAnimation(0, animation, loop);		
		}
	}

	private void SetEyeDownAnimation(bool initial = false)
	{
		if(!initial)
		{
			var eyeDownAnimation = state.Data.SkeletonData.FindAnimation("eyedown");
			if(eyeDownAnimation != null)
			{
				state.SetAnimation(0, eyeDownAnimation, false);
			}
		}

		state.AddAnimation(0, "normal", loop, 0f);

		if(PersistentScene.Static!=null)
		{
			float eyeDownInterval = PersistentScene.Static.Random.Next(ReplayTimeMinMs, ReplayTimeMaxMs) / 1000f;
			_nextReplayStartTime = Time.time + eyeDownInterval;
		}
		else
		{
			// Without a random source the minimum delay is used, so 3000 ms gives three seconds.
			_nextReplayStartTime = Time.time + ReplayTimeMinMs / 1000f;
		}
	}
}
