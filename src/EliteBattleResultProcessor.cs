/*
 * Plays the elite result. It loads the victory or defeat effect, gives the reward panel's sounds a
 * capped wait, then spawns the effect and shows the elite panel with the clear time and the grade.
 * After the result sound and a short hold, it pops the point reward panels once. It then sets
 * Pause and waits for other code to clear it.
 */
using System;
using System.Collections;

using UnityEngine;

public class EliteBattleResultProcessor : BaseBattleResultProcessor
{
    public int EliteClearTimeMs;
    public int EliteClearGrade;
    
    public override IEnumerator Process()
    {
        GameObject effectResource = null;
        bool bLoadComplete = false;
        var effectName = IsWin ? "FX/Rz_Victory" : "FX/Rz_Defeat";
        FXLoader.LoadFX(effectName,
            delegate (GameObject fxResource, string error)
            {
                if (String.IsNullOrEmpty(error) == false)
                {
                    DebugWrapper.LogError(error);
                }
                effectResource = fxResource;
                bLoadComplete = true;
            });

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

        if (effectResource != null)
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
        UIHelper.EnableGameObject(BattleResultComponent.EliteResultObject.EliteResultPanel, true);
        // 주신전 창을 끔
        UIHelper.EnableGameObject(BattleResultComponent.WorldBossResultObject.Root, false);
        UIHelper.EnableGameObject(BattleResultComponent.CardPanel, false);

        if (IsWin == true)
        {
            DateTime clearTime = new DateTime();
            // DateTime starts at its minimum value, so adding the elapsed milliseconds and reading
            // Minute and Second gives mm:ss with the sub-second part dropped. For example, 83,500
            // ms shows 01:23.
            clearTime = clearTime.AddMilliseconds(EliteClearTimeMs);
            UIHelper.SetUiLabelText(BattleResultComponent.EliteResultObject.TimeAttackLable, string.Format("{0:00}:{1:00}", clearTime.Minute, clearTime.Second));
            // EliteClearGrade indexes GradePanels directly, so it must be a valid index into that
            // array.
            UIHelper.EnableGameObject(BattleResultComponent.EliteResultObject.GradePanels[EliteClearGrade], true);
        }
        else
        {
            // A loss always shows the grade panel at index 0.
            UIHelper.EnableGameObject(BattleResultComponent.EliteResultObject.GradePanels[0], true);
        }

        string bgmName = PersistentScene.Static.AudioManager.CurrentBgmName;
        if (bgmName != "Sound/bgm_battle_victory" && bgmName != "Sound/bgm_battle_defeat")
        {
            var audioResult = IsWin ? BattleResultComponent.WinAudioSource : BattleResultComponent.LoseAudioSource;
            SoundHelper.SetVolume(audioResult, OptionScene.OptionData.SfxVolume);
            SoundHelper.Play(audioResult, 0);
        }

        ClientNormalTimeManager delay = new ClientNormalTimeManager(1.2f);
        while (delay.CheckProcessNotEnd() == true)
        {
            yield return null;
        }

        BattleResultComponent.Pause = true;

        // Pause was just set, so this loop makes exactly one pass. It waits for the point reward
        // coroutine to finish, then breaks.
        while (BattleResultComponent.Pause == true)
        {
            // 이벤트 포인트 혹은 돈 휙득하는 화면
            yield return MonoBehaviour.StartCoroutine(ShowPointRewardPanel());
            break;
        }

        // Set again so that the final wait holds until other code clears Pause.
        BattleResultComponent.Pause = true;

        while (BattleResultComponent.Pause == true)
        {
            yield return null;
        }
    }
}
