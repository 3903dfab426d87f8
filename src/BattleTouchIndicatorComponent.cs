/*
 * Shows a row of hand icons after an idle wait and pulses their size and alpha. BuildGrid makes
 * one icon per array entry, choosing the filled or empty template, and leaves Root hidden.
 * StartTimer waits WaitTillActivateTime, shows Root, plays Curve1 for WaitTillPatternChange
 * seconds, then loops Curve2 until Stop. Stop sets a flag that the running coroutine checks each
 * frame. Restarting while a run is active requests a stop and waits two frames first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 준비 대기 시간에 .
/// </summary>
public class BattleTouchIndicatorComponent : MonoBehaviour
{
	#region Fields

	public GameObject Root;

	public float MinSize = 1.0f;
	public float MaxSize = 1.1f;
	public float MinAlpha = 0f;
	public float MaxAlpha = 1f;
	public HandTemplateComponent HandTemplate;
	public GameObject HandEmptyTemplate;
	public UIGrid HandGrid;

	bool _recievedStopCommand = false;
	bool _isCoroutineActive = false;

	/// <summary>
	/// Start 명령이 들어왔느냐?
	/// </summary>
	bool _isStartQueued = false;

	/// <summary>
	/// 패턴1 진행 시간
	/// </summary>
	public float Duration1 { get; private set; }
	/// <summary>
	/// 패턴1 대기 시간
	/// </summary>
	public AnimationCurve Curve1 = new AnimationCurve(
		new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
	public float WaitTillActivateTime = 15f;

	/// <summary>
	/// 패턴2 진행 시간
	/// </summary>
	public float Duration2 { get; private set; }
	/// <summary>
	/// 패턴2 대기 시간
	/// </summary>
	public AnimationCurve Curve2 = new AnimationCurve(
		new Keyframe(0f, 0f), new Keyframe(0.33f, 1f), new Keyframe(0.66f, 0f));
	public float WaitTillPatternChange = 5f;

	/// <summary>
	/// 손가락 녀석들
	/// </summary>
	private readonly List<HandTemplateComponent> _handList = new List<HandTemplateComponent>();

	#endregion

	#region MonoBehaviour Methods

	/// <summary>
	/// Each duration is the time of the curve's last key: 1 for the default Curve1 and 0.66 for the
	/// default Curve2.
	/// </summary>
	void Awake()
	{
		if (Curve1 != null)
			Duration1 = Curve1.keys[Curve1.length - 1].time;
		if (Curve2 != null)
			Duration2 = Curve2.keys[Curve2.length - 1].time;

		UIHelper.EnableGameObject(HandTemplate, false);
		UIHelper.EnableGameObject(HandEmptyTemplate, false);
		UIHelper.EnableGameObject(Root, false);
	}
	#endregion

	#region Methods

	private void AddToGrid(Component template)
	{
		if (template == null)
			return;
		AddToGrid(template.gameObject);
	}

	private void AddToGrid(GameObject templateObject)
	{

		// Objects for which no HandTemplateComponent is returned are not tracked, so they are
		// never animated.
		HandTemplateComponent templateComponent = UIHelper.AddListObject<HandTemplateComponent>(templateObject, HandGrid);
		if (templateComponent == null) 
			return;
		_handList.Add(templateComponent);
	}

	public void BuildGrid(bool[] handArray)
	{
		// 손가락 배열 만들기.
		if (handArray == null)
			return;
		UIHelper.EnableGameObject(Root, true);
		UIHelper.ClearChild(HandGrid);
		_handList.Clear();
		// The templates are enabled only while copies are added, then hidden again along with
		// Root, so the grid stays invisible until the timer shows it.
		UIHelper.EnableGameObject(HandTemplate, true);
		UIHelper.EnableGameObject(HandEmptyTemplate, true);
		foreach (var handPosition in handArray)
		{
			if (handPosition)
				AddToGrid(HandTemplate);
			else
				AddToGrid(HandEmptyTemplate);
		}
		UIHelper.EnableGameObject(HandTemplate, false);
		UIHelper.EnableGameObject(HandEmptyTemplate, false);
		UIHelper.EnableGameObject(Root, false);
	}

	public bool IsShowing()
	{
		return Root != null && Root.activeInHierarchy;
	}

	/// <summary>
	/// Stop함수 호출시 애니메이션은 다음 프레임에 멈춥니다.
	/// </summary>
	public void Stop()
	{
		// Has no effect when no animation coroutine is running, including before StartTimer is
		// first called.
		if (_isCoroutineActive)
			_recievedStopCommand = true;
	}

	public void StartTimer()
	{
		// Prevents a second start from queuing while one start is still waiting for the old run to
		// stop.
		if (_isStartQueued)
			return;
		StartCoroutine(YieldStartCoroutine());
	}

	private IEnumerator YieldStartCoroutine()
	{
		_isStartQueued = true;
		// 이미 실행되는 코루틴이 있을 경우
		// 확실히 중단되는 것이 보장될 때 까지 대기한다.
		if (_isCoroutineActive)
		{
			// The two frames give the running coroutine a chance to see the flag and call
			// FinishCoroutine before a new run begins.
			_recievedStopCommand = true;
			yield return null;
			yield return null;
			_isCoroutineActive = false;
			_recievedStopCommand = false;
		}
		_isStartQueued = false;
		yield return StartCoroutine(WaitAndAnimateCoroutine());
	}

	private IEnumerator WaitAndAnimateCoroutine()
	{
		// With no tracked hands the coroutine ends without setting the active flag, so nothing is
		// shown.
		if (_handList.Count <= 0)
			yield break;
		_isCoroutineActive = true;

		// 대기
		ClientNormalTimeManager timer = new ClientNormalTimeManager(WaitTillActivateTime);
		while (timer.CheckProcessNotEnd())
		{
			if (_recievedStopCommand)
			{
				FinishCoroutine();
				yield break;
			}
			yield return null;
		}

		// 표시 시작
		UIHelper.EnableGameObject(Root, true);

		// 첫 번째 패턴 진행
		float sizeFactor = MaxSize - MinSize;
		float alphaFactor = MaxAlpha - MinAlpha;
		float timeCursor = 0f;
		timer.SetEndTime(WaitTillPatternChange, true);
		while (timer.CheckProcessNotEnd())
		{
			if (_recievedStopCommand)
			{
				FinishCoroutine();
				yield break;
			}
			// timeCursor carries over from pattern 1 into pattern 2 rather than restarting at
			// zero.
			timeCursor = LoopCursor(timeCursor + Time.deltaTime, Duration1);
			float curveValue = Curve1.Evaluate(timeCursor);
			// Clamping keeps the values inside Min..Max even when curve keys overshoot 0 or 1.
			curveValue = Mathf.Clamp01(curveValue);
			// Example: MinSize 1.0, MaxSize 1.1 and a curve value of 0.5 give a scale of 1.05.
			SetAnimateSize(MinSize + sizeFactor * curveValue);
			SetAnimateAlpha(MinAlpha + alphaFactor * curveValue);
			yield return null;
		}

		// 두 번째 패턴 진행
		while (true)
		{
			if (_recievedStopCommand)
			{
				FinishCoroutine();
				yield break;
			}
			timeCursor = LoopCursor(timeCursor + Time.deltaTime, Duration2);
			float curveValue = Curve2.Evaluate(timeCursor);
			curveValue = Mathf.Clamp01(curveValue);
			SetAnimateSize(MinSize + sizeFactor * curveValue);
			SetAnimateAlpha(MinAlpha + alphaFactor * curveValue);
			yield return null;
		}
	}

	private void FinishCoroutine()
	{
		_recievedStopCommand = false;
		UIHelper.EnableGameObject(Root, false);
		_isCoroutineActive = false;
	}

	/// <summary>
	/// Wraps the cursor into the range 0 to length. Example: 1.3 with length 1 becomes 0.3; a value
	/// exactly equal to length is kept; a negative value becomes 0.
	/// </summary>
	private static float LoopCursor(float cursor, float length)
	{
		while (cursor > length)
			cursor -= length;
		if (cursor < 0)
			cursor = 0;
		return cursor;
	}

	private void SetAnimateSize(float scale)
	{
		if (_handList.Count <= 0)
			return;
		// Null entries, such as destroyed hands, are skipped.
		foreach (var handData in _handList)
		{
			if (handData == null)
				continue;
			handData.SetAnimateSize(scale);
		}
	}

	private void SetAnimateAlpha(float alpha)
	{
		if (_handList.Count <= 0)
			return;
		foreach (var handData in _handList)
		{
			if (handData == null)
				continue;
			handData.SetAnimateAlpha(alpha);
		}
	}
	
	#endregion
}
