using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the sign over the player's head that tells what the next event is: a heart for a
/// pickup, an exclamation for a battle, the friend sign for a player met and a question mark for
/// a speak or a branch.
/// </summary>
public class AdventureEmotionProcessor : AdventureProcessor
{
    public const float ShowTime = 1.5f;
    public const float HeadHeight = 0.3f;

    public MapEventType NextEventType;
    public float ShowDelay;

    public override IEnumerator Process()
    {
        yield return Wait(ShowDelay);

        var resource = GetEmotionResource();
        if (resource == null || Scene.PlayerObject == null)
            yield break;

        var emotionObject = Instantiate(resource) as GameObject;
        if (emotionObject == null)
            yield break;

        emotionObject.transform.parent = Scene.PlayerObject.transform;
        emotionObject.transform.position = Scene.GetPlayerPosition() + Vector3.up * HeadHeight;
        UIHelper.ChangeLayerRecursive(emotionObject, PersistentScene.Static.CharacterUILayer);

        yield return Wait(ShowTime);

        Destroy(emotionObject);
    }

    private GameObject GetEmotionResource()
    {
        switch (NextEventType)
        {
            case MapEventType.RecoverSp:
            case MapEventType.GetMoney:
            case MapEventType.GetExp:
            case MapEventType.GetEventPoint:
            case MapEventType.GetCard:
            case MapEventType.GetItem:
            case MapEventType.GetItemRandom:
            case MapEventType.GetPiece:
                return Scene.EmotionHeartResource;
            case MapEventType.EncounterMonster:
            case MapEventType.End:
                return Scene.EmotionExclaimResource;
            case MapEventType.MeetPlayer:
                return Scene.EmotionCommunityResource;
            case MapEventType.Speak:
            case MapEventType.RandomBranch:
                return Scene.EmotionQuestionResource;
        }
        return null;
    }
}
