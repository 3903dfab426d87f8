using System;

using Shared.DataClass;

using UnityEngine;

/// <summary>
/// One booster on the profile: its icon lit while it runs, its value and the time left. When the
/// booster runs out the owner's refresh is called.
/// </summary>
public class BoosterInfoTemplate : MonoBehaviour
{
	public UILabel ValueLabel;
	public UILabel TimeLabel;

	private UISprite _icon;
	private Action _onExpired;
	private BoosterInfo _info;

	public void Init(BoosterType boosterType, UISprite icon, Action onExpired)
	{
		_icon = icon;
		_onExpired = onExpired;
	}

	public void SetData(BoosterInfo info)
	{
		_info = (info != null && info.Value > 0) ? info : null;
		UIHelper.EnableGameObject(_icon, _info != null);
		UIHelper.SetUiLabelText(ValueLabel, (_info != null) ? string.Format("+{0}%", _info.Value) : string.Empty);
		UpdateTime();
	}

	private void Update()
	{
		if (_info != null)
		{
			UpdateTime();
		}
	}

	private void UpdateTime()
	{
		if (_info == null)
		{
			UIHelper.SetUiLabelText(TimeLabel, string.Empty);
			return;
		}

		long leftMs = _info.EndTimeMs - PersistentScene.Static.GetServerTimeMs();
		if (leftMs <= 0)
		{
			_info = null;
			if (_onExpired != null)
			{
				_onExpired();
			}
			return;
		}
		TimeSpan left = TimeSpan.FromMilliseconds(leftMs);
		UIHelper.SetUiLabelText(TimeLabel, string.Format("{0:D2}:{1:D2}:{2:D2}", (int)left.TotalHours, left.Minutes, left.Seconds));
	}
}
