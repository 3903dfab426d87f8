/*
 * Drives the world boss end-of-battle screen as a coroutine that yields one frame at a time. It
 * loads a victory or defeat effect and waits for the reward panel check or a one-second cap. It
 * then switches the panels to the world boss layout and fills it from the public fields: the point
 * labels, one buff icon row per known item number, and one dated row per season rank entry, with
 * the current entry tinted. Next it plays the result sound unless a result track is already the
 * BGM, waits briefly, sets Pause and keeps running until Pause is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using UnityEngine;

using Shared;
using Shared.DataClass;

public class WorldBossBattleResultProcessor : BaseBattleResultProcessor
{
    /// <summary>
    /// Points earned in this battle, shown with a leading "+ " and group separators.
    /// </summary>
    public long PointGain;
    /// <summary>
    /// Shown unprefixed in the daily point label.
    /// </summary>
    public long PointTotal;
    /// <summary>
    /// Item numbers for the buff icon row; null leaves the row empty, and numbers with no item data
    /// are skipped.
    /// </summary>
    public int[] BufftemNumbers;
    /// <summary>
    /// Source of the season point rows, the highlighted entry and the total; null leaves the list
    /// empty and shows the no-rank text.
    /// </summary>
    public WorldBossSeasonRankData RankListData;

    public override IEnumerator Process()
    {
        GameObject effectResource = null;
        bool bLoadComplete = false;
        var effectName = IsWin ? "FX/Rz_Victory" : "FX/Rz_Defeat";
        // The callback stores the resource even when an error is reported, so a failed load leaves
        // effectResource null and the effect is simply not spawned below.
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

        // Holds the coroutine, one frame at a time, until the load callback has run.
        while (bLoadComplete == false)
            yield return null;

        ClientNormalTimeManager forceStartTimer = new ClientNormalTimeManager(1000);  //앞 과정이 완료되지 않아도 1초 후엔 강제로 진행
        // Ends on whichever comes first, the reward panel check passing or the timer running out.
        while (forceStartTimer.CheckProcessNotEnd() == true)
        {
            //보상 창 이미지 로딩 완료 조건 추가
            if (SoundLoadComplete(BattleResultComponent.BattleRewardPanel))
            {
                break;
            }

            yield return null;
        }

        // A missing effect only skips the visual; the rest of the screen is still shown.
        if (effectResource != null)
        {
            var effectObject = UnityEngine.Object.Instantiate(effectResource) as GameObject;
            if (effectObject != null)
            {
                effectObject.transform.parent = BattleResultComponent.ResultObject.FxPosition.transform;
                effectObject.transform.localPosition = new Vector3(0, 229.7523f, 10);
                effectObject.transform.localScale = new Vector3(288, 288, 320);
                effectObject.SetActive(true);
            }
        }

        UIHelper.EnableGameObject(BattleResultComponent.BattleRewardPanel, true);
        UIHelper.EnableGameObject(BattleResultComponent.BattleRewardPanel, true);
        UIHelper.EnableGameObject(BattleResultComponent.EliteResultObject.EliteResultPanel, false);
        // 주신전 창을 씀
        UIHelper.EnableGameObject(BattleResultComponent.WorldBossResultObject.Root, true);
        UIHelper.EnableGameObject(BattleResultComponent.CardPanel, false);

        // buff icon list를 채움
        UIHelper.ClearListObjectComponent(BattleResultComponent.WorldBossResultObject.BuffGrid);
        UIHelper.EnableGameObject(BattleResultComponent.WorldBossResultObject.BuffTemplate, false);
        // 최근 활동 list를 채움
        UIHelper.ClearListObjectComponent(BattleResultComponent.WorldBossResultObject.PointGrid);
        UIHelper.EnableGameObject(BattleResultComponent.WorldBossResultObject.PointTemplate, false);

        // "N0" adds group separators, so a gain of 12345 shows as "+ 12,345".
        UIHelper.SetUiLabelText(BattleResultComponent.WorldBossResultObject.GetPointLabel, string.Format("+ {0}", PointGain.ToString("N0")));
        UIHelper.SetUiLabelText(BattleResultComponent.WorldBossResultObject.DailyPointLabel, PointTotal.ToString("N0"));

        // buff icon list를 채움
        if (BufftemNumbers != null)
        {
            foreach (int itemNumber in BufftemNumbers)
            {
                var itemData = PersistentScene.Static.ItemDataManager.GetItemData(itemNumber);
                // Buff numbers with no item data are skipped without adding a row.
                if (itemData == null)
                    continue;

                var buffTemplateComponent = UIHelper.AddListObject<WorldBossBuffTemplateComponent>(BattleResultComponent.WorldBossResultObject.BuffTemplate, BattleResultComponent.WorldBossResultObject.BuffGrid);
                if (buffTemplateComponent != null)
                    {
                    buffTemplateComponent.SetData(itemData);
                }
            }
        }

        // Stays zero when RankListData is null, which selects the no-rank text below.
        long totalPoint = 0L;
        if (RankListData != null)
        {
            int count = 0;
            // list를 채움
            foreach (var rankData in RankListData.RankList)
            {
                var pointInfoComponent = UIHelper.AddListObject<WorldBossSeasonPointInfoComponent>(BattleResultComponent.WorldBossResultObject.PointTemplate.gameObject, BattleResultComponent.WorldBossResultObject.PointGrid);
                if (pointInfoComponent != null)
                {
                    // 포멧은 현재로썬 원하는 방법이 없다.
                    string dateValue = string.Format("{0:00}.{1:00}", rankData.Date / 100, rankData.Date % 100);

                    UIHelper.SetUiLabelText(pointInfoComponent.RankLabel, rankData.Rank);
                    UIHelper.SetUiLabelText(pointInfoComponent.DateLabel, dateValue);
                    UIHelper.SetUiLabelText(pointInfoComponent.NameLabel, rankData.Type);
                    UIHelper.SetUiLabelText(pointInfoComponent.PointLabel, rankData.Point.ToString("N0"));

                    // count goes up for every rank entry, even when no row was created, so it
                    // stays in step with CurrentIndex.
                    if (count == RankListData.CurrentIndex)
                    {
                        pointInfoComponent.Back.color = BattleResultComponent.WorldBossResultObject.SeasonPointDailyColor;
                    }
                    else
                    {
                        pointInfoComponent.Back.color = BattleResultComponent.WorldBossResultObject.SeasonPointNormalColor;
                    }
                }
                count++;
            }
            totalPoint = RankListData.TotalPoint;
        }

        // A total of zero or less, or no rank data, shows the localized no-rank text instead of a
        // number.
        if (totalPoint > 0)
        {
            // Same grouping as "N0", so 1234567 shows as "1,234,567".
            UIHelper.SetUiLabelText(BattleResultComponent.WorldBossResultObject.TotalPointLabel, string.Format("{0:#,##0}", totalPoint));
        }
        else
        {
            string basicValue = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RANK_NONE_BASIC);
            UIHelper.SetUiLabelText(BattleResultComponent.WorldBossResultObject.TotalPointLabel, basicValue);
        }

        string bgmName = PersistentScene.Static.AudioManager.CurrentBgmName;
        // The result sound is played only when neither result track is the current BGM.
        if (bgmName != "Sound/bgm_battle_victory" && bgmName != "Sound/bgm_battle_defeat")
        {
            // The win or lose source is chosen by IsWin and played at the SFX option volume.
            var audioResult = IsWin ? BattleResultComponent.WinAudioSource : BattleResultComponent.LoseAudioSource;
            SoundHelper.SetVolume(audioResult, OptionScene.OptionData.SfxVolume);
            SoundHelper.Play(audioResult, 0);
        }

        // Gives a short fixed pause after the screen is filled, before Pause is set.
        ClientNormalTimeManager delay = new ClientNormalTimeManager(1.2f);
        while (delay.CheckProcessNotEnd() == true)
        {
            yield return null;
        }

        // World boss results have no auto-finish; the screen stays until something else clears
        // Pause.
        BattleResultComponent.Pause = true;

        // Process does not finish until Pause goes false, so anything waiting on this coroutine
        // waits for that too.
        while (BattleResultComponent.Pause == true)
        {
            yield return null;
        }
    }
}
