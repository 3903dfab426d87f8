/*
 * Plays the battle-encounter effect for the current battle's monster, then moves to the party
 * battle scene. Process optionally delays, looks up the monster, switches the scene to its effect
 * panel, and clears effects and unused assets. It then asks the UI manager to build the engage
 * component. OnEffectEnd is passed both as the component's close handler and as the second
 * argument of the create call. It sets _isEnd, which the coroutine polls before changing scene.
 */
using Shared;
using Shared.DataClass;
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class AdventureEncounterEffectProcessor : AdventureProcessor
{
    public bool ReturnToUi;
    public bool BackToCurrentScene;
    public BattleEngageShowEffectProgressor.EffectTypeEnum EffectTypeEnum;
    public float DelayTime = 0f;
    public bool IsPvP = false;
    public List<GameObject> DisableGameObjectList = new List<GameObject>();
    
    /// <summary>
    /// Set only by OnEffectEnd. The coroutine waits on it, and OnEnd reads it to tell whether the
    /// effect finished.
    /// </summary>
    private bool _isEnd = false;

    public AdventureEncounterEffectProcessor()
    {
        CanBeSkipped = false;
    }

    public override IEnumerator Process()
    {
        if (DelayTime > 0)
            yield return new WaitForSeconds(DelayTime);

        MonsterData monsterData;
        if (IsPvP)
        {
            monsterData = PersistentScene.Static.MonsterDataManager.GetData(PersistentScene.Static.BattleDataManager.BattleData.MonsterNumber);
        }
        else
        {
            monsterData = PersistentScene.Static.MonsterDataManager.GetData(PersistentScene.Static.BattleDataManager.BattleData.MonsterNumber);
        }

        // Without monster data, no effect is shown and no scene move happens.
        if (monsterData == null)
            yield break;
            
        PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;

        if (Scene != null)
        {
            Scene.SetBasePanel(AdventureScene.BasePanelType.Effect);
            Scene.PropContainer.RemoveInvisibleProp();
        }

        // Frees effects, unused assets and garbage before the engage effect is created.
        FXLoader.ClearFx();
        yield return Resources.UnloadUnusedAssets();
        GC.Collect();

        PersistentScene.Static.CommonPrefabUIManager.CreateBattleEngageComponent(component =>
        {
            PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;
            component.DisabledUiList.AddRange(DisableGameObjectList);
            if (Scene != null)
            {
                Scene.ClearFog();
            }

            component.AddMobInfo(monsterData, EffectTypeEnum);
            component.OnClickCloseFunc = OnEffectEnd;

            component.Started = true;
        }
            , OnEffectEnd);

        // Polls once a frame until OnEffectEnd has run.
        while (_isEnd == false)
            yield return null;

        PersistentScene.Static.BattleDataManager.ShowPassiveInfo = true;
        PersistentScene.Static.BattleDataManager.ShowMyGreetMessage = false;
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapePartyBattle, BackToCurrentScene, null, true, true);
    }

    public void OnEffectEnd()
    {
        // With ReturnToUi set, the engage UI is destroyed and the scene goes back to its UI panel.
        if (ReturnToUi)
        {
            PersistentScene.Static.CommonPrefabUIManager.DestroyUi();
            if (Scene != null)
            {
                Scene.SetBasePanel(AdventureScene.BasePanelType.Ui);
            }
        }

        _isEnd = true;

        PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;
    }

    /// <summary>
    /// If the processor ends before the effect finished, the scene is told that no scene move is
    /// pending.
    /// </summary>
    protected override void OnEnd()
    {
        if (_isEnd == false && Scene != null)
            Scene.SceneMoveExist = false;
    }
}
