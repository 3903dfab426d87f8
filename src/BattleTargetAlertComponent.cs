using System;
using UnityEngine;

/// <summary>
/// 타겟 지정/어싸인 시 눈에 띄도록 타겟에 나타나는 마크 제어 컴포넌트 (Animation 영역에 배치함)
/// </summary>
public class BattleTargetAlertComponent : MonoBehaviour
{
	#region Fields
	/// <summary>
	/// 표적 표시용 마크
	/// </summary>
	public UISprite TargetIcon = null;

	/// <summary>
	/// 처음 시작할 때의 크기 배율
	/// </summary>
	public float StartSizeRate = 2.5f;

	/// <summary>
	/// 경고 중 확대된 크기의 배율
	/// </summary>
	public float AlertSizeRate = 1.5f;

	/// <summary>
	/// 처음 시작할 때의 색상
	/// </summary>
	public Color ColorStart = Color.white;

	/// <summary>
	/// 경고 중 작아졌을 때의 색상
	/// </summary>
	public Color ColorSmall = new Color(0.5f,0,0,1);

	/// <summary>
	/// 경고 중 커졌을 때의 색상
	/// </summary>
	public Color ColorLarge = Color.red;

	/// <summary>
	/// 경고 사이클 한 턴의 시간
	/// </summary>
	public float AlertPeriod = 0.25f;

	/// <summary>
	/// 확대/축소 중간 경과시간
	/// </summary>
	private float _passedTime = 0;

	/// <summary>
	/// 기준 크기
	/// </summary>
	private Vector3 _baseSize = Vector3.one;

	/// <summary>
	/// 처음 커질 때인지 작아질 때인지
	/// </summary>
	private bool _onStart = false;

	/// <summary>
	/// 확대/축소 체크
	/// </summary>
	private bool _onExpansion = false;
	#endregion /Fields

	#region MonoBehaviour Methods
	void Awake()
	{
		if (TargetIcon == null)
			return;
		_baseSize = TargetIcon.transform.localScale;
	}

	void OnEnable()
	{
		Initialize();
	}

	/// <summary>
	/// Three phases: a fast shrink from StartSizeRate with a colour fade to ColorSmall, then a
	/// ping-pong between 1x and AlertSizeRate each AlertPeriod. For example, with AlertSizeRate 1.5
	/// at half a period of expansion, the scale is 1.25 times the base.
	/// </summary>
	void Update()
	{
		if (TargetIcon == null || AlertPeriod <= 0)
			return;

		// 경고 시간 체크
		_passedTime = Math.Max(_passedTime + Time.deltaTime, 0);

		// 시작 시 변화일 때는 초기화
		if (_onStart && _passedTime >= AlertPeriod)
		{
			_onStart = false;
			// The leftover time carries into the next phase; the check below may flip the
			// direction in the same frame.
			_passedTime -= AlertPeriod;
		}

		// 시작 시의 변화가 아니면서 한 턴이 지났다면 변화 방향을 뒤집는다.
		if (_onStart == false && _passedTime >= AlertPeriod)
		{
			_onExpansion = !_onExpansion;
			_passedTime = _passedTime % AlertPeriod;
		}

		// 시작 시 빠른 확대
		if (_onStart)
		{
			float rate = _passedTime / AlertPeriod;
			TargetIcon.color = ColorSmall * rate + ColorStart * (1 - rate);
			TargetIcon.transform.localScale = _baseSize * ((StartSizeRate - 1) * (1 - rate) + 1);
		} // 확대 중
		else if (_onExpansion)
		{
			float rate = _passedTime / AlertPeriod;
			TargetIcon.color = ColorLarge * rate + ColorSmall * (1 - rate);
			TargetIcon.transform.localScale = _baseSize * ((AlertSizeRate - 1) * rate + 1);
		} // 축소 중
		else
		{
			float rate = _passedTime / AlertPeriod;
			TargetIcon.color = ColorSmall * rate + ColorLarge * (1 - rate);
			TargetIcon.transform.localScale = _baseSize * ((AlertSizeRate - 1) * (1 - rate) + 1);
		}
	}
	#endregion /MonoBehaviour Methods

	#region Methods
	private void Initialize()
	{
		if (TargetIcon == null)
			return;

		TargetIcon.transform.localScale = _baseSize * StartSizeRate;
		TargetIcon.color = ColorStart;

		_passedTime = 0;
		_onStart = true;
		// Starts as true so that after the start phase the first cycle expands from the small
		// size.
		_onExpansion = true;
	}
	#endregion /Methods
}
