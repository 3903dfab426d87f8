using UnityEngine;

/// <summary>
/// A timer on the game clock: it starts when made, runs for a duration given in seconds (float) or
/// milliseconds (int), and reports the time elapsed since its start.
/// </summary>
public class ClientNormalTimeManager
{
	private float _startTime;

	private float _duration;

	public ClientNormalTimeManager()
	{
		_startTime = Time.time;
	}

	public ClientNormalTimeManager(float durationSec)
		: this()
	{
		_duration = durationSec;
	}

	public ClientNormalTimeManager(int durationMs)
		: this()
	{
		_duration = durationMs / 1000f;
	}

	/// <summary>
	/// Sets the duration, counted from the start; restart makes now the start.
	/// </summary>
	public void SetEndTime(float durationSec, bool restart = false)
	{
		if (restart)
		{
			_startTime = Time.time;
		}
		_duration = durationSec;
	}

	public void SetEndTimeMs(int durationMs, bool restart = false)
	{
		SetEndTime(durationMs / 1000f, restart);
	}

	public bool CheckProcessNotEnd()
	{
		return Time.time - _startTime < _duration;
	}

	/// <summary>
	/// Seconds since the start; limitToEnd stops the count at the duration.
	/// </summary>
	public float GetDeltaTime(bool limitToEnd = false)
	{
		float delta = Time.time - _startTime;
		return limitToEnd ? Mathf.Min(delta, _duration) : delta;
	}

	public int GetDeltaTimeMs(bool limitToEnd = false)
	{
		return (int)(GetDeltaTime(limitToEnd) * 1000f);
	}

	/// <summary>
	/// The elapsed part of the duration, 0 to 1; a zero duration counts as done.
	/// </summary>
	public float GetDeltaTimeRatio()
	{
		if (_duration <= 0f)
		{
			return 1f;
		}
		return Mathf.Clamp01(GetDeltaTime() / _duration);
	}
}
