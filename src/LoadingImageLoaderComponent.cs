/*
 * Loads an image file with a WWW request and places it on a UITexture's material. Awake starts a
 * load when ImageFileName is set, and Load can be called later. The _processExist flag refuses a
 * second request while one is running. LoadComplete turns true when the request ends, whether or
 * not a texture arrived.
 */
using System.Collections;
using UnityEngine;

public class LoadingImageLoaderComponent : MonoBehaviour
{
    public UITexture TargetTexture;
    public string ImageFileName;
    /// <summary>
    /// True from the start of ProcessLoading until it finishes. While it is true, further Load
    /// calls are dropped instead of queued.
    /// </summary>
    private bool _processExist;
    public bool LoadComplete { get; private set; }

    private void Awake()
    {
        if (!string.IsNullOrEmpty(ImageFileName))
        {
            Load(ImageFileName);
        }
    }

    public void Load(string imageFileName)
    {
        if (TargetTexture == null)
        {
            return ;
        }

        if (string.IsNullOrEmpty(imageFileName))
        {
            return;
        }

        if (_processExist)
        {
            return;
        }

        // The coroutine runs on CoroutineManager rather than on this MonoBehaviour's own
        // StartCoroutine.
        CoroutineManager.StartCoroutine(ProcessLoading(imageFileName));
    }

    IEnumerator ProcessLoading(string imageFileName)
    {
        // Checked again here because Load tests the flag before the coroutine has had a chance to
        // set it.
        if (_processExist)
        {
            yield break;
        }
        _processExist = true;
        LoadComplete = false;

        // A new unlit material with a white placeholder texture gives the widget something to draw
        // until the download ends.
        if (TargetTexture.material == null)
        {
            TargetTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
            TargetTexture.material.mainTexture = PersistentScene.Static.ScreenCapturePanelComponent.WhiteTexture;
        }

        var imageUrl = PersistentScene.GetLoadingImageAssetbundlePath(imageFileName);
        var imagePath = AssetbundleManager.GetPlatformFilePath(imageUrl);
        var backgoundImageWww = new WWW(imagePath);
        yield return backgoundImageWww;

        Texture2D texture = null;
        // The texture is taken only when there is no error and a texture exists. The request is
        // disposed only on that path.
        if (string.IsNullOrEmpty(backgoundImageWww.error) && backgoundImageWww.texture)
        {
            texture = backgoundImageWww.texture;
            backgoundImageWww.Dispose();
        }
        // On failure the material keeps whatever texture it already had, such as the white
        // placeholder.
        if (texture != null)
        {
            TargetTexture.material.mainTexture = texture;
        }
        _processExist = false;
        LoadComplete = true;
    }
}
