using UnityEngine;

/// <summary>
/// The notice that newer assets are waiting (the reply's U flag): a panel with one message.
/// </summary>
public class NeedUpdateAssetComponent : MonoBehaviour
{
	public GameObject RootPanel;

	public UILabel MessageLabel;

	public void SetText(string message)
	{
		UIHelper.SetUiLabelText(MessageLabel, message);
	}
}
