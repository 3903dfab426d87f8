/*
 * Resets the CardCount stat and, when a card is given, plays a random get-card voice and sets the
 * portrait face with the returned voice index. It can also play the player's GetCard animation and
 * wait for its length. It then builds the result view for that single card and waits on it. Last,
 * it fades the background music and raises EventToRaiseAfter.
 */
using System.Collections;
using UnityEngine;

using Shared.DataClass;

public class AdventureEventCardProcessor : AdventureEventProcessor
{
    public UserCardInfo UserCardInfo;
    public ClientEventType EventToRaiseAfter;

    public AdventureEventCardProcessor()
    {
        CanBeSkipped = false;
    }

    public bool ShowCardAnimation
    {
        get;
        set;
    }

    public override IEnumerator Process()
    {
        PersistentScene.Static.SetStat(StatType.CardCount, 0);

        if (UserCardInfo != null)
        {
            int voiceIndex = PersistentScene.Static.VoiceEffectDataManager.PlayRandomVoiceData(VoiceEffectDataType.GetCard);
            Scene.SetSpinePortraitFace(AvatarAdventureEventType.GetCard, voiceIndex);

            DebugWrapper.Log ("FACE CALL BY [AdventureEventCardProcessor]");

            if (ShowCardAnimation)
            {
                string animName = "GetCard";
                Scene.PlayerComponent.PlayAnimation(animName, 0.2f);

                float animationLength = Scene.PlayerComponent.GetAnimationLength(animName);
                yield return new WaitForSeconds(animationLength);
            }

            Scene.BuildBattleResultComponent(new UserCardInfo[] { UserCardInfo }, null, true);

            ClientNormalTimeManager timeManager = new ClientNormalTimeManager();
            timeManager.SetEndTimeMs(500, true);

            // Waiting stops as soon as the common prefab object is gone or the 500 ms timer runs
            // out, whichever comes first.
            while (PersistentScene.Static.CommonPrefabUIManager.CommonPrefabObject != null
                && timeManager.CheckProcessNotEnd())
            {
                yield return null;
            }
        }

        // The music fade and the event raise run even when UserCardInfo is null.
        PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(1.5f);

        PersistentScene.Static.HandleClientEvent(EventToRaiseAfter);
    }
}
