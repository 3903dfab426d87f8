/*
 * Shows the meet-a-friend sequence. The player plays a surprise animation, a meet voice plays, and
 * the friend's card portrait is built by a coroutine started alongside. After half a second the
 * friend panel opens with the greeting, name and level, and the friend and battle request buttons
 * appear. The info panel then fades in over TimeToAlphaMs unless a stop is requested.
 * BuildFriendCardImage loads the portrait material, sizes and places the portrait and an optional
 * silhouette copy, then records the portrait on the scene and registers its card event.
 */
using System.Collections;
using Shared.DataClass;
using UnityEngine;

public class AdventureMeetFriendProcessor : AdventureProcessor
{
    public FriendInfo FriendInfo;
    public float DelayTime = 0f;
    public int TimeToAlphaMs = 500;

    public AdventureMeetFriendProcessor()
    {
    }

    /// <summary>
    /// Set by BuildFriendCardImage only when a silhouette texture exists.
    /// </summary>
    GameObject CardSilhouetteObject { get; set; }

    public override IEnumerator Process()
    {
        if (FriendInfo == null)
        {
            DebugWrapper.LogWarning("MEET FRIEND PROCESSOR: friend info NULL");
            yield break;
        }
        
        if (DelayTime > 0)
            yield return new WaitForSeconds(DelayTime);
        
        var cardNumber = FriendInfo.ShowCardInfo.Number;
        if (cardNumber <= 0)
        {
            DebugWrapper.LogWarning("MEET FRIEND PROCESSOR: card number <= 0");
            // A card number of 0 or below falls back to card 1001, so a portrait can still be
            // built.
            cardNumber = 1001;
        }
        
        Scene.PlayerComponent.PlayAnimation("RunSurprise", 0.2f);

        // 음성 출력.
        PersistentScene.Static.VoiceEffectDataManager.PlayVoiceData(VoiceEffectDataType.MeetUser, Scene.FaceRandomIndexContext + 1);
        Scene.ResetFaceRandomIndexContext();
        DebugWrapper.Log("FACE INDEX USED BY [AdventureMeetFriendProcessor]");

        // This coroutine is not awaited, so the portrait may still be loading when the panel opens
        // half a second later.
        StartCoroutine(BuildFriendCardImage(cardNumber, Scene.FriendGameObjects.FriendPortraitPositionPanel));

        yield return new WaitForSeconds(0.5f);
            
        Scene.ShowFriendPanel(true);
        
        if (Scene.FriendCardImageObject != null)
        {
            SetAlpha(Scene.FriendCardImageObject.gameObject, 0, TimeToAlphaMs);
        }
        // This stays null here if the portrait coroutine has not yet reached its silhouette step.
        if (CardSilhouetteObject != null)
        {
            SetAlpha(CardSilhouetteObject, 0, TimeToAlphaMs);
        }

        UIHelper.SetUiLabelText(Scene.FriendGameObjects.FriendGreetMessageLabel, FriendInfo.GreetMessage);
        UIHelper.SetUiLabelText(Scene.FriendGameObjects.FriendNameLabel, FriendInfo.NickName);
        UIHelper.SetUiLabelText(Scene.FriendGameObjects.FriendLevelLabel, FriendInfo.Level);

        Scene.ShowRequestFriendButton(true);
        Scene.ShowRequestBattleButton(true);
        
        var timeManager = new ClientNormalTimeManager(TimeToAlphaMs);
        // A stop request ends the fade early. The line after the loop still sets full alpha.
        while (timeManager.CheckProcessNotEnd() && (StopRequest == false))
        {
            SetAlpha(Scene.FriendGameObjects.FriendInfoPanel.gameObject, timeManager.GetDeltaTimeMs(true), TimeToAlphaMs);
            yield return null;
        }

        SetAlpha(Scene.FriendGameObjects.FriendInfoPanel.gameObject, TimeToAlphaMs, TimeToAlphaMs);
    }

    public IEnumerator BuildFriendCardImage(int cardNumber, GameObject parentObject)
    {
        // Does nothing when a friend portrait is already recorded on the scene or when there is no
        // parent object.
        if (Scene.FriendCardImageObject != null || parentObject == null)
            yield break;
        
        var cardData = PersistentScene.Static.CardDataManager.GetCardData(cardNumber);
        if (cardData == null)
            yield break;
        
        // The number from the card data is used for the portrait info lookup below.
        cardNumber = cardData.Number;

        var cardLoaded = false;

        var portraitMaterial = PersistentScene.Static.CreatePortraitCardMaterial(cardData.Number, 
            (CardEvolutionLevel) FriendInfo.ShowCardInfo.GetSelectedEvolveCount(cardData), () =>
        {
            cardLoaded = true;
        });

        var portraitObject = Scene.FriendGameObjects.FriendPortraitTexture;
        if (portraitObject != null)
        {
            portraitObject.material = portraitMaterial;

            var portraitInfo = PersistentScene.Static.CardDataManager.GetPortraitCardInfo(cardNumber);
            if (portraitInfo != null)
            {
                // Waits for the material's load callback only when portrait info exists, because
                // the sizing below reads the loaded texture.
                while (!cardLoaded)
                    yield return null;

                // A width or height of 0 or below in the portrait info falls back to the texture's
                // own size. For example, width 0 on a 512-pixel-wide texture gives 512.
                float width = (portraitInfo.Width > 0) ? portraitInfo.Width : portraitMaterial.mainTexture.width;
                float height = (portraitInfo.Height > 0) ? portraitInfo.Height : portraitMaterial.mainTexture.height;

                portraitObject.transform.localScale = new Vector3(width, height, 1);
                portraitObject.transform.localPosition = new Vector3(Scene.FriendCardPosition.x + portraitInfo.CenterX, Scene.FriendCardPosition.y + portraitInfo.CenterY, Scene.FriendCardPosition.z);

                var silhouetteTexture = Scene.FriendGameObjects.FriendPortraitSilhouette;
                if (silhouetteTexture != null)
                {
                    // A copy of the portrait material with the silhouette shader and colour. The
                    // silhouette shares the portrait's texture, scale and x-y position but keeps
                    // its own depth.
                    var silhouetteMaterial = new Material(portraitMaterial) { shader = Scene.FriendGameObjects.SilhouetteShader };
                    silhouetteMaterial.SetColor("_MainColor", Scene.FriendGameObjects.FriendSilhouetteColor);
                    silhouetteTexture.material = silhouetteMaterial;

                    silhouetteTexture.transform.localScale = portraitObject.transform.localScale;
                    silhouetteTexture.transform.localPosition = new Vector3(Scene.FriendCardPosition.x + portraitInfo.CenterX, Scene.FriendCardPosition.y + portraitInfo.CenterY, silhouetteTexture.transform.localPosition.z);

                    CardSilhouetteObject = silhouetteTexture.gameObject;
                }
            }

            // Recorded even when portrait info is missing. In that case the portrait's size and
            // position are left unchanged.
            Scene.FriendCardImageObject = portraitObject.gameObject;
            Scene.RegisterFriendCardEvent();
        }
        else
        {
            // With no portrait texture on the scene, the recorded portrait is cleared.
            Scene.FriendCardImageObject = null;
        }
    }
}
