using UnityEngine;

/// <summary>
/// The bars that fill the screen beside the 3:2 game area on wider or narrower screens.
/// </summary>
public class ScreenMarginComponent : MonoBehaviour
{
	public GameObject[] MarginObjects;

	/// <summary>
	/// Shows the bars only when the screen is not 3:2.
	/// </summary>
	public void Init()
	{
		PersistentScene persistentScene = PersistentScene.Static;
		bool needMargin = persistentScene.ScreenResolutionWidth * 2 != persistentScene.ScreenResolutionHeight * 3;
		if (MarginObjects == null)
		{
			return;
		}
		foreach (GameObject marginObject in MarginObjects)
		{
			UIHelper.EnableGameObject(marginObject, needMargin);
		}
	}
}
