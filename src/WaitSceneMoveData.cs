/*
 * Waits for a scene change before telling the tutorial processor that the scene changed. With a
 * target scene name, it polls each frame for up to 30 seconds until the current scene type's name
 * matches exactly. Without one, it waits only if a move is reserved or already running.
 */
using UnityEngine;
using System.Collections;
using Shared.DataClass;
using Shared.Helper;
using System.Collections.Generic;

public class WaitSceneMoveData : CustomSpeakData
{
    public string TargetSceneName
    {
        get;
        set;
    }

    public override IEnumerator OnCustomAction(object context)
    {
        if (!string.IsNullOrEmpty(this.TargetSceneName))
        {
            ClientNormalTimeManager waitSceneWaitStartTimer = new ClientNormalTimeManager(30f);
            while (waitSceneWaitStartTimer.CheckProcessNotEnd())
            {
                if (PersistentScene.Static.SceneMoveManager.CurrentSceneType.ToString() == this.TargetSceneName)
                {
                    break;
                }

                yield return null;
            }
        }
        else if (PersistentScene.Static.SceneMoveManager.IsSceneMovingReserved || PersistentScene.Static.SceneMoveManager.IsSceneMoving)
        {
            // Up to 0.3 seconds is allowed for a reserved move to actually start before the code
            // waits on it.
            ClientNormalTimeManager waitSceneMoveStartTimer = new ClientNormalTimeManager(0.3f);
            while (!PersistentScene.Static.SceneMoveManager.IsSceneMoving && waitSceneMoveStartTimer.CheckProcessNotEnd())
            {
                yield return null;
            }

            // If the scene cannot be moved in 20 seconds, it was considered a failure.
            ClientNormalTimeManager waitSceneWaitStartTimer = new ClientNormalTimeManager(20f);
            while (PersistentScene.Static.SceneMoveManager.IsSceneMoving && waitSceneWaitStartTimer.CheckProcessNotEnd())
            {
                yield return null;
            }
        }

        // Reached on a match, on any timeout, and when no move was pending, so OnSceneChanged is
        // always called.
        PersistentScene.Static.TutorialProcessor.OnSceneChanged();
    }
}
