/*
 * Binds bundle assets to the NGUI object on its GameObject and reports progress through
 * _isLoadComplete. Load classifies the object with GetNGUIObjectInfo and dispatches: sprites
 * receive a UIAtlas, labels a UIFont, atlases a sprite Material, and textures either a Material or
 * a Texture through SetMaterial or SetTexture. Each path first asks ConvertedAssetContainer for an
 * asset cached under the bundle path. On a miss it requests the bundle and marks completion in the
 * callback. It then loads the named asset, caches it and binds it, and falls back to Resources
 * when the bundle lacks the asset. Bundle paths are built under "/General".
 */
using UnityEngine;
using System;

/// <summary>
/// NGUI 컴포넌트를 AssetBundle 에 대응되도록 Converting 함
/// </summary>
[RequireComponent(typeof(UIWidget))]
public class NGUIAssetBundleConverter : AssetbundleConverter
{
    //<feild>//////////////////////////////////////////////////////////////////////////////////

    public string BundleFilename;

    //<struct>//////////////////////////////////////////////////////////////////////////////////

    public enum NGUIWidgetType
    {
        /// <summary>
        /// NotSupported is the zero value, so a default NGUIObjectInfo also reads as unsupported.
        /// </summary>
        NotSupported,
        UITexture,
        UIAtlas,
        UISprite,
        UILabel,
    }

    /// <summary>
    /// Pairs the detected kind with the component, which Load casts back to the matching type.
    /// </summary>
    public struct NGUIObjectInfo
    {
        public NGUIWidgetType Type;
        public UnityEngine.Object Obj; // NGUI에서 지원하는 Widget이 아닌 것에 대한 컴포넌트도 접근이 필요하므로 UIWidget 대신 Object를 사용
        public NGUIObjectInfo(NGUIWidgetType type, UnityEngine.Object obj)
        {
            Type = type;
            Obj = obj;
        }
    }

    //<function>//////////////////////////////////////////////////////////////////////////////////

    public NGUIObjectInfo GetNGUIObjectInfo()
    {
        return GetNGUIObjectInfo(gameObject);
    }

    /// <summary>
    /// Widget types are compared exactly rather than with is. A widget class not named here, even
    /// one derived from a listed type, falls through to the UIAtlas check and then to NotSupported
    /// with a null Obj. For example, a UISlicedSprite maps to UISprite, while an unlisted widget
    /// with no UIAtlas beside it gives NotSupported.
    /// </summary>
    public static NGUIObjectInfo GetNGUIObjectInfo(GameObject o)
    {
        UIWidget widget = o.GetComponent<UIWidget>();
        if (widget != null)
        {
            var type = widget.GetType();
            if (type == typeof(UITexture))
                return new NGUIObjectInfo(NGUIWidgetType.UITexture, widget);
            else if (type == typeof(UISprite) || type == typeof(UIFilledSprite)
                || type == typeof(UISlicedSprite) || type == typeof(UISlicedTiledSprite)
                || type == typeof(UITiledSprite))
                return new NGUIObjectInfo(NGUIWidgetType.UISprite, widget);
            else if (type == typeof(UILabel))
                return new NGUIObjectInfo(NGUIWidgetType.UILabel, widget);
        }

        // Widget이 아닌 것은 여기로 빠짐
        UIAtlas atlas = o.GetComponent<UIAtlas>();
        if (atlas != null)
            return new NGUIObjectInfo(NGUIWidgetType.UIAtlas, atlas);

        return new NGUIObjectInfo(NGUIWidgetType.NotSupported, null);
    }

    /// <summary>
    /// Looks up the cache under this converter's path, which is built from its own BundleFilename,
    /// so callers set that name first. An entry of another type fails the as cast and counts as a
    /// miss. Returns true on a hit even when bindAction is null.
    /// </summary>
    private bool BindCachedAsset<TWidgetType, TAssetType>(TWidgetType widget, Action<TWidgetType, TAssetType> bindAction)
        where TWidgetType : MonoBehaviour
        where TAssetType : UnityEngine.Object
    {
        var path = GetAssetbundlePathAndName();

        var cachedObj = (PersistentScene.Static.ConvertedAssetContainer.GetAsset(path) as TAssetType);
        if(cachedObj != null)
        {   // 캐시된 에셋있으면 패스
            if(bindAction != null)
                bindAction(widget, cachedObj);
            return true;
        }
        return false;
    }

    private void BindAndSaveCachedAssetFromAssetbundle<TWidgetType, TAssetType>(AssetBundle assetbundle, TWidgetType widget, Action<TWidgetType, TAssetType> bindAction)
        where TWidgetType : MonoBehaviour
        where TAssetType : UnityEngine.Object
    {
        var path = GetAssetbundlePathAndName();

        // Checked again because the cache may have gained the asset while the bundle was loading,
        // for example from another converter with the same name.
        var cachedObj = (PersistentScene.Static.ConvertedAssetContainer.GetAsset(path) as TAssetType);
        if(cachedObj != null)
        {   // 캐시된 에셋있으면 패스
            if(bindAction != null)
                bindAction(widget, cachedObj);
            return;
        }

        // 번들을 로드할 수 없었으면 Resource Load 시도
        if(assetbundle != null)
        {
            // The asset inside the bundle is looked up by the Name part of the path.
            var assetObj = PersistentScene.Static.AssetbundleManager.LoadAsset<TAssetType>(assetbundle, path.Name);
            if(assetObj != null)
            {   // 번들에서 로드할 수 있었으면 바로 사용
                // AddAsset ignores a key that is already present, so only the first asset stored
                // under a path is kept.
                PersistentScene.Static.ConvertedAssetContainer.AddAsset(path, assetObj);
                if(bindAction != null)
                    bindAction(widget, assetObj);
                return;
            }
        }

        // Reached both when the bundle is null and when it lacks the asset; the warning text is
        // the same in both cases.
        DebugWrapper.LogWarning("AssetBundle Loaded, Asset not exists. Trying Resource Load : " + path);

        // 번들 에셋 로드 시도에 실패하거나 번들 로드에 실패했으면 Resource Load 시도
        if (bindAction!=null)
        {
            // The Resources fallback uses BundleFilename as a resource path. The result is not
            // added to the container, so it is loaded again on each later call.
            var iconAsset = Resources.Load(BundleFilename, typeof (TAssetType)) as TAssetType;
            if (iconAsset != null)
            {
                bindAction(widget, iconAsset);
            }
            else
            {
                DebugWrapper.LogError("Resource not exist : " + BundleFilename);
            }
        }
    }

    /// <summary>
    /// Called with another widget, this adds a converter there if it has none; the cache path
    /// comes from bundleFileName.
    /// </summary>
    public void SetTexture(UIWidget uiWidget, string bundleFileName)
    {
        var converter = uiWidget.gameObject.GetComponent<NGUIAssetBundleConverter>();
        if (converter == null)
        {
            DebugWrapper.LogWarning(uiWidget.gameObject.name + " does not have NGUIAssetBundleConverter");
            converter = uiWidget.gameObject.AddComponent<NGUIAssetBundleConverter>();
        }
        // The flag is cleared and the name stored before the cache lookup. BindCachedAsset and the
        // bundle path both read this converter's BundleFilename, and anything waiting must not see
        // a stale completion.
        converter._isLoadComplete = false;
        converter.BundleFilename = bundleFileName;

        Action<UIWidget, Texture> bindAction = (w, a) => w.mainTexture = a;

        // 캐싱되어 있으면 바로 종료
        if (converter.BindCachedAsset<UIWidget, Texture>(uiWidget, bindAction))
        {
            if(converter != null) converter._isLoadComplete = true;
            return;
        }

        // On Windows the texture is set here and the completion flag is set again.
        if (PersistentScene.IsWindows == true)
        {   // 파일 폴더 테스트
            // For example, bundleFileName "bg_main" loads
            // "Assets/AssetbundleSource/iPhone4/General/bg_main.png". This result is not cached.
            string assetResPath = "Assets/AssetbundleSource/iPhone4/General/" + bundleFileName + ".png";
            uiWidget.mainTexture = Resources.LoadAssetAtPath<Texture>(assetResPath);
            if (converter != null) converter._isLoadComplete = true;
        }
        else
        {   // 기타 (iOS, Android)
            if (PersistentScene.Static == null)
            {   // PersistentScene null. something wrong
                DebugWrapper.LogError("PersistentScene.Static null. something wrong");
                if (converter != null) converter._isLoadComplete = true;
                return;
            }

            var pathName = converter.GetAssetbundlePathAndName();
            PersistentScene.Static.AssetbundleManager.GetAssetbundle(pathName.Path,
                null,
                (assetbundle, error) =>
                {
                    // The flag is set before error handling, so IsLoadComplete turns true even
                    // when the bundle failed. The name is written again so that the asset lookup
                    // and the Resources fallback use this request's name, even if a later call
                    // changed BundleFilename while the bundle loaded.
                    if (converter != null)
                    {
                        converter.BundleFilename = bundleFileName;
                        converter._isLoadComplete = true;
                    }

                    // Only a null error counts as failure here; an empty string goes on to the
                    // asset lookup.
                    if (error != null)
                    {
                        DebugWrapper.LogError(error);
                        return;
                    }

                    converter.BindAndSaveCachedAssetFromAssetbundle<UIWidget, Texture>(assetbundle, uiWidget, bindAction);
                });
        }
    }

    public void SetMaterial(UIWidget uiWidget, string bundleFileName)
    {
        var converter = uiWidget.gameObject.GetComponent<NGUIAssetBundleConverter>();
        if (converter == null)
        {
            DebugWrapper.LogWarning(uiWidget.gameObject.name + " does not have NGUIAssetBundleConverter");
            converter = uiWidget.gameObject.AddComponent<NGUIAssetBundleConverter>();
        }
        converter._isLoadComplete = false;
        converter.BundleFilename = bundleFileName;

        Action<UIWidget, Material> bindAction = (w, a) => w.material = a;

        // 캐싱되어 있으면 바로 종료
        if (converter.BindCachedAsset<UIWidget, Material>(uiWidget, bindAction))
        {
            if(converter != null) converter._isLoadComplete = true;
            return;
        }

        // Same order as SetTexture.
        if (PersistentScene.IsWindows == true)
        {   // 파일 폴더 테스트
            // Same layout as the texture case but with a .mat extension: "bg_main" becomes
            // "Assets/AssetbundleSource/iPhone4/General/bg_main.mat".
            string assetResPath = "Assets/AssetbundleSource/iPhone4/General/" + bundleFileName + ".mat";
            uiWidget.material = Resources.LoadAssetAtPath<Material>(assetResPath);
            if (converter != null) converter._isLoadComplete = true;
        }
        else
        {   // 기타 (iOS, Android)
            if (PersistentScene.Static == null)
            {   // PersistentScene null. something wrong
                DebugWrapper.LogError("PersistentScene.Static null. something wrong");
                if (converter != null) converter._isLoadComplete = true;
                return;
            }

            var pathName = converter.GetAssetbundlePathAndName();
            PersistentScene.Static.AssetbundleManager.GetAssetbundle(pathName.Path,
                null,
                (assetbundle, error) =>
                {
                    // As in SetTexture, completion and the name are set before the error check.
                    if (converter != null)
                    {
                        converter.BundleFilename = bundleFileName;
                        converter._isLoadComplete = true;
                    }

                    if (error != null)
                    {
                        DebugWrapper.LogError(error);
                        return;
                    }

                    converter.BindAndSaveCachedAssetFromAssetbundle<UIWidget, Material>(assetbundle, uiWidget, bindAction);
                });
        }
    }

    public void SetTexture(string bundlefileName)
    {
        // Binds to this object's own widget, so the converter that SetTexture finds is this one.
        var uiWidget = gameObject.GetComponent<UIWidget>();
        if (uiWidget == null)
        {
            DebugWrapper.LogError(gameObject.name + " does not have UIWidget component");
            return;
        }

        SetTexture(uiWidget, bundlefileName);
    }

	public void SetMaterial(string bundlefileName)
	{
		var uiWidget = gameObject.GetComponent<UIWidget>();
		if (uiWidget == null)
		{
			DebugWrapper.LogError(gameObject.name + " does not have UIWidget component");
			return;
		}
		
		SetMaterial(uiWidget, bundlefileName);
	}



    /// <summary>
    /// Built from this instance's BundleFilename. SetTexture and SetMaterial rely on this by
    /// setting the name before calling it.
    /// </summary>
    public override AssetBundlePathAndName GetAssetbundlePathAndName()
    {
        return MakeBundlePath(BundleFilename, "/General");
    }

	/// <summary>
	/// The "Default" check runs before the null or empty check, which a null BundleFilename
	/// passes through to.
	/// </summary>
	protected override void Load()
    {
		if(BundleFilename != null && BundleFilename.StartsWith("Default"))
		{
			_isLoadComplete = true;
			return;
		}
        // Checked before the empty-name test, so a missing PersistentScene is logged even for an
        // unnamed converter.
        if (PersistentScene.Static == null)
        {   // PersistentScene null. something wrong
            DebugWrapper.LogError("PersistentScene.Static null. something wrong");
            _isLoadComplete = true;
            return;
        }

        if (string.IsNullOrEmpty(BundleFilename))
        {   // 애셋이름이 없으면 할 수 있는 것이 없으므로 바로 상태 전환
            DebugWrapper.LogWarning(name + " : Empty BundleFilename");
            _isLoadComplete = true;
            return;
        }

        // Each branch either marks completion itself or hands it to a bundle callback, or to
        // SetMaterial or SetTexture.
        var info = GetNGUIObjectInfo();
        switch (info.Type)
        {
            case NGUIWidgetType.UIAtlas:
                var atlas = info.Obj as UIAtlas;
                UIAtlasAwake(atlas);
                break;
            case NGUIWidgetType.UITexture:
                var texture = info.Obj as UITexture;
                UITextureAwake(texture);
                break;
            case NGUIWidgetType.UISprite:
                var sprite = info.Obj as UISprite;
                UISpriteAwake(sprite);
                break;
            case NGUIWidgetType.UILabel:
                var label = info.Obj as UILabel;
                UILabelAwake(label);
                break;
            // Unsupported objects complete at once, so nothing waits on them.
            case NGUIWidgetType.NotSupported:
            default:
                DebugWrapper.LogWarning(name + " : Not Supported type of NGUIAssetBundleConverter");
                _isLoadComplete = true;
                break;
        }
    }

    private void UIAwake(UIWidget uiWidget)
    {
    }

    private void UILabelAwake(UILabel uiLabel)
    {
        // Labels receive a UIFont loaded from the bundle.
        Action<UILabel, UIFont> bindAction = (w, a) => w.font = a;

        // 캐싱되어 있으면 바로 종료
        if (BindCachedAsset(uiLabel, bindAction))
        {
            _isLoadComplete = true;
            return;
        }

        var pathName = GetAssetbundlePathAndName();
        PersistentScene.Static.AssetbundleManager.GetAssetbundle(pathName.Path,
            null,
            (assetbundle, error)=>
            {
                // Set before checking the error, so a failed bundle still ends the wait and leaves
                // the font unchanged.
                _isLoadComplete = true;

                if (error != null)
                {
                    DebugWrapper.LogError(error);
                    return;
                }

                BindAndSaveCachedAssetFromAssetbundle(assetbundle, uiLabel, bindAction);
            });
    }

    private void UISpriteAwake(UISprite uiSprite)
    {
        // Sprites receive the bundle asset as their UIAtlas.
        Action<UISprite, UIAtlas> bindAction = (w, a) => w.atlas = a;

        // 캐싱되어 있으면 바로 종료
        if (BindCachedAsset(uiSprite, bindAction))
        {
            _isLoadComplete = true;
            return;
        }

        var pathName = GetAssetbundlePathAndName();
        PersistentScene.Static.AssetbundleManager.GetAssetbundle(pathName.Path,
            null,
            (assetbundle, error) =>
            {
                _isLoadComplete = true;

                if (error != null)
                {
                    DebugWrapper.LogError(error);
                    return;
                }

                BindAndSaveCachedAssetFromAssetbundle(assetbundle, uiSprite, bindAction);
            });
    }

    private void UITextureAwake(UITexture uiTexture)
    {
        // A Material is requested when the material is not dynamic and either a material is set or
        // the main texture is empty. Every other case passes the else test, so each UITexture
        // takes exactly one branch. Not dynamic, with no material but a main texture, goes to
        // SetTexture; not dynamic with neither goes to SetMaterial.
        if (!uiTexture.hasDynamicMaterial && (uiTexture.material != null || uiTexture.mainTexture == null))
        {
            SetMaterial(uiTexture, BundleFilename);
        }
        else if (uiTexture.material == null || uiTexture.hasDynamicMaterial)
        {
            SetTexture(uiTexture, BundleFilename);
        }
    }

    private void UIAtlasAwake(UIAtlas uiAtlas)
    {
        // Atlases receive a Material for their spriteMaterial.
        Action<UIAtlas, Material> bindAction = (w, a) => w.spriteMaterial = a;

        // 캐싱되어 있으면 바로 종료
        if (BindCachedAsset(uiAtlas, bindAction))
        {
            _isLoadComplete = true;
            return;
        }

        var pathName = GetAssetbundlePathAndName();
        PersistentScene.Static.AssetbundleManager.GetAssetbundle(pathName.Path,
            null,
            (assetbundle, error) =>
            {
                // As with labels and sprites, completion is flagged before the error check.
                _isLoadComplete = true;

                if (error != null)
                {
                    DebugWrapper.LogError(error);
                    return;
                }

                BindAndSaveCachedAssetFromAssetbundle(assetbundle, uiAtlas, bindAction);
            });
    }
}
