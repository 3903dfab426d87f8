using UnityEngine;

/// <summary>
/// Keeps assets of a scene across its unloading: when the scene goes, its Assets are cached under
/// the scene's name; when the scene comes back, Load takes them from the cache where the scene
/// has none of its own.
/// </summary>
public class AssetCacheComponent : MonoBehaviour
{
	public Object[] Assets;

	public void Load()
	{
		if (Assets != null && Assets.Length > 0)
		{
			return;
		}
		Object[] cached = PersistentScene.Static.AssetCacheContainer.GetCache(Application.loadedLevelName);
		if (cached != null)
		{
			Assets = cached;
		}
	}
}
