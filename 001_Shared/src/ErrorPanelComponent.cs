using UnityEngine;

/// <summary>
/// A persistent message panel: the loading panel (with its turning indicator) and the latency
/// panel both use it. ErrorMessageLabel holds its text.
/// </summary>
public class ErrorPanelComponent : MonoBehaviour
{
	public UILabel ErrorMessageLabel;

	public GameObject LoadingEffect;

	/// <summary>
	/// The requests and moves waiting now: the indicator shows while any does.
	/// </summary>
	private int _loadingCount;

	public void ShowLoadingEffect(PersistentScene persistentScene)
	{
		++_loadingCount;
		UIHelper.EnableGameObject(LoadingEffect, true);
	}

	public void HideLoadingEffect(PersistentScene persistentScene)
	{
		_loadingCount = Mathf.Max(_loadingCount - 1, 0);
		UIHelper.EnableGameObject(LoadingEffect, _loadingCount > 0);
	}
}
