using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// AssetBundle 로 변환 가능한 Asset 캐시 컨테이너
/// </summary>
public class ConvertedAssetContainer
{
    //<feild>//////////////////////////////////////////////////////////////////////////////////

    private readonly Dictionary<AssetBundlePathAndName, AssetInfo> _assetDictionary = new Dictionary<AssetBundlePathAndName, AssetInfo>(new AssetBundlePathAndNameEqualityComparer());

    //<function>//////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// 주어진 경로로 Asset을 추가함
    /// Load된 AssetBundle에서 추출한 Asset만 추가해야함 (Resource 사용시 영구 캐싱됨)
    /// </summary>
    /// <param name="path"></param>
    /// <param name="assetObject"></param>
    public void AddAsset(AssetBundlePathAndName path, Object assetObject)
    {
        // 패스에 대한 에셋이 있으면 불추가
        if (_assetDictionary.ContainsKey(path))
            return;
        // A path that is already cached keeps its first object; later adds for that key are
        // dropped.
        AssetInfo assetInfo = new AssetInfo
                              {
                                  Object = assetObject
                              };

        _assetDictionary.Add(path, assetInfo);
        DebugWrapper.Log("Asset cached : " + path);
    }

    /// <summary>
    /// 주어진 패스에 대한 Asset을 리턴
    /// Asset이 존재하지 않으면 null 리턴
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public Object GetAsset(AssetBundlePathAndName path)
    {
        // A missing key and a cached null object both come back as null.
        AssetInfo assetInfo;
        _assetDictionary.TryGetValue(path, out assetInfo);

        if (assetInfo != null)
            return assetInfo.Object;
        return null;
    }

    /// <summary>
    /// The objects are dropped from the cache, not destroyed; whoever else holds them keeps them
    /// alive.
    /// </summary>
    public void ClearAsset()
    {
        foreach(var pair in _assetDictionary)
        {
            // Each entry is cleared inside its own try, so one failure does not stop the loop
            // before the dictionary is emptied.
            try {var path = pair.Key; var info = pair.Value;
            if(info != null && info.Object != null)
            {
                info.Object = null;
                DebugWrapper.Log("Asset cache cleared : " + path);
            }
            }
            catch(System.Exception e){DebugWrapper.LogError(e);}
        }
        _assetDictionary.Clear();
    }

    //<class>//////////////////////////////////////////////////////////////////////////////////

    public class AssetInfo
    {
        public Object Object{get;set;}
    }
}
