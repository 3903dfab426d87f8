using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads effect prefabs from Resources by name ("FX/...") and keeps them until unloaded; a
/// scene move clears them all.
/// </summary>
public static class FXLoader
{
	public delegate void OnFxLoaded(GameObject fxResource, string error);

	private static readonly Dictionary<string, GameObject> _loadedFx = new Dictionary<string, GameObject>();

	/// <summary>
	/// Hands over the prefab, or null with an error when there is none by that name.
	/// </summary>
	public static void LoadFX(string fxName, OnFxLoaded onLoaded)
	{
		GameObject fxResource;
		if (!_loadedFx.TryGetValue(fxName, out fxResource) || fxResource == null)
		{
			fxResource = Resources.Load(fxName) as GameObject;
			if (fxResource != null)
			{
				_loadedFx[fxName] = fxResource;
			}
		}
		if (onLoaded != null)
		{
			onLoaded(fxResource, fxResource != null ? null : "FX not found : " + fxName);
		}
	}

	/// <summary>
	/// LoadFX as a coroutine step: onLoaded gets the prefab (or null).
	/// </summary>
	public static IEnumerator WaitForFxLoadCoroutine(string fxName, Action<GameObject> onLoaded)
	{
		GameObject result = null;
		LoadFX(fxName, (fxResource, error) => result = fxResource);
		if (onLoaded != null)
		{
			onLoaded(result);
		}
		yield break;
	}

	/// <summary>
	/// A copy of the effect under the parent at the local position; null when there is no effect.
	/// </summary>
	public static GameObject ShowFx(string fxName, Transform parent, Vector3 localPosition)
	{
		GameObject fxObject = null;
		LoadFX(fxName, (fxResource, error) =>
		{
			if (fxResource != null)
			{
				fxObject = UnityEngine.Object.Instantiate(fxResource) as GameObject;
				fxObject.transform.parent = parent;
				fxObject.transform.localPosition = localPosition;
			}
		});
		return fxObject;
	}

	public static void UnloadFX(string fxName)
	{
		_loadedFx.Remove(fxName);
	}

	public static void ClearFx()
	{
		_loadedFx.Clear();
	}
}
