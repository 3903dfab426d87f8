/*
 * Presents one line of a speak script in the dialogue panel, in one of four modes chosen by Type.
 * Normal and PortraitOnly show a character portrait at a screen position, either as a Spine
 * animation or as a card texture. They reuse the portrait already at that position when it shows
 * the same asset, then set the text and highlight only the speaking portrait. Narration sets a
 * name and text without a portrait, and Light only brightens or dims the portraits at one
 * position. Portraits are tracked in SpeakProcessorManager.SpeakPortraitDatas, one entry per
 * position, and this list is shared by successive lines.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;
using Shared.DataManager;
using Shared.Helper;

public class TextSpeakData : CustomSpeakData
{
    /// <summary>
    /// 출력 타입
    /// </summary>
    public enum TextType
    {
        /// <summary>
        /// 일반 출력
        /// </summary>
        Normal,

        /// <summary>
        /// 묘사 출력
        /// </summary>
        Narration,

        /// <summary>
        /// 초상화선택 출력
        /// </summary>
        Light,

        /// <summary>
        /// 초상화만 출력 (이름, 대사 없음)
        /// </summary>
        PortraitOnly,
    }

    /// <summary>
    /// 출력 타입
    /// </summary>
    public TextType Type { get; set; }

    /// <summary>
    /// 카드 넘버
    /// </summary>
    public int CardId { get; set; }

    /// <summary>
    /// 카드 진화 레벨
    /// </summary>
    public CardEvolutionLevel EvolutionLevel { get; set; }

    /// <summary>
    /// 화면 출력 위치
    /// </summary>
    public SpeakPositionFlag Position { get; set; }

    /// <summary>
    /// 카드 보유 유무 체크 여부
    /// </summary>
    public bool CheckCardExist { get; set; }

    /// <summary>
    /// 출력 초상화 Spine 이름
    /// </summary>
    public string SpineAnimation { get; set; }

    /// <summary>
    /// 출력 텍스트
    /// </summary>
    public string Text { get; set; }

    /// <summary>
    /// 출력 이름
    /// </summary>
    public string SpeakerName { get; set; }

    /// <summary>
    /// 초상화선택 출력시 초상화 밝기 설정
    /// </summary>
    public bool LightOn { get; set; }

    /// <summary>
    /// 보여줄 텍스트가 비어 있지 않은 지 체크
    /// </summary>
    /// <returns></returns>
    public override bool IsTextSpeakData()
    {
        // Null or empty Text marks a line that only changes portraits; a Normal line without text
        // leaves the labels untouched and dims its own portrait instead of highlighting it.
        return !String.IsNullOrEmpty(Text);
    }

    /// <summary>
    /// 현재 카드 번호와 체크하고자 하는 카드 번호가 일치하는 지 체크
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override bool IsValid(object context)
    {
        // With CheckCardExist set, the line is valid only when the context is a SpeakContext whose
        // AvatarCardId equals CardId; a null context or one of another type fails. Without the
        // flag, every line is valid.
        if (CheckCardExist)
        {
            SpeakContext speakContext = context as SpeakContext;
            if (speakContext == null)
                return false;

            if (speakContext.AvatarCardId != CardId)
                return false;
        }

        return true;
    }

    /// <summary>
    /// CardId에 해당하는 초상화 카드 또는 Spine 캐릭터를 생성 및 화면에 표시 - 초기화 / Rect 조정 / 밝기 조정
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override IEnumerator OnCustomAction(object context)
    {
        // Without a speak panel there is nothing to draw into, so the coroutine ends immediately.
        var panel = SpeakProcessorManager.SpeakPanel;
        if (panel == null || SpeakProcessorManager == null)
            yield break;

        switch (Type)
        {
            case TextType.PortraitOnly:
            case TextType.Normal:
                {
                    // The labels are blanked only when this line has text, so a portrait-only step
                    // leaves the previous line's words on screen.
                    var textExist = IsTextSpeakData();
                    if (textExist)
                    {
                        UIHelper.SetUiLabelText(SpeakProcessorManager.SpeakNameLabel, String.Empty);
                        UIHelper.SetUiLabelText(SpeakProcessorManager.SpeakTextLabel, String.Empty);
                    }

                    // The first line that uses a position creates its entry, and later lines reuse
                    // it. This is what lets the unchanged-asset checks below skip reloading.
                    var portraitData = SpeakProcessorManager.SpeakPortraitDatas.Find(e => e.Position == Position);
                    if (portraitData == null)
                    {
                        portraitData = new SpeakPortraitData { Position = Position };
                        SpeakProcessorManager.SpeakPortraitDatas.Add(portraitData);
                    }

                    // When the card is found, CardId is replaced by the card data's own Number;
                    // otherwise it stays as parsed. The name shown is the card's GivenName, or an
                    // empty string for an unknown card.
                    var cardData = PersistentScene.Static.CardDataManager.GetCardData(CardId);
                    if (cardData != null)
                        CardId = cardData.Number;

                    if (textExist)
                        SpeakProcessorManager.SetSpeakerName(cardData != null ? cardData.GivenName : String.Empty);
                    SpeakProcessorManager.ShowDialogPanel();

                    // Spine is tried only when an animation name was given and the evolution level
                    // is Normal; Evolution and Chaos portraits always use a texture.
                    var useSpine = !String.IsNullOrEmpty(SpineAnimation) && EvolutionLevel == CardEvolutionLevel.Normal;
                    var portraitId = CardId;
                    // With character data, the portrait id comes from the account's selected skin.
                    // It is the skin's SpineNumber if Spine is wanted and that number is positive;
                    // otherwise it is the skin Index, with Spine turned off. With no skin data the
                    // character's BaseSkinIndex is used and useSpine is left as it was. With no
                    // character data the card id itself is the portrait id.
                    var characterData = PersistentScene.Static.CharacterDataManager.GetCharacterDataByCardId(CardId);
                    if (characterData != null)
                    {
                        var avatarSkinData = PersistentScene.Static.AvatarSkinDataManager.GetData(PersistentScene.Static.AccountInfo.GetSkinIndex(characterData), characterData);
                        if (avatarSkinData != null)
                        {
                            if (useSpine && avatarSkinData.SpineNumber > 0)
                            {
                                portraitId = avatarSkinData.SpineNumber;
                            }
                            else
                            {
                                portraitId = avatarSkinData.Index;
                                useSpine = false;
                            }
                        }
                        else
                        {
                            portraitId = characterData.BaseSkinIndex;
                        }
                    }

                    // Only the Spine path passes the id through AvatarSkinData.ConvertBaseSpine
                    // before it is compared or loaded; the texture path uses the id unchanged.
                    if (useSpine)
                    {
                        portraitId = AvatarSkinData.ConvertBaseSpine(portraitId);
                    }

                    if (useSpine)
                    {
                        // A new Spine object is built only when this position did not already show
                        // Spine or showed a different id; otherwise the existing object just
                        // switches its animation.
                        var isSpineChanged = portraitData.Type != SpeakPortraitData.SpeakMessageType.SpineMessage ||
                                             portraitData.SpineId != portraitId;
                        if (isSpineChanged)
                        {
                            portraitData.Clear();

                            // The prefab or bundle is named by the portrait id formatted with the
                            // invariant culture, so id 1203 gives the resource id "1203" under any
                            // locale.
                            var spinePrefabName = portraitId.ToString(CultureInfo.InvariantCulture);
                            var portraitCardInfo = PersistentScene.Static.CardDataManager.GetPortraitCardInfo(portraitId);
                            var positionVector = GetPivotPosition(Position, portraitCardInfo);

                            // The callback may run before BuildSpinePortrait returns or later from
                            // an asset bundle load, so the coroutine polls this flag once per
                            // frame. A failed load still sets the flag, leaving the entry cleared.
                            var loaded = false;
                            TextSpeakData.BuildSpinePortrait(spinePrefabName, AvatarSkinData.IsBaseSpine(portraitId), Vector3.one * portraitCardInfo.SpineScale, positionVector, panel.transform, (spineAnimation) =>
                            {
                                if (spineAnimation != null)
                                {
                                    portraitData.SetSpine(portraitId, spineAnimation);
                                    portraitData.SetSpineAnimation(SpineAnimation);
                                    portraitData.ApplySpinePivotOffset();
                                }

                                loaded = true;
                            });
                            while (!loaded)
                            {
                                yield return null;
                            }
                        }
                        else
                        {
                            // When the same Spine is already shown, the type is set back and only
                            // the animation changes, so nothing is reloaded.
                            portraitData.Type = SpeakPortraitData.SpeakMessageType.SpineMessage;
                            portraitData.SetSpineAnimation(SpineAnimation);
                        }
                    }
                    else
                    {
                        // A texture is rebuilt when the position showed no texture, a different
                        // portrait id, or a different evolution level.
                        var isTextureChanged = portraitData.Type != SpeakPortraitData.SpeakMessageType.TextureMessage ||
                                               portraitData.TextureId != portraitId ||
                                               portraitData.EvolutionLevel != EvolutionLevel;
                        if (isTextureChanged)
                        {
                            portraitData.Clear();

                            var cardLoaded = false;
                            var material = PersistentScene.Static.CreatePortraitCardMaterial(portraitId, EvolutionLevel, () =>
                            {
                                cardLoaded = true;
                            });

                            // At least one frame is yielded, then the coroutine keeps yielding
                            // each frame until the material callback has fired.
                            yield return null;

                            while (!cardLoaded)
                            {
                                yield return null;
                            }

                            // A material with no main texture marks the entry None, so the next
                            // line for this position loads again.
                            if (material.mainTexture != null)
                            {
                                var portraitCardInfo = PersistentScene.Static.CardDataManager.GetPortraitCardInfo(portraitId);
                                // A zero or negative size in the portrait info falls back to the
                                // texture's pixel size; for example, Width 0 with a 512-pixel-wide
                                // texture gives 512. The fallback is written into the object
                                // returned by GetPortraitCardInfo.
                                portraitCardInfo.Width = portraitCardInfo.Width > 0 ? portraitCardInfo.Width : material.mainTexture.width;
                                portraitCardInfo.Height = portraitCardInfo.Height > 0 ? portraitCardInfo.Height : material.mainTexture.height;

                                // The object is named "Speak" plus the position, for example
                                // "SpeakLeft". An existing child of the panel with that name is
                                // reused instead of a second one being created.
                                var speakObjectName = "Speak" + Position;
                                var speakObjectTransform = panel.transform.Find(speakObjectName);
                                var speakObject = speakObjectTransform != null ? speakObjectTransform.gameObject : new GameObject(speakObjectName);
                                speakObject.layer = panel.layer;
                                speakObject.transform.parent = panel.transform;
                                speakObject.transform.localPosition = Vector3.zero;

                                var uiTexture = speakObject.GetComponent<UITexture>() ?? speakObject.AddComponent<UITexture>();
                                portraitData.SetTexture(portraitId, uiTexture, EvolutionLevel);

                                // The widget is pivoted at its bottom edge, scaled to the
                                // portrait's width and height, and placed at the position anchor
                                // plus the portrait's centre offset.
                                uiTexture.pivot = UIWidget.Pivot.Bottom;
                                uiTexture.material = material;
                                uiTexture.enabled = true;
                                uiTexture.transform.localScale = new Vector3(portraitCardInfo.Width, portraitCardInfo.Height);
                                uiTexture.transform.localPosition = GetPivotPosition(Position, portraitCardInfo);
                            }
                            else
                            {
                                portraitData.Type = SpeakPortraitData.SpeakMessageType.None;
                            }
                        }
                        else
                        {
                            // When the same texture is already shown, the type is set back and
                            // nothing is reloaded.
                            portraitData.Type = SpeakPortraitData.SpeakMessageType.TextureMessage;
                        }
                    }

                    // The text is set only after any portrait load has finished, so the words
                    // appear together with their portrait.
                    if (!String.IsNullOrEmpty(Text))
                    {
                        SpeakProcessorManager.RestoreTextSize();
                        SpeakProcessorManager.SetSpeakText(Text);
                    }

                    // With text, each tracked portrait gets SetColor(true) if it is at this line's
                    // position and SetColor(false) otherwise, which highlights the speaker.
                    // Without text, only this line's own portrait is set to false.
                    if (textExist)
                    {

                        foreach (var speakPortraitData in SpeakProcessorManager.SpeakPortraitDatas)
                        {
                            if (speakPortraitData == null)
                                continue;

                            speakPortraitData.SetColor(portraitData.Position == speakPortraitData.Position);
                        }
                    }
                    else
                    {
                        portraitData.SetColor(false);
                    }
                }
                break;

            case TextType.Narration:
                // Narration always blanks both labels first, then shows SpeakerName, except that
                // "none" in any letter case shows no name.
                UIHelper.SetUiLabelText(SpeakProcessorManager.SpeakNameLabel, String.Empty);
                UIHelper.SetUiLabelText(SpeakProcessorManager.SpeakTextLabel, String.Empty);

                if (SpeakerName.ToLower() == "none")
                {
                    SpeakProcessorManager.SetSpeakerName(String.Empty);
                }
                else
                {
                    SpeakProcessorManager.SetSpeakerName(SpeakerName);
                }

                SpeakProcessorManager.ShowDialogPanel();

                if (!String.IsNullOrEmpty(Text))
                {
                    SpeakProcessorManager.RestoreTextSize();
                    SpeakProcessorManager.SetSpeakText(Text);
                }
                break;

            case TextType.Light:
                // Light only changes the brightness of portraits at this position. No portrait is
                // created, and if no entry exists for the position, nothing changes.
                foreach (var speakPortraitData in SpeakProcessorManager.SpeakPortraitDatas)
                {
                    if (speakPortraitData == null || speakPortraitData.Position != Position)
                        continue;

                    speakPortraitData.SetColor(LightOn);
                }
                break;
        }
    }

    /// <summary>
    /// 카드 또는 Spine 위치 값 얻기 - 카드 CenterX, CenterY 식별 속성이 포함된 경우 해당 값 추가 적용
    /// </summary>
    /// <param name="speakPosition"></param>
    /// <param name="portraitCardInfo"></param>
    /// <returns></returns>
    private Vector3 GetPivotPosition(SpeakPositionFlag speakPosition, PortraitCardInfo portraitCardInfo = null)
    {
        // The portrait info's CenterX and CenterY shift the base anchor; with no info, the offset
        // is zero.
        var offset = portraitCardInfo != null ? new Vector3(portraitCardInfo.CenterX, portraitCardInfo.CenterY, 0.0f) : Vector3.zero;
        switch (speakPosition)
        {
            // The anchors lie 288 units left or right of centre and 320 units down. For example,
            // Right with CenterX 10 and CenterY 40 gives (298, -280, 0). Any position other than
            // Left or Right uses the centre anchor.
            case SpeakPositionFlag.Left:
                var left = new Vector3(-288.0f, -320.0f, 0.0f);
                return left + offset;

            case SpeakPositionFlag.Right:
                var right = new Vector3(288.0f, -320.0f, 0.0f);
                return right + offset;

            default:
                var center = new Vector3(0.0f, -320.0f, 0.0f);
                return center + offset;
        }
    }

    /// <summary>
    /// Spine 캐릭터를 생성 - For Windows platform / for old portrait card is supported by base spine
    /// </summary>
    /// <param name="resourceId"></param>
    /// <param name="useBaseSpine"></param>
    /// <param name="scale"></param>
    /// <param name="offset"></param>
    /// <param name="parentTransform"></param>
    /// <param name="onLoaded"></param>
    public static void BuildSpinePortrait(string resourceId, bool useBaseSpine, Vector3 scale, Vector3 offset, Transform parentTransform, Action<SkeletonAnimation> onLoaded)
    {
        // On Windows, or for base Spine ids, the prefab is loaded directly and onLoaded runs
        // before this method returns. Otherwise it comes from an asset bundle, and onLoaded runs
        // from the bundle callback.
        if (PersistentScene.IsWindows || useBaseSpine)
        {
            UnityEngine.Object spineObject = null;
            if (useBaseSpine)
            {
                // Base Spine ids load from Resources under "Spine/"; other ids on Windows load the
                // prefab by its path in the asset bundle source folder.
                spineObject = Resources.Load("Spine/" + resourceId);
            }
            else
            {
                spineObject = Resources.LoadAssetAtPath<GameObject>("Assets/AssetbundleSource/iPhone4/Spine/" + resourceId + ".prefab");
            }

            // Every failure calls onLoaded(null) rather than returning silently, because
            // OnCustomAction keeps polling until the callback has run.
            if (spineObject == null)
            {
                onLoaded(null);
                return;
            }

            var spineCharacter = UnityEngine.Object.Instantiate(spineObject) as GameObject;
            if (spineCharacter == null)
            {
                onLoaded(null);
                return;
            }

            // A SkeletonAnimation is added when the prefab lacks one, so a successful load always
            // passes a component to the callback.
            var spineAnim = spineCharacter.GetComponent<SkeletonAnimation>();
            if (spineAnim == null)
            {
                spineAnim = spineCharacter.AddComponent<SkeletonAnimation>();
            }
            // The root is put on the UI layer, but the loop below then sets the root and every
            // child to the parent's layer, so the parent's layer is the one that remains.
            spineCharacter.layer = PersistentScene.Static.UILayer;
            spineCharacter.transform.parent = parentTransform;
            spineCharacter.transform.localScale = scale;
            spineCharacter.transform.localPosition = offset;
            foreach (var child in spineCharacter.GetComponentsInChildren<Transform>(true))
            {
                child.gameObject.layer = parentTransform.gameObject.layer;
            }

            onLoaded(spineAnim);
        }
        else
        {
            // The bundle path is "/Spine/" plus the resource id plus ".qu", resolved through
            // PersistentScene.GetAssetbundlePath.
            var assetbundlePath = PersistentScene.GetAssetbundlePath("/Spine/" + resourceId + ".qu");
            DebugWrapper.Log("Load spine assetbundle : " + assetbundlePath);
            PersistentScene.Static.AssetbundleManager.GetAssetbundle(assetbundlePath, null, (assetBundle, error) =>
            {
                // Both an error string and a null bundle end the load with onLoaded(null).
                if (!String.IsNullOrEmpty(error))
                {
                    DebugWrapper.LogError("Cannot load spine assetbundle : " + error);
                    onLoaded(null);
                    return;
                }
                else if (assetBundle == null)
                {
                    DebugWrapper.LogError("Cannot load spine assetbundle : Null assetbundle");
                    onLoaded(null);
                    return;
                }

                var spineObject = assetBundle.Load(resourceId, typeof(GameObject)) as GameObject;
                var spineCharacter = spineObject != null ? UnityEngine.Object.Instantiate(spineObject) as GameObject : null;
                // The bundle is unloaded right after instantiation and before the null check, so
                // this happens both on success and when the prefab is missing.
                PersistentScene.Static.AssetbundleManager.UnloadAssetbundle(assetbundlePath, false, false);

                if (spineCharacter == null)
                {
                    onLoaded(null);
                    return;
                }

                var spineAnim = spineCharacter.GetComponent<SkeletonAnimation>();
                if (spineAnim == null)
                {
                    spineAnim = spineCharacter.AddComponent<SkeletonAnimation>();
                }
                spineCharacter.layer = PersistentScene.Static.UILayer;
                spineCharacter.transform.parent = parentTransform;
                spineCharacter.transform.localScale = scale;
                spineCharacter.transform.localPosition = offset;
                foreach (var child in spineCharacter.GetComponentsInChildren<Transform>(true))
                {
                    child.gameObject.layer = parentTransform.gameObject.layer;
                }

                onLoaded(spineAnim);
            });
        }
    }

}
