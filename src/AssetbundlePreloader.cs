using UnityEngine;
using System;

/// <summary>
/// 캐시가 있을 경우 요청하지 않고 바로 완료상태로 돌아가는 AssetBundleConverter
/// </summary>
public class AssetbundlePreloader : AssetbundleConverter
{
    //<feild>//////////////////////////////////////////////////////////////////////////////////

    public string BundleFilename;

    /// <summary>
    /// Folder segment appended to the bundle path; each instance can point at a different bundle
    /// set, "General" when left unchanged.
    /// </summary>
    public string BundleSet = "General";

    //<function>//////////////////////////////////////////////////////////////////////////////////

    public override AssetBundlePathAndName GetAssetbundlePathAndName()
    {
        return MakeBundlePath(BundleFilename, "/" + BundleSet);
    }

	/// <summary>
	/// Only makes sure the bundle is requested; nothing is taken from it, and completion is flagged
	/// whether or not the request fails.
	/// </summary>
	protected override void Load()
    {	if(BundleFilename != null && BundleFilename.StartsWith("Default"))
		{
			_isLoadComplete = true;
			return;
		}
        // Runs after the "Default" prefix check, which passes a null BundleFilename through
        // to here.
        if (string.IsNullOrEmpty(BundleFilename))
        {   // 애셋이름이 없으면 할 수 있는 것이 없으므로 바로 상태 전환
            DebugWrapper.LogWarning(name + " : Empty BundleFilename");
            _isLoadComplete = true;
            return;
        }
        if (PersistentScene.Static == null)
        {   // PersistentScene null. something wrong
            DebugWrapper.LogError("PersistentScene.Static null. something wrong");
            _isLoadComplete = true;
            return;
        }

        var pathName = GetAssetbundlePathAndName();
        PersistentScene.Static.AssetbundleManager.GetAssetbundle(pathName.Path,
            null,
            (assetbundle, error)=>
            {
                // An error is only logged; the load still counts as complete so anything waiting
                // on this component is not held up.
                if (!string.IsNullOrEmpty(error))
                    DebugWrapper.LogError(name + " : AssetbundlePreloader Error - " + error);

                _isLoadComplete = true;
                return;
            });
	}
}
