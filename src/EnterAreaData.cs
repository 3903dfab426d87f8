using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;
using UnityEngine;

public class EnterAreaData : CustomSpeakData
{
    /// <summary>
    /// 모험시작ー낙원국 선택 시 사전 저장한 정보를 기준으로 출발할 낙원국 설정 - 모든 과정이 이미 수행되었다는 가정 하에 설정
    /// </summary>
    public int AreaNumber { get; set; }

    /// <summary>
    /// AreaNumber 에 해당하는 낙원국위치로 이동 - LandscapeAdventureScene 으로 씬 이동
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override IEnumerator OnCustomAction(object context)
    {
        var adventureContext = PersistentScene.Static.AdventureContext;

        // Starting cell is fixed at (-1, 0) with the new-map flag set for the adventure scene.
        adventureContext.UserAreaMapData = new UserAreaMapData
        {
            ZoneNumber = AreaNumber,
            CellX = -1,
            CellY = 0
        };

        adventureContext.UserAreaMapViewTargetPosition = Vector3.forward;
        PersistentScene.Static.CurrentAreaNumber = AreaNumber;
        adventureContext.IsNewMap = true;

        // Auto processing is turned off before moving, and the speak panel is hidden after the
        // move is requested.
        PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAdventure, false, null, false, true);
        SpeakProcessorManager.Hide(false);

        yield break;
    }
}
