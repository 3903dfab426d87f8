// Stand-in for the NGUI UI kit: UITweener, TweenColor and TweenPosition; a tween runs over its duration on the engine's updates and reports its end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut }
	public enum Style { Once, PingPong }
	public delegate void OnFinished(UITweener tween);

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool steeperCurves;
	public int tweenGroup;
	public float delay;
	public float duration = 1f;
	public OnFinished onFinished;

	float mFactor;
	float mDirection = 1f;
	float mStartTime = -1f;

	void Update()
	{
		if (mStartTime < 0f) mStartTime = Time.time + delay;
		if (Time.time < mStartTime) return;

		mFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * mDirection;
		bool finished = false;
		if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -1f; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDirection = 1f; }
		}
		else if (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			finished = true;
		}

		Sample(mFactor);
		if (!finished) return;
		enabled = false;
		if (onFinished != null) onFinished(this);
	}

	void Sample(float factor)
	{
		float val = factor;
		if (method == Method.EaseIn)
		{
			val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
			if (steeperCurves) val *= val;
		}
		else if (method == Method.EaseOut)
		{
			val = Mathf.Sin(0.5f * Mathf.PI * val);
			if (steeperCurves) { val = 1f - val; val = 1f - val * val; }
		}
		OnUpdate(val);
	}

	protected abstract void OnUpdate(float factor);

	// Runs on from where the tween stands, toward its end (forward) or its start.
	public void Play(bool forward = true)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	public void Reset()
	{
		mFactor = mDirection > 0f ? 0f : 1f;
		mStartTime = -1f;
		Sample(mFactor);
	}

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.style = Style.Once;
		comp.onFinished = null;
		comp.mFactor = 0f;
		comp.mStartTime = -1f;
		comp.Play(true);
		return comp;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor)
	{
		UIWidget widget = GetComponentInChildren<UIWidget>();
		if (widget != null) widget.color = Color.Lerp(from, to, factor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = from * (1f - factor) + to * factor;
	}
}
