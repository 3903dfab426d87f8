/*
 * Moves to the scene named in the speak data unless it is already current. When leaving the
 * landscape adventure scene it marks the adventure area map complete, then requests a skip and
 * hides the speak processor.
 */
using UnityEngine;
using System.Collections;
using Shared.DataClass;
using Shared.Helper;
using System.Collections.Generic;

public class MoveSceneData : CustomSpeakData
{
    public SceneType SceneType
    {
        get;
        set;
    }

    public override IEnumerator OnCustomAction(object context)
    {
        if (PersistentScene.Static.SceneMoveManager.CurrentSceneType == this.SceneType)
        {
            DebugWrapper.LogWarning("Skip moving scene : " + this.SceneType);
            yield break;
        }

        if (PersistentScene.Static.SceneMoveManager.CurrentSceneType == Shared.SceneType.LandscapeAdventure)
        {
            PersistentScene.Static.AdventureContext.UserAreaMapData.Completed = true;
        }

        // All three calls run in the first step of the enumerator, since the method never yields a
        // value.
        PersistentScene.Static.SceneMoveManager.MoveScene(this.SceneType, false, null, false, true);
        PersistentScene.Static.SceneMoveManager.SetSkipRequest(true);
        this.SpeakProcessorManager.Hide();
    }
}
