/*
 * Swaps the background image behind the speak panel. OnCustomAction first takes the object named
 * "BackgroundImage" under SpeakTextPanel, renames it, and either destroys it at once or fades it
 * out over FadeTime. If an image name is set, it then builds a new full-height UITexture object
 * under BackgroundPanel and loads its texture, trying the speak background streaming path before
 * the loading-image asset bundle path. The static helpers reuse the same name lookup so other code
 * can find or remove the image without a script line.
 */
using UnityEngine;
using System.Collections;
using Shared.DataManager;

public class BackgroundImageSpeakData : CustomSpeakData
{
    private const float FadeTime = 0.5f;
    private const string BackgroundImageObjectName = "BackgroundImage";

    #region properties
    public string BackgroundImage { get; set; }
    public bool ShowImmediately { get; set; }
    public bool ShowTips { get; set; }
    #endregion properties

    public override IEnumerator OnCustomAction(object context)
    {
        // The name is trimmed before the check below, so a name made only of spaces ends up empty
        // and no new image is made.
        if (string.IsNullOrEmpty(BackgroundImage) == false)
        {
            BackgroundImage = BackgroundImage.Trim();
        }

        var panel = SpeakProcessorManager.BackgroundPanel;

        GameObject oldBackgroundImageObject = GetBackgroundImageObject(SpeakProcessorManager);

        if (oldBackgroundImageObject != null)
        {
            var oldPosition = oldBackgroundImageObject.transform.localPosition;
            oldBackgroundImageObject.transform.localPosition = new Vector3(oldPosition.x, oldPosition.y, 0.0f);
            // The new name keeps the outgoing object out of later GetBackgroundImageObject
            // lookups, which match the exact name, while it is still fading.
            oldBackgroundImageObject.name = "BackgroundImage_Old";

            if (ShowImmediately)
            {
                GameObject.Destroy(oldBackgroundImageObject);
            }
            else
            {
                // The fade runs as its own coroutine, so the new image is created while the old
                // one is still fading.
                CoroutineManager.StartCoroutine(FadeOutOldImageCoroutine(oldBackgroundImageObject.gameObject), true);
            }
        }

        if (string.IsNullOrEmpty(BackgroundImage) == false)
        {
            GameObject backgoundImageObject = new GameObject(BackgroundImageObjectName);

            backgoundImageObject.layer = panel.layer;
            backgoundImageObject.transform.parent = panel.transform;
            backgoundImageObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            // Local position is zeroed first; then the world x and y are set to 0 while the
            // resulting z is kept.
            backgoundImageObject.transform.position = new Vector3(0.0f, 0.0f, backgoundImageObject.transform.position.z);
            // Width is screen height times 1.778, about 16:9, so a height of 720 gives a width of
            // 1280.16.
            backgoundImageObject.transform.localScale = new Vector3(PersistentScene.Static.UiRootScreenHeight * 1.778f, PersistentScene.Static.UiRootScreenHeight, 1.0f);

            // The object is registered with the manager before loading starts, so the manager
            // already holds it during the yields below.
            SpeakProcessorManager.BackgroundImageObject = backgoundImageObject;

            UITexture backgoundImageTexture = backgoundImageObject.GetComponent<UITexture>();

            if (backgoundImageTexture == null)
            {
                backgoundImageTexture = backgoundImageObject.AddComponent<UITexture>();
                backgoundImageTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
            }

            // A white placeholder is shown until a texture loads, and it stays if both loads fail.
            backgoundImageTexture.material.mainTexture = PersistentScene.Static.ScreenCapturePanelComponent.WhiteTexture;

            if (string.IsNullOrEmpty(BackgroundImage) == false)
            {
                Texture2D texture = null;
                string backgoundImageUrl = PersistentScene.GetUpdateSpeakBackgroundStreamingAssetPath(BackgroundImage);
                string backgoundImagePath = AssetbundleManager.GetPlatformFilePath(backgoundImageUrl);

                DebugWrapper.Log("Try to load from streaming asset first : " + backgoundImagePath);
                {
                    WWW backgoundImageWww = new WWW(backgoundImagePath);
                    yield return backgoundImageWww;

                    // A load counts only when there is no error and a texture is present.
                    if (string.IsNullOrEmpty(backgoundImageWww.error) && backgoundImageWww.texture)
                    {
                        texture = backgoundImageWww.texture;
                        backgoundImageWww.Dispose();
                    }
                }

                // As a fallback, the same name is tried as a loading-image asset bundle path.
                if (texture == null)
                {
                    string backgoundImageUrl2 = PersistentScene.GetLoadingImageAssetbundlePath(BackgroundImage);
                    string backgoundImagePath2 = AssetbundleManager.GetPlatformFilePath(backgoundImageUrl2);

                    DebugWrapper.Log("Try to load from common asset : " + backgoundImagePath2);
                    WWW backgoundImageWww = new WWW(backgoundImagePath2);
                    yield return backgoundImageWww;

                    if (string.IsNullOrEmpty(backgoundImageWww.error) && backgoundImageWww.texture)
                    {
                        texture = backgoundImageWww.texture;
                        backgoundImageWww.Dispose();
                    }
                }

                if (texture != null)
                {
                    DebugWrapper.Log("Load finished!!");
                    backgoundImageTexture.material.mainTexture = texture;
                }
                else
                {
                    DebugWrapper.LogError("Load failed : " + BackgroundImage);
                }
            }

            // The border is turned on whether or not a texture was loaded.
            SpeakProcessorManager.EnableBackgroundImageBorder(true);
        }
    }

    public override bool NeedShowTips()
    {
        // Returns ShowTips as it is; the factory sets it only when token 3 is 0.
        bool showTipsWhen1 = true;
        return (ShowTips == showTipsWhen1);
    }

    private IEnumerator FadeOutOldImageCoroutine(GameObject oldBackgroundImageObject)
    {
        if (oldBackgroundImageObject == null)
            yield break;

        var uiWidgetComponent = oldBackgroundImageObject.GetComponent<UIWidget>();

        // Without a UIWidget, such as the UITexture added above, the coroutine ends and leaves the
        // object as it is.
        if (uiWidgetComponent == null)
            yield break;

        var timeManager = new ClientNormalTimeManager(FadeTime);
        while (timeManager.CheckProcessNotEnd())
        {
            float ratio = timeManager.GetDeltaTimeRatio();
            // Alpha falls as the reported ratio rises: a ratio of 0.25 gives an alpha of 0.75.
            float alpha = 1.0f - ratio;
            uiWidgetComponent.alpha = alpha;
            yield return null;
        }

        GameObject.Destroy(oldBackgroundImageObject);
    }

    private IEnumerator FadeInNewImageCoroutine(UIWidget widget)
    {
        if (widget == null)
            yield break;

        var timeManager = new ClientNormalTimeManager(FadeTime);
        while (timeManager.CheckProcessNotEnd())
        {
            float ratio = timeManager.GetDeltaTimeRatio();
            float alpha = ratio;
            widget.alpha = alpha;
            yield return null;
        }

        // Alpha is set to 1 after the loop so the widget ends fully opaque, whatever the last
        // ratio was.
        widget.alpha = 1.0f;
    }

    public static GameObject GetBackgroundImageObject(SpeakProcessorManager speakProcessorManager)
    {
        if (speakProcessorManager == null || speakProcessorManager.SpeakTextPanel == null)
            return null;

        // Searches the whole SpeakTextPanel hierarchy, including the panel's own Transform and
        // inactive objects, and returns the first Transform named exactly "BackgroundImage".
        Transform[] childs = speakProcessorManager.SpeakTextPanel.GetComponentsInChildren<Transform>(true);
        if (childs != null && childs.Length > 0)
        {
            foreach (Transform item in childs)
            {
                if (item.name == BackgroundImageObjectName)
                    return item.gameObject;
            }
        }

        return null;
    }

    public static void DestroyBackgroundImage(SpeakProcessorManager speakProcessorManager)
    {
        GameObject backgroundImage = GetBackgroundImageObject(speakProcessorManager);
        // The Unity bool test is false for a missing object, so the border is disabled only when
        // an image was found.
        if(backgroundImage)
        {
            GameObject.Destroy(backgroundImage);
            speakProcessorManager.EnableBackgroundImageBorder(false);
        }
    }

    /// <summary>
    /// utilty for use black background, currently used by non-sns message, for now it is okay to use this way for message
    /// but next I will wrap these as static methods and allow add/remove transition controls with speakprocess controllers
    /// to be later used for speakdata files
    /// </summary>
    /// <param name="speakProcessorManager"></param>
    public static void UseBlackBackground(SpeakProcessorManager speakProcessorManager)
    {
        GameObject backgroundImage = GetBackgroundImageObject(speakProcessorManager);
        if (backgroundImage != null)
        {
            GameObject.Destroy(backgroundImage);
            backgroundImage = null;
        }

        // With no BackgroundImage set, OnCustomAction runs only its removal part and creates no
        // new image; SpeakProcessorManager must be set because the action reads it.
        var customData = new BackgroundImageSpeakData
        {
            SpeakProcessorManager = speakProcessorManager
        };

        CoroutineManager.StartCoroutine(customData.OnCustomAction(null), true);
    }
}
