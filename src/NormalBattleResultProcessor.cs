/*
 * Plays the normal result. It loads the victory or defeat effect, gives the reward panel's sounds
 * a capped wait, then spawns the effect and shows the card panel. After the sound and a short
 * hold, it runs the exp gauges of the cards whose info is set and waits for them, then pops the
 * point reward panels once. Finally it either finishes on its own after AutoCancelWaitTime or
 * waits for other code to clear Pause. Pause is set before each wait, and clearing it from outside
 * cuts the gauge wait short.
 */
using System;
using System.Collections;

using UnityEngine;

using Shared;
using Shared.DataClass;

public class NormalBattleResultProcessor : BaseBattleResultProcessor
{
    public override IEnumerator Process()
    {
        GameObject effectResource = null;
        bool bLoadComplete = false;
        var effectName = IsWin ? "FX/Rz_Victory" : "FX/Rz_Defeat";
        FXLoader.LoadFX(effectName,
            delegate(GameObject fxResource, string error)
            {
                if (String.IsNullOrEmpty(error) == false)
                {
                    DebugWrapper.LogError(error);
                }
                effectResource = fxResource;
                bLoadComplete = true;
            });

        // The load callback sets the flag even on error, so this wait ends once the loader calls
        // back.
        while (bLoadComplete == false)
            yield return null;

        ClientNormalTimeManager forceStartTimer = new ClientNormalTimeManager(1000);  //앞 과정이 완료되지 않아도 1초 후엔 강제로 진행
        while (forceStartTimer.CheckProcessNotEnd() == true)
        {
            //보상 창 이미지 로딩 완료 조건 추가
            if (SoundLoadComplete(BattleResultComponent.BattleRewardPanel))
            {
                break;
            }

            yield return null;
        }

        if(effectResource!=null)
        {
            var effectObject = UnityEngine.Object.Instantiate(effectResource) as GameObject;
            if (effectObject != null)
            {
                effectObject.transform.parent = BattleResultComponent.ResultObject.FxPosition.transform;
                effectObject.transform.localPosition = new Vector3(0, 229.7523f, 10);
                effectObject.transform.localScale = new Vector3(288,288,320);
                effectObject.SetActive(true);
            }
        }
        
        UIHelper.EnableGameObject(BattleResultComponent.BattleRewardPanel, true);
        UIHelper.EnableGameObject(BattleResultComponent.EliteResultObject.EliteResultPanel, false);
        // 주신전 창을 끔
        UIHelper.EnableGameObject(BattleResultComponent.WorldBossResultObject.Root, false);
        // Unlike the elite and challenge flows, this flow leaves the card panel on and turns the
        // elite panel off.
        UIHelper.EnableGameObject(BattleResultComponent.CardPanel, true);

        string bgmName = PersistentScene.Static.AudioManager.CurrentBgmName;
        if (bgmName != "Sound/bgm_battle_victory" && bgmName != "Sound/bgm_battle_defeat")
        {
            var audioResult = IsWin ? BattleResultComponent.WinAudioSource : BattleResultComponent.LoseAudioSource;
            SoundHelper.SetVolume(audioResult, OptionScene.OptionData.SfxVolume);
            SoundHelper.Play(audioResult, 0);
        }

        // 카드 6개가 들어있는 panel이 보일때까지 대기
        ClientNormalTimeManager delay = new ClientNormalTimeManager(1.2f);
        while (delay.CheckProcessNotEnd() == true)
        {
            yield return null;
        }

        // 카드 exp 그래프 작동
        foreach (CardExpResultComponent cardExpResultComponent in BattleResultComponent.ResultObject.CardExpResultComponent)
        {
            // Cards without exp info are skipped here and in the wait below, so they never hold up
            // the flow.
            if (cardExpResultComponent.CardExpInfoSet == false)
                continue;
            cardExpResultComponent.StartGaugeAnimation();
        }

        BattleResultComponent.Pause = true;

        // This wait ends when every card with info set reports GaugeComplete, or earlier if other
        // code clears Pause. With no such cards, it breaks on the first pass.
        while (BattleResultComponent.Pause == true)
        {
            bool gaugeComplete = true;

            // 카드 exp 게이지들이 끝날때 까지 진행
            foreach (CardExpResultComponent cardExpResultComponent in BattleResultComponent.ResultObject.CardExpResultComponent)
            {
                if (cardExpResultComponent.CardExpInfoSet == false)
                    continue;

                if (cardExpResultComponent.GaugeComplete==false)
                {
                    gaugeComplete = false;
                    break;
                }
            }
            if(gaugeComplete == true)
            {
                break;
            }
            yield return null;
        }

        // Set again so the loop below makes one pass, running the point reward coroutine to its
        // end before it breaks.
        BattleResultComponent.Pause = true;

        while (BattleResultComponent.Pause == true)
        {
            // 이벤트 포인트 혹은 돈 휙득하는 화면
            yield return MonoBehaviour.StartCoroutine(ShowPointRewardPanel());
            break;
        }

        // Auto Finish
        if (BattleResultComponent.AutoProcess == true)
        {
            // In auto mode the flow finishes after AutoCancelWaitTime. If Pause was cleared during
            // the reward step, it ends at once instead.
            if (BattleResultComponent.Pause == true)
            {
                delay = new ClientNormalTimeManager(AutoCancelWaitTime);

                while (delay.CheckProcessNotEnd() == true)
                {
                    yield return null;
                }
            }
        }
        else
        {
            // Manual mode checks every frame until other code clears Pause.
            BattleResultComponent.Pause = true;

            while (BattleResultComponent.Pause == true)
            {
                yield return null;
            }
        }
    }
}
