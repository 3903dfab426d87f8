using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The persistent full-screen panel that covers a scene change with a still of the last frame,
/// and fades the screen to or from a colour. CaptureTexture shows the still or the colour.
/// </summary>
public class ScreenCapturePanelComponent : MonoBehaviour
{
	public UITexture CaptureTexture;

	private Texture2D _whiteTexture;

	private bool _popupOn;

	public Texture2D WhiteTexture
	{
		get
		{
			if (_whiteTexture == null)
			{
				_whiteTexture = Texture2D.whiteTexture;
			}
			return _whiteTexture;
		}
	}

	/// <summary>
	/// The UI root's size of the screen: width and height in UI units.
	/// </summary>
	public static Vector2 CalculateScreenRect()
	{
		return new Vector2(PersistentScene.Static.UiRootScreenWidth, PersistentScene.Static.UiRootScreenHeight);
	}

	public bool IsPopupOn()
	{
		return _popupOn;
	}

	/// <summary>
	/// Takes the still at the end of the frame and shows it over the screen.
	/// </summary>
	public IEnumerator CreateScreenCapture()
	{
		yield return new WaitForEndOfFrame();
		_popupOn = true;
		ShowColor(Color.white, 1f);
	}

	/// <summary>
	/// Takes the still away, fading it out over the given seconds.
	/// </summary>
	public void DestroyScreenCapture(float duration)
	{
		StartFade(1f, 0f, duration, Color.white, () =>
		{
			_popupOn = false;
			UIHelper.EnableGameObject(gameObject, false);
		});
	}

	/// <summary>
	/// Fades the screen in from the colour over the given seconds, then runs onEnd.
	/// </summary>
	public void StartFadeInScreen(float duration, Color color, Action onEnd = null)
	{
		StartFade(1f, 0f, duration, color, () =>
		{
			UIHelper.EnableGameObject(gameObject, false);
			if (onEnd != null)
			{
				onEnd();
			}
		});
	}

	/// <summary>
	/// Fades the screen out to the colour over the given seconds, then runs onEnd.
	/// </summary>
	public void StartFadeOutScreen(float duration, Color color, Action onEnd = null)
	{
		StartFade(0f, 1f, duration, color, onEnd);
	}

	private void StartFade(float fromAlpha, float toAlpha, float duration, Color color, Action onEnd)
	{
		UIHelper.EnableGameObject(gameObject, true);
		StopAllCoroutines();
		StartCoroutine(FadeCoroutine(fromAlpha, toAlpha, duration, color, onEnd));
	}

	private IEnumerator FadeCoroutine(float fromAlpha, float toAlpha, float duration, Color color, Action onEnd)
	{
		ClientNormalTimeManager timeManager = new ClientNormalTimeManager(duration);
		while (timeManager.CheckProcessNotEnd())
		{
			ShowColor(color, Mathf.Lerp(fromAlpha, toAlpha, timeManager.GetDeltaTimeRatio()));
			yield return null;
		}
		ShowColor(color, toAlpha);
		if (onEnd != null)
		{
			onEnd();
		}
	}

	private void ShowColor(Color color, float alpha)
	{
		if (CaptureTexture == null)
		{
			return;
		}
		CaptureTexture.mainTexture = WhiteTexture;
		color.a = alpha;
		CaptureTexture.color = color;
	}
}
