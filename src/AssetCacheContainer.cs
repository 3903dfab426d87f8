using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The assets the scenes left behind (AssetCacheComponent), by scene name.
/// </summary>
public class AssetCacheContainer
{
	private readonly Dictionary<string, Object[]> _cache = new Dictionary<string, Object[]>();

	private GameObject _owner;

	/// <summary>
	/// The cache lives as long as the given (persistent) object.
	/// </summary>
	public void Init(GameObject owner)
	{
		_owner = owner;
	}

	public void AddToCache(string sceneName, AssetCacheComponent component)
	{
		if (component != null && component.Assets != null && component.Assets.Length > 0)
		{
			_cache[sceneName] = component.Assets;
		}
	}

	public Object[] GetCache(string sceneName)
	{
		Object[] assets;
		return sceneName != null && _cache.TryGetValue(sceneName, out assets) ? assets : null;
	}
}
