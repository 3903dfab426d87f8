using UnityEngine;

/// <summary>
/// A persistent message panel: the loading panel (with its turning indicator) and the latency
/// panel both use it. ErrorMessageLabel holds its text.
/// </summary>
public class ErrorPanelComponent : MonoBehaviour
{
	public UILabel ErrorMessageLabel;

	public GameObject LoadingEffect;

	public void ShowLoadingEffect(PersistentScene persistentScene)
	{
		UIHelper.EnableGameObject(LoadingEffect, true);
	}

	public void HideLoadingEffect(PersistentScene persistentScene)
	{
		UIHelper.EnableGameObject(LoadingEffect, false);
	}
}
