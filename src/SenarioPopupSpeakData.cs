/*
 * Shows or removes an image popup on the speak panel. With a name set, it reuses or creates a
 * child object named SenarioPopup. It loads the image from the streaming asset path first and, if
 * that fails, from the downloaded asset bundle folder, then applies it as a texture sized in
 * pixels. An empty name or a failed load removes the popup instead. The static DestroySenarioPopup
 * lets other code remove the popup with just a processor.
 */
using System.Collections;
using UnityEngine;

public class SenarioPopupSpeakData : CustomSpeakData
{
    /// <summary>
    /// This child name is used both to find an existing popup and to name a new one.
    /// </summary>
    private const string SenarioObjectName = "SenarioPopup";

    public string SenarioPopup
    {
        get; set;
    }

    public override IEnumerator OnCustomAction(object context)
    {
        GameObject panel = SpeakProcessorManager.SpeakPanel;//synopsis表示用のspeakpanel
        Transform senarioObjectTransform = panel.transform.Find(SenarioObjectName);
        bool removeScenarioPopup = false;
        if (!string.IsNullOrEmpty(SenarioPopup))//ScenarioPopup成立
        {
            // An existing child under the panel is reused, so a repeated command replaces the
            // texture instead of adding another object.
            GameObject senarioObject = null != senarioObjectTransform ?
                senarioObjectTransform.gameObject :
                new GameObject(SenarioObjectName);//ScenarioPopupオブジェクト起動



            // Layer and parent follow the panel. The scale set here is provisional and is replaced
            // with the texture size when loading succeeds.
            senarioObject.layer = panel.layer;
            senarioObject.transform.parent = panel.transform;
            senarioObject.transform.localPosition = new Vector3(0, -34, -0.5f);
            senarioObject.transform.localScale = new Vector3(380, 380, 1);


            Texture2D texture = null;

            //SenarioPopupへのパスを取得
            string senarioPopupUrl = PersistentScene.GetUpdateSpeakScenarioStreamingAssetPath(SenarioPopup);
            string senarioPopupPath = AssetbundleManager.GetPlatformFilePath(senarioPopupUrl);
            DebugWrapper.Log("Try to load from streaming asset first : " + senarioPopupPath);
            {
                // The coroutine suspends until the request finishes. Only a request with no error
                // and a texture is accepted.
                WWW senarioPopupImageWww = new WWW(senarioPopupPath);
                //yield return wwwの終わりまでここに居る。
                yield return senarioPopupImageWww;
                if (
                    string.IsNullOrEmpty(senarioPopupImageWww.error) &&
                    senarioPopupImageWww.texture
                    )
                {
                    texture = senarioPopupImageWww.texture;//以上でwwwの読み込み終了                                                      
                    senarioPopupImageWww.Dispose();
                }
            }
            
            if (texture == null)//nullだったら
            {

                //DLフォルダ
                string extension = AssetbundleManager.GetEncryptedFileExtension(".png");
                string url = PersistentScene.GetCommonAssetbundlePath() + "/SenarioPopup/" + SenarioPopup + extension;
                string path = AssetbundleManager.GetPlatformFilePath(url);
                DebugWrapper.Log("LOAD " + path);
                WWW senarioPopupImageWww = new WWW(path);
                //yield return wwwの終わりまでここに居る。
                yield return senarioPopupImageWww;
                if (
                    string.IsNullOrEmpty(senarioPopupImageWww.error) &&
                    senarioPopupImageWww.texture
                    )
                {
                    texture = senarioPopupImageWww.texture;//以上でwwwの読み込み終了                                                      
                    senarioPopupImageWww.Dispose();
                }
            }

            if (texture)//textureがnullではない＝textureが選択できていている状態
            {
                // A UITexture with an Unlit/Texture material is added only once and reused
                // afterwards.
                UITexture senarioTexture = senarioObject.GetComponent<UITexture>();
                if (null == senarioTexture)
                {
                    senarioTexture = senarioObject.AddComponent<UITexture>();
                    senarioTexture.material = new Material(Shader.Find("Unlit/Texture"));
                }
                senarioTexture.material.mainTexture = texture;//マテリアルにセット

                if (null != senarioTexture.mainTexture && null != senarioObject)
                {
                    // Scales the object to the texture's pixel size, so a 512 by 256 image gives a
                    // scale of 512, 256, 1.
                    senarioObject.transform.localScale = new Vector3(senarioTexture.mainTexture.width, senarioTexture.mainTexture.height, 1);
                }
            }
            else
            {
                // Neither source produced a texture, so any existing popup is removed.
                removeScenarioPopup = true;
            }
        }
        else
        {
            removeScenarioPopup = true;
        }

        if (removeScenarioPopup)
        {
            DestroySenarioPopup();
        }
    }



    //オブジェクト破棄
    private void DestroySenarioPopup()
    {
        DestroySenarioPopup(SpeakProcessorManager);
    }

    /// <summary>
    /// Searches the children of SpeakTextPanel, inactive ones included, for the first object named
    /// SenarioPopup and destroys it. A null processor does nothing.
    /// </summary>
    public static void DestroySenarioPopup(SpeakProcessorManager speakProcessorManager)
    {
        if (null == speakProcessorManager)
        {
            return;
        }

        Transform[] target = speakProcessorManager.SpeakTextPanel.GetComponentsInChildren<Transform>(true);
        if (null != target && 0 < target.Length)
        {
            foreach (var t in target)
            {
                if (t.name == SenarioObjectName)
                {
                    GameObject.Destroy(t.gameObject);
                    break;
                }
            }
        }
    }
}
