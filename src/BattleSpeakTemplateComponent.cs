using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 전투 씬에서 말풍선을 띄우기 위한 템플릿 컴포넌트
/// </summary>
public class BattleSpeakTemplateComponent : MonoBehaviour
{
	#region Fields
	/// <summary>
	/// 말풍선 텍스트 라벨
	/// </summary>
	public UILabel TextLabel = null;

	/// <summary>
	/// 말풍선 배경
	/// </summary>
	public GameObject Bubble = null;

	/// <summary>
	/// Root panel Game Object
	/// </summary>
	public GameObject RootPanel = null;

	/// <summary>
	/// 말풍선 좌우 반전 여부
	/// </summary>
	public bool FlipBubble = false;

	/// <summary>
	/// 말풍선 종료 시 콜백 함수
	/// </summary>
	public Action<int> OnEndFunc = null;

	/// <summary>
	/// 말풍선이 시작되었나?
	/// </summary>
	private bool _started = false;

	public int PositionIndex { get { return _positionIndex; } }
	/// <summary>
	/// 열 손가락 숫자
	/// </summary>
	private int _positionIndex = -1;
	#endregion  // Fields

	#region Methods
	/// <summary>
	/// 말풍선 시작
	/// </summary>
	/// <param name="duration">말풍선을 표시할 시간</param>
	/// <param name="positionIndex">말풍선의 Y 위치를 결정할 손가락 숫자</param>
	public void StartSpeak(float duration, int positionIndex)
	{
		// A bubble starts only once per instance; later calls do nothing, even after it has ended.
		if (_started == true)
			return;

		_started = true;
		_positionIndex = positionIndex;

		if (FlipBubble && Bubble != null && TextLabel != null)
		{
			// 라벨 우측에서 시작
			if (positionIndex == 3 || positionIndex == 4)
			{
				Bubble.transform.Rotate(0, 180f, 0);

				// 라벨 위치도 뒤바꾼다.
				Vector3 labelLocalPosition = TextLabel.transform.localPosition;
				TextLabel.transform.localPosition = new Vector3(-labelLocalPosition.x, labelLocalPosition.y, labelLocalPosition.z);
			}
		}

		StartCoroutine(ShowSpeakPanel(duration));
	}

	/// <summary>
	/// 말풍선 표시
	/// </summary>
	/// <param name="duration">표시할 시간</param>
	/// <returns></returns>
	private IEnumerator ShowSpeakPanel(float duration)
	{
		UIHelper.EnableGameObject(RootPanel, true);

		ClientNormalTimeManager timeManager = new ClientNormalTimeManager(duration); // 끄는 시간 지정

		while (timeManager.CheckProcessNotEnd())
		{
			yield return null;
		}

		UIHelper.EnableGameObject(RootPanel, false);

		if (OnEndFunc != null)
		{
			// Passes back the finger index, so the caller can tell which position is free again.
			OnEndFunc(_positionIndex);
		}
	}
	#endregion // Methods
}
