using UnityEngine;

/// <summary>
/// A scene component that fills its object from an asset bundle when the scene loads: it joins
/// the converter container when enabled, which asks it to load; the subclass loads and sets
/// _isLoadComplete. The container unloads the finished converters' bundles after the scene move.
/// </summary>
public abstract class AssetbundleConverter : MonoBehaviour
{
	protected bool _isLoadComplete;

	public bool IsLoadComplete
	{
		get { return _isLoadComplete; }
	}

	public abstract AssetBundlePathAndName GetAssetbundlePathAndName();

	protected abstract void Load();

	public virtual bool CanUnload()
	{
		return true;
	}

	private void OnEnable()
	{
		if (PersistentScene.Static != null)
		{
			PersistentScene.Static.AssetbundleConverterContainer.Attach(this);
		}
	}

	private void OnDestroy()
	{
		if (PersistentScene.Static != null)
		{
			PersistentScene.Static.AssetbundleConverterContainer.Detach(this);
		}
	}

	public void RequestLoad()
	{
		Load();
	}

	/// <summary>
	/// Unloads the bundle unless it is persistent or this converter must keep it.
	/// </summary>
	public void Unload(bool includeLoadedObject)
	{
		if (CanUnload())
		{
			PersistentScene.Static.AssetbundleManager.UnloadAssetbundle(GetAssetbundlePathAndName().Path, false, includeLoadedObject);
		}
	}

	/// <summary>
	/// The bundle of a file under a bundle set: "UI/Icon" in "/General" is the bundle
	/// .../General/UI/Icon.qu holding the asset "Icon".
	/// </summary>
	protected static AssetBundlePathAndName MakeBundlePath(string bundleFileName, string bundleSet)
	{
		bundleFileName = bundleFileName ?? string.Empty;
		return new AssetBundlePathAndName
		{
			Path = PersistentScene.GetAssetbundlePath(bundleSet + "/" + bundleFileName + ".qu"),
			Name = System.IO.Path.GetFileName(bundleFileName),
		};
	}
}
