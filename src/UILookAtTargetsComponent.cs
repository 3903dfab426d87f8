/*
 * Turns this object toward each point of LookTarget in turn. Init clamps RotateCurve values to the
 * 0 to 1 range and creates a helper GameObject with the same parent and transform. SetNewTarget
 * aims the helper at the next point with LookAt and records the starting rotation and time.
 * UpdateLook then blends toward the helper's rotation along the curve for LookDuration seconds and
 * holds there for IdleTime. After that it picks the next target, at random (avoiding the current
 * one when there is more than one) or in order.
 */
using UnityEngine;

public class UILookAtTargetsComponent : MonoBehaviour
{
	public Vector3[]	LookTarget;
	public float		IdleTime;
	
	GameObject		_goal;
	
	Quaternion		_startRotation;
	int				_currentIndex;
	int				_targetCount;
	
	float 			_startTime;
	float 			_elaspedTime;
	
	// Only Key values that matter are 0 and 1 
	// Middle keys could be whatever you want to give type there
	public AnimationCurve RotateCurve = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0));
	
	/// <summary>
	/// The duration is the time of the curve's last key; the default curve gives 1 second. Setting
	/// it moves that key to the new time and keeps its value and tangents.
	/// </summary>
	public float LookDuration
	{
		get
		{
			return RotateCurve.keys[RotateCurve.length - 1].time;
		}
		set
		{
			Keyframe key = RotateCurve.keys[RotateCurve.length - 1];
			RotateCurve.MoveKey(RotateCurve.length - 1, new Keyframe(value, key.value, key.inTangent, key.outTangent));
		}
	}
	
	public bool		SetTargetRandom = true;
	
	void Start()
	{
		Init();
	}
	
	protected void Init()
	{
		_targetCount = LookTarget.Length;
		
		for(int i = 0; i < RotateCurve.length; i++)
		{
			Keyframe key = RotateCurve.keys[i];
			float value = key.value;
			
			// Values are clamped because they serve as the Lerp factor. Lerp clamps anyway, so an
			// overshooting key would only show up as a flat stretch.
			if(value > 1.0f || value < 0.0f)
			{
				RotateCurve.MoveKey(i, new Keyframe(key.time, Mathf.Clamp01(value), key.inTangent, key.outTangent));
			}
		}
		
		// The helper is never shown. It exists so that LookAt can produce the goal rotation
		// without turning this object itself.
		_goal = new GameObject("GoalPointBuffer");
		_goal.transform.parent = transform.parent;
		_goal.transform.position = transform.position;
		_goal.transform.rotation = transform.rotation;
		_goal.transform.localScale = transform.localScale;
		
		SetNewTarget();
	}
	
	void Update () 
	{
		UpdateLook();
	}
	
	protected void UpdateLook()
	{
		_elaspedTime = Time.time - _startTime;
		
		float lookDuration = LookDuration;

		// The curve is evaluated at the elapsed seconds, so its time axis is in seconds and the
		// blend ends at its last key.
		if (_elaspedTime <= lookDuration)
		{
			// Lerp Rotation......
			transform.rotation = Quaternion.Lerp(_startRotation, _goal.transform.rotation, RotateCurve.Evaluate(_elaspedTime));
		}
		else if( _elaspedTime > lookDuration + IdleTime)
		{
			SetNewTarget();
		}
		else
		{
			transform.rotation = _goal.transform.rotation;
		}
	}

	protected void SetNewTarget()
	{
		if(SetTargetRandom)
		{
			int nextIndex;
		
			do
			{
				nextIndex = Random.Range(0, _targetCount);
			}
			while(_targetCount > 1 && _currentIndex == nextIndex);
			
			_currentIndex = nextIndex;
		}
		else
		{
			// The sequence wraps around. Because _currentIndex starts at 0, the first target
			// chosen by Init is 1; with 3 targets the order is then 1, 2, 0, 1.
			_currentIndex = (_currentIndex + 1) % _targetCount;
		}
	
		_goal.transform.LookAt(LookTarget[_currentIndex]);
		
		// The blend restarts from wherever the object currently points, so a new target does not
		// snap its rotation.
		_startRotation = transform.rotation;
		_startTime = Time.time;
		
		_elaspedTime = 0;
	}
}
