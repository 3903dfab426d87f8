/*
 * Looks up the piece by PieceId, plays a random piece voice with a matching portrait face, and
 * shows the piece panel with the owned-count dictionary and ItemId. It raises EventToRaiseAfter
 * right away, before the panel closes. The panel is then hidden after a fixed 1 s in auto mode, or
 * after the scene's click wait otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Shared.DataClass;

public class AdventureEventGetPieceProcessor : AdventureEventProcessor
{
    public int PieceId { get; set; }
    public int ItemId { get; set; }
    public Dictionary<int, int> UserPieceCountDictionary { get; set; }
    public bool CompleteCard;
    public ClientEventType EventToRaiseAfter;

    public AdventureEventGetPieceProcessor()
    {
    }

    public override IEnumerator Process()
    {
        PersistentScene.Static.SetStat(StatType.CardCount, 0);

        PieceData pieceData = PersistentScene.Static.PieceDataManager.GetPieceData(PieceId);
        // An unknown PieceId ends the coroutine after the stat reset, with no voice, panel or
        // event.
        if (pieceData == null)
        {
            yield break;
        }

        int voiceIndex = PersistentScene.Static.VoiceEffectDataManager.PlayRandomVoiceData(VoiceEffectDataType.GetCardPiece);
        Scene.SetSpinePortraitFace(AvatarAdventureEventType.GetPiece, voiceIndex);
        DebugWrapper.Log ("FACE CALL BY [AdventureEventGetPieceProcessor]");

        Scene.ShowPiecePanel(pieceData, UserPieceCountDictionary, ItemId);

        PersistentScene.Static.HandleClientEvent(EventToRaiseAfter);

        // Only a completed card changes the background music volume here.
        if (CompleteCard)
        {
            PersistentScene.Static.AudioManager.FadeBgmFromCurrentVolumeTo(
                0.2f,
                1.0f);
        }
        if (PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled())
        {
            yield return StartCoroutine(
				Wait (1.0f));
            Scene.HidePiecePanel();
        }
        else
        {
            yield return Scene.StartCoroutine(Scene.WaitAndReceiveClickCoroutine(1.0f, 5.0f));
            Scene.HidePiecePanel();
        }

        yield break;
    }
}
