/*
 * Keeps one named icon bundle loaded and persistent, and builds per-icon materials from a default
 * icon material. Load unloads any previous copy, requests the bundle and marks it persistent. The
 * callback sets Loaded, which CreateIconMaterial requires. Materials are returned at once: on
 * devices the texture is attached later by an asynchronous load, and on Windows it is read from
 * the editor asset folder.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// 아이콘 전용 어셋번들 매니저
/// 추가/삭제 등의 기능을 제공
/// </summary>
public class IconAssetManager : IAsyncTableManager
{
    //<constructor>//////////////////////////////////////////////////////////////////////////////////

    public IconAssetManager(string assetbundleName)
    {
        AssetbundleName = assetbundleName;
    }

    //<property>//////////////////////////////////////////////////////////////////////////////////

    public bool Loaded { get; private set; }

    public string AssetbundleName { get; private set; }

    //<function>//////////////////////////////////////////////////////////////////////////////////

    #region IAsyncTableManager

    public void Load()
    {
        // Unloading first resets Loaded, so icon materials are refused until the new request calls
        // back.
        Unload();
        PersistentScene.Static.AssetbundleManager.GetAssetbundle(AssetbundleName, null, OnAssetbundleLoaded);

		PersistentScene.Static.AssetbundleManager.SetPersistentAssetbundle(AssetbundleName, true);
    }

    public void Unload()
    {
		PersistentScene.Static.AssetbundleManager.UnloadAssetbundle(AssetbundleName, false, true);
        Loaded = false;
    }

    #endregion

    private void OnAssetbundleLoaded(AssetBundle assetbundle, string error)
    {
        // Loaded becomes true even when error is set, so later material requests go ahead against
        // a bundle that failed to load.
        Loaded = true;
        if (!string.IsNullOrEmpty(error))
        {
            DebugWrapper.LogError("Load icon assetbundle error : " + AssetbundleName + " : " + error);
            return;
        }
    }

    private Material CreateDefaultIconMaterial()
    {
        return new Material(Resources.Load("Default/IconMaterial") as Material)
        {
            mainTexture = null,
            shader = Shader.Find("Unlit/Transparent Colored"),
        };
    }

    public Material CreateIconMaterial(string iconName)
    {
        if (Loaded == false)
        {   // 미로드 상태
            DebugWrapper.LogError("Icon assetbundle not loaded : " + AssetbundleName);
            return null;
        }

        var material = CreateDefaultIconMaterial();

        if(material == null)
            return null;

        if (PersistentScene.IsWindows == true)
        {   // Windows 용
            // The folder comes from the bundle name without its extension. For "icons.unity3d" and
            // icon "sword", the texture path is
            // "Assets/AssetbundleSource/iPhone4/Icon/icons/sword.png".
            string assetResPath = "Assets/AssetbundleSource/iPhone4/Icon/" + Path.GetFileNameWithoutExtension(AssetbundleName) + "/";
            var tex = Resources.LoadAssetAtPath<Texture2D>(assetResPath + iconName + ".png");

            material.SetTexture("_MainTex", tex);
            material.mainTexture = tex;
            material.shader = Shader.Find("Unlit/Transparent Colored");
        }
        else
        {   // 기타 (iOS, Android)
            // The material is returned before this callback runs, so callers first get a material
            // without a texture, which fills in once the asset loads.
            PersistentScene.Static.AssetbundleManager.LoadAssetAsync<Texture2D>(AssetbundleName, iconName, null, null,
                (assetbundle, texture) =>
                {
                    DebugWrapper.Log("create icon [" + iconName + "] texture = " + texture);
                    material.SetTexture("_MainTex", texture);
                    material.mainTexture = texture;
                    material.shader = Shader.Find("Unlit/Transparent Colored");
                }, null);
        }
        return material;
    }
}
