/*
 * Loads, holds and removes prop GameObjects taken from per-prop asset bundles, together with the
 * shared bundles those props depend on. LoadPropAsync queues a callback and, for a name not
 * already loading or loaded, runs LoadPropDependentAsset. That method loads the shared bundles
 * listed in the prop's JSON file one after another and then starts LoadProp, which registers the
 * GameObject through AddProp. Update must be called regularly so that queued callbacks fire once
 * their prop appears. Every coroutine runs on the MonoBehaviour passed to the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MiniJSON;
using UnityEngine;



/// <summary>
/// 背景を管理します.
/// </summary>
public class PropContainer : IPropContainer
{
	/// <summary>
	/// Host for every coroutine started by this container.
	/// </summary>
	private MonoBehaviour _scene = null;
	/// <summary>
	/// Stays null until SetVisiblePropList is called, and RemoveInvisibleProp reads it, so that
	/// call must come first.
	/// </summary>
	private string[] _visiblePropNameList = null;
	/// <summary>
	/// Props whose GameObject has finished loading, keyed by prop name; GetProp and the request
	/// queue read it.
	/// </summary>
	private readonly Dictionary<string, PropAssetbundleInfo> _propDictionary = new Dictionary<string, PropAssetbundleInfo>();
	/// <summary>
	/// A name is added as an empty placeholder before its load finishes, so later requests wait for
	/// that load and then skip it. If the load returns null, the placeholder stays.
	/// </summary>
	private readonly Dictionary<string, AssetBundle> _commonAssetbundleDictionary = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Pending LoadPropAsync callbacks, with several allowed per name. An entry leaves when its
    /// prop appears, or without its callback running when the prop's load fails.
    /// </summary>
    private readonly List<ReservedLoadPropRequest> _reservedLoadPropRequestList = new List<ReservedLoadPropRequest>();
    /// <summary>
    /// Entries are removed when a prop is removed or its load fails, so a later LoadPropAsync
    /// starts a new load.
    /// </summary>
    private readonly List<string> _loadingOrLoadedPropNameList = new List<string>();
    /// <summary>
    /// Names of common bundles whose load is in flight; LoadCommonAssetCoroutine polls this list so
    /// that a second request waits instead of loading again.
    /// </summary>
    private readonly List<string> _loadingCommonAssetNameList = new List<string>();
    
    private class ReservedLoadPropRequest
    {
        /// <summary>
        /// プロップ名
        /// </summary>
        public string PropName { get; set; }
        
        /// <summary>
        /// ロード要求完了時に呼ばれるコールバック
        /// </summary>
        public Action<GameObject> OnLoaded { get; set; }
    }
    
    /// <summary>
    /// PropAssetbundleInfo
    /// </summary>
    public class PropAssetbundleInfo
    {

		public string Name { get; set; }

		/// <summary>
		/// AddProp stores whatever it is given; LoadProp passes the bundle asset cast with "as".
		/// </summary>
		public GameObject PropObject { get; set; }
    }




	/// <summary>
	/// コンストラクタ
	/// </summary>
	public PropContainer(MonoBehaviour scene)
	{
		_scene = scene;
    }


    /// <summary>
    /// 可視プロップリストを設定します.
    /// </summary>
    public void SetVisiblePropList(List<string> propNameList)
    {
        // Copied into an array, so later changes to the caller's list have no effect.
        _visiblePropNameList = propNameList.ToArray();
    }


    /// <summary>
    /// 不可視のプロップを取り除きます.
    /// </summary>
    public void RemoveInvisibleProp()
    {
        // The values are snapshotted because RemoveProp changes _propDictionary during the loop.
        foreach(var propAssetbundleInfo in _propDictionary.Values.ToArray())
        {
            var name = propAssetbundleInfo.Name;
            var isVisibleProp = _visiblePropNameList.Contains(name);
            if(isVisibleProp == false)
            {
                RemoveProp(name);
            }
        }
    }


    /// <summary>
    /// プロップを消去します.
    /// </summary>
    public void RemoveProp(string propName)
    {
        PropAssetbundleInfo propAssetbundleInfo;
        if(_propDictionary.TryGetValue(propName, out propAssetbundleInfo))
        {
            // The true flag lets DestroyImmediate destroy asset objects, which is what LoadProp
            // stores.
            if(propAssetbundleInfo != null && propAssetbundleInfo.PropObject)
            {
                UnityEngine.Object.DestroyImmediate(propAssetbundleInfo.PropObject, true);
                propAssetbundleInfo.PropObject = null;
            }
        }

        // Both removals run even when no entry existed, which frees the name for a new load;
        // queued requests for the name are kept.
        _propDictionary.Remove(propName);
        _loadingOrLoadedPropNameList.Remove(propName);
    }



    /// <summary>
    /// Destroys every prop object and unloads each common bundle with Unload(true), which also
    /// unloads the objects loaded from those bundles.
    /// </summary>
    public void ClearAsset()
    {
        foreach(var propAssetbundleInfo in _propDictionary.Values)
        {
            if(propAssetbundleInfo.PropObject)
            {
                UnityEngine.Object.DestroyImmediate(propAssetbundleInfo.PropObject, true);
                propAssetbundleInfo.PropObject = null;
            }
        }
		_propDictionary.Clear();

		foreach(var common in _commonAssetbundleDictionary.Values)
		{
			common.Unload(true);
		}
		_commonAssetbundleDictionary.Clear();
    }



    /// <summary>
    /// Must be called regularly, since queued callbacks fire only from here.
    /// </summary>
    public void Update()
    {
        UpdateLoadPropAsyncRequest();
    }



    public void AddProp(string propName, GameObject propObject)
	{
        // Removing first destroys any earlier object under the same name, so the Add below does
        // not hit a duplicate key.
        RemoveProp(propName);
        if(_loadingOrLoadedPropNameList.Contains(propName) == false)
        {
            _loadingOrLoadedPropNameList.Add(propName);
        }

		_propDictionary.Add(propName, new PropAssetbundleInfo{ Name= propName, PropObject= propObject });
	}



	/// <summary>
	/// Returns null for a prop that is not loaded.
	/// </summary>
	public GameObject GetProp(string propName)
	{
        PropAssetbundleInfo propAssetbundleInfo = null;
        _propDictionary.TryGetValue(propName, out propAssetbundleInfo);
        return propAssetbundleInfo != null ? propAssetbundleInfo.PropObject : null;
    }




    /// <summary>
    /// A load starts only for a name not yet listed, but every call queues its callback: three
    /// calls for one name give one load and three callbacks. A prop that is already loaded gets its
    /// callback on the next Update.
    /// </summary>
    public void LoadPropAsync(string propName, Action<GameObject> onLoaded)
    {
        if(_loadingOrLoadedPropNameList.Contains(propName) == false)
        {
            _scene.StartCoroutine(LoadPropDependentAsset(propName, () => {
                _scene.StartCoroutine(LoadProp(propName));
            }));
            
            _loadingOrLoadedPropNameList.Add(propName);
        }
        
        _reservedLoadPropRequestList.Add(new ReservedLoadPropRequest{ PropName= propName, OnLoaded= onLoaded });
    }


    /// <summary>
    /// ロードリクエスト数を取得します.
    /// </summary>
    public int GetLoadPropAsyncRequestCount()
    {
        return _reservedLoadPropRequestList.Count;
    }


    /// <summary>
    /// 更新
    /// </summary>
    private void UpdateLoadPropAsyncRequest()
    {
        // Finished requests are collected first and removed afterward, because removing from the
        // list inside its own foreach would throw.
        var completedRequestsList = new List<ReservedLoadPropRequest>();
        
        //読み込み完了したプロップのロードリクエストを抽出
        foreach(var reservedLoadPropRequest in _reservedLoadPropRequestList)
        {
            var go = GetProp(reservedLoadPropRequest.PropName);
            if(go != null)
            {
                if(reservedLoadPropRequest.OnLoaded != null)
                {
                    reservedLoadPropRequest.OnLoaded(go);
                }
                completedRequestsList.Add(reservedLoadPropRequest);
            }
        }
        
        //読み込んでコールバック呼び出しが終わったリクエストを削除
        foreach(var reservedLoadPropRequest in completedRequestsList)
        {
            _reservedLoadPropRequestList.Remove(reservedLoadPropRequest);
        }
    }
    
    
    /// <summary>
    /// Loads "&lt;propName&gt;.qu" and polls each frame until the manager's callback runs, then
    /// loads the asset named after the prop as a GameObject. On an error string, a null bundle or a
    /// missing asset, it drops every queued request for the name and frees the name, so those
    /// callbacks never run and a later request retries.
    /// </summary>
    public IEnumerator LoadProp(string propName)
    {
        string propPath = PersistentScene.GetAssetbundlePath("/Prop/" + propName + ".qu");
        DebugWrapper.Log("Begin load prop : " + propName);

        bool assetbundleLoaded = false;
        string error = string.Empty;
        AssetBundle assetbundle = null;
        PersistentScene.Static.AssetbundleManager.LoadAssetbundleAsyncDirect(propPath, (a, e) => {
            assetbundleLoaded = true;
            assetbundle       = a;
            error             = e;
        });
        while(assetbundleLoaded == false)
        {
            yield return null;
        }

        if(string.IsNullOrEmpty(error) == false)
        {
            DebugWrapper.LogError("Load prop error : " + propPath);
            DebugWrapper.LogError("Message : " + error);

            _reservedLoadPropRequestList.RemoveAll(request => request.PropName == propName);
            _loadingOrLoadedPropNameList.Remove(propName);
            yield break;
        }

        if(assetbundle == null)
        {
            DebugWrapper.LogError("Load prop error : " + propName + " : null assetbundle");
            _reservedLoadPropRequestList.RemoveAll(request => request.PropName == propName);
            _loadingOrLoadedPropNameList.Remove(propName);
            yield break;
        }

        // The asset inside the bundle must carry the prop's own name.
        var loadOperation = assetbundle.LoadAsync(propName, typeof(GameObject));
        yield return loadOperation;

        if(loadOperation.asset != null)
        {
            DebugWrapper.Log("Prop loaded : " + propName);
            AddProp(propName, loadOperation.asset as GameObject);
        }
        else
        {
            DebugWrapper.LogWarning("Prop not found in assetbundle : " + propName);
            _reservedLoadPropRequestList.RemoveAll(request => request.PropName == propName);
            _loadingOrLoadedPropNameList.Remove(propName);
        }

        // Unload(false) releases the bundle but keeps the loaded asset, so the stored prop stays
        // usable.
        assetbundle.Unload(false);
    }


    /// <summary>
    /// 相互参照しているアセットを読み込む
    /// </summary>
    public IEnumerator LoadPropDependentAsset(string propName, Action onLoaded = null)
    {
        // Reads "<propName>.json" as a JSON array of common bundle names and loads them one at a
        // time. Empty text or JSON that is not an array loads nothing, yet onLoaded still runs, so
        // LoadProp starts either way.
        bool dependentAssetLoaded = false;
        string dependentAssetContent = string.Empty;
        string dependentAssetJsonPath = PersistentScene.GetAssetbundlePath("/Prop/" + propName + ".json");
        PersistentScene.Static.AssetbundleManager.LoadTextAsync(dependentAssetJsonPath, false, false, (text) => {
            dependentAssetLoaded = true;
            dependentAssetContent = text;
        });
        while(dependentAssetLoaded == false)
        {
            yield return null;
        }
        if(string.IsNullOrEmpty(dependentAssetContent) == false)
        {
            var dependentAssetNameList = MiniJSON.Json.Deserialize(dependentAssetContent) as List<object>;
            if(dependentAssetNameList != null)
            {
                foreach(var dependentAssetName in dependentAssetNameList)
                {
                    // Yielding the nested coroutine waits for it to finish before the next name.
                    yield return _scene.StartCoroutine(LoadCommonAssetCoroutine((string)dependentAssetName));
                }
            }
        }
        if(onLoaded != null)
        {
            onLoaded();
        }
    }

    /// <summary>
    /// Loads a shared bundle once per name and keeps it in _commonAssetbundleDictionary until
    /// ClearAsset.
    /// </summary>
    private IEnumerator LoadCommonAssetCoroutine(string name)
    {
        // Waits for a name that is still loading, then skips it.
        if(_commonAssetbundleDictionary.ContainsKey(name))
        {
            while(_loadingCommonAssetNameList.Contains(name))
            {
                yield return null;
            }
            yield break;
        }
        // The key is added and marked as loading before the first yield, so a concurrent call for
        // the same name takes the waiting branch.
        _commonAssetbundleDictionary.Add(name, new AssetBundle());
        _loadingCommonAssetNameList.Add(name);

        bool loaded = false;
        AssetBundle assetbundle = null;
        string depAssetPath = PersistentScene.GetAssetbundlePath("/Prop/"+ name +".qu");
        // The error argument is ignored here; only a non-null bundle replaces the placeholder.
        PersistentScene.Static.AssetbundleManager.LoadAssetbundleAsyncDirect(depAssetPath, (a, e) => {
            loaded     = true;
            assetbundle= a;
        });
        while(loaded == false)
        {
            yield return null;
        }
        // Cleared before the null check, so waiters are released whether or not the load
        // succeeded.
        _loadingCommonAssetNameList.Remove(name);
        if(assetbundle != null)
        {
            DebugWrapper.Log("Common assetbundle loaded : " + name);
            _commonAssetbundleDictionary[name] = assetbundle;
        }
    }


    /// <summary>
    /// Checks the file system at the resolved bundle path; loaded props are not consulted.
    /// </summary>
    public bool IsPropExist(string propName)
    {
        var propBundlePath = PersistentScene.GetAssetbundlePath("/Prop/"+ propName +".qu");
        return File.Exists(propBundlePath); 
    }
}
