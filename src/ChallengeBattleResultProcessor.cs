/*
 * Plays the challenge result. It loads the complete or failure effect, waits for the load
 * callback, and gives the reward panel's sounds a capped wait before it spawns the effect and
 * shows the challenge panel. It then fills in the gold, one reward thumbnail and the mission
 * results, with one label per challenge rule read from the battle data manager. After the result
 * sound and a short hold, it sets Pause and waits until other code clears it.
 */
using System;
using System.Collections;

using UnityEngine;

using Shared;
using Shared.DataClass;

public class ChallengeBattleResultProcessor : BaseBattleResultProcessor
{
    public string[] MissionTexts = null;
    public long GainGold;
    public long GainExp;
    public RewardItemData[] RewardItemDatas = null;
    public UserCardInfo[] RewardCardInfos = null;

    public override IEnumerator Process()
    {
        GameObject effectResource = null;
        bool bLoadComplete = false;
        var effectName = IsWin ? "FX/Rz_Complete" : "FX/Rz_Failure";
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

        // The callback sets the flag even on error, so this wait ends. effectResource may then be
        // null, and in that case no effect is spawned.
        while (bLoadComplete == false)
            yield return null;

        // The loop breaks on the first frame where every sound under the reward panel is loaded.
        // Otherwise the timer ends it.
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
                // The effect is parented under FxPosition before its position and scale are set,
                // so these values are local to that anchor.
                effectObject.transform.parent = BattleResultComponent.ResultObject.FxPosition.transform;
                effectObject.transform.localPosition = new Vector3(0, 229.7523f, 10);
                effectObject.transform.localScale = new Vector3(288, 288, 320);
                effectObject.SetActive(true);
            }
        }

        UIHelper.EnableGameObject(BattleResultComponent.BattleRewardPanel, true);
        // The challenge panel is the only mode panel shown. The elite panel, the world boss root
        // and the card panel are turned off.
        UIHelper.EnableGameObject(BattleResultComponent.ChallengeResultObject.ChallengeResultPanel, true);
        UIHelper.EnableGameObject(BattleResultComponent.EliteResultObject.EliteResultPanel, false);
        // 주신전 창을 끔
        UIHelper.EnableGameObject(BattleResultComponent.WorldBossResultObject.Root, false);
        UIHelper.EnableGameObject(BattleResultComponent.CardPanel, false);

        UIHelper.SetUiLabelText(BattleResultComponent.ChallengeResultObject.GoldLabel, GainGold);

        // Reward display goes in this order: a card first, otherwise an item, otherwise the
        // no-reward message. Only one thumbnail is ever built.
        if(RewardCardInfos != null && RewardCardInfos.Length > 0)
        {
            foreach (var rewardCardInfo in RewardCardInfos)
            {
                var info = new BuildCardInfo(rewardCardInfo.CardNumber, BattleResultComponent.ChallengeResultObject.CardScale, BattleResultComponent.ChallengeResultObject.ThumbPosition.transform, null) { BoostValueShowType = BoostValueShowType.Flash };
                PersistentScene.Static.BuildCardSmallImage(info);
                // Only the first card is shown, because this break ends the loop after one pass.
                break;
            }
            // 요걸 꺼줘야 template과 겹치지 않음
            UIHelper.EnableGameObject(BattleResultComponent.ChallengeResultObject.ItemNameLabel, false);
        }
        else if (RewardItemDatas != null && RewardItemDatas.Length > 0)
        {
            foreach (var rewardItemData in RewardItemDatas)
            {
                // An item with no data is skipped and the next one is tried. The first item that
                // has data is shown, and the break after the switch ends the loop.
                var itemData = PersistentScene.Static.ItemDataManager.GetItemData(rewardItemData.Number);
                if (itemData != null)
                {
                    switch (itemData.ItemType)
                    {
                        // Worn items are drawn card-style at CardScale with the name label hidden.
                        // Every other type gets a thumbnail at ThumbScale and a visible name
                        // label.
                        case ItemType.Worn:
                            {
                                // userItemData 에는 BasicData 밖에 없다.
                                var userItemData = new UserItemData {Number = itemData.Number, Stack = 1};
                                BattleResultComponent.BuildItemImageAsCard(userItemData, itemData, BattleResultComponent.ChallengeResultObject.ThumbPosition.transform, BattleResultComponent.ChallengeResultObject.CardScale);
                                // 요걸 꺼줘야 template과 겹치지 않음
                                UIHelper.EnableGameObject(BattleResultComponent.ChallengeResultObject.ItemNameLabel, false);                                
                            } 
                            break;
                        default:
                            {
                                PersistentScene.Static.BuildItemImage(itemData, BattleResultComponent.ChallengeResultObject.ThumbScale, BattleResultComponent.ChallengeResultObject.ThumbPosition.transform);
                                UIHelper.EnableGameObject(BattleResultComponent.ChallengeResultObject.ItemNameLabel, true);
                                // For example, name Potion and count 3 give Potion [fdd900]x3,
                                // where the bracketed hex tag colors the count.
                                UIHelper.SetUiLabelText(BattleResultComponent.ChallengeResultObject.ItemNameLabel, string.Format("{0} [fdd900]x{1}", itemData.Name,rewardItemData.Count));
                            } 
                            break;
                    }
                    break;
                }
            }
        }
        else
        {
            // Reached only when both reward arrays are null or empty.
            UIHelper.SetUiLabelText(BattleResultComponent.ChallengeResultObject.ItemNameLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CHALLENGE_REWARD_NONE));
        }

        // 미션 결과 순서대로 표시
        foreach (var missionLabel in BattleResultComponent.ChallengeResultObject.MissionLabels)
        {
            // Clearing first leaves a label blank when there are more labels than rules, or when a
            // rule's user data is null.
            UIHelper.SetUiLabelText(missionLabel, String.Empty);
        }

        if (PersistentScene.Static.BattleDataManager.ChallengeMissionRefineData != null)
        {
            if (PersistentScene.Static.BattleDataManager.ChallengeMissionRefineData.Rule != null)
            {
                // Fills at most as many labels as there are rules. For example, 5 labels and 3
                // rules fill labels 0 to 2.
                int count = Math.Min(BattleResultComponent.ChallengeResultObject.MissionLabels.Length, PersistentScene.Static.BattleDataManager.ChallengeMissionRefineData.Rule.Length);
                
                for (int index = 0; index < count; index++)
                {
                    var challengeRuleRefineData = PersistentScene.Static.BattleDataManager.ChallengeMissionRefineData.Rule[index];
                    // The lookup uses the rule's Index, not its position in the Rule array.
                    var userRuleData = PersistentScene.Static.BattleDataManager.UserRuleDataDic[challengeRuleRefineData.Index];
                    if (userRuleData == null)
                        continue;
                    // Each label gets the rule text numbered from 1. It is followed by a success
                    // suffix when the type is Success, and by a fail suffix for any other type.
                    string baseText = PartyBattleScene.BuildChallengeRuleText(index + 1, userRuleData, challengeRuleRefineData);
                    switch (userRuleData.Type)
                    {
                        case ChallengeRuleUpdateType.Success:
                            {
                                baseText += string.Format(" [75ff4f]{0}", UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CHALLENGE_MISSION_SUCCESS));
                            }break;
                        default:
                            {
                                baseText += string.Format(" [d02200]{0}", UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CHALLENGE_MISSION_FAIL));
                            }break;
                    }
                    var missionLabel = BattleResultComponent.ChallengeResultObject.MissionLabels[index];
                    UIHelper.SetUiLabelText(missionLabel, baseText);
                }
            }
        }

        string bgmName = PersistentScene.Static.AudioManager.CurrentBgmName;
        // The win or lose sound plays only if the current BGM is neither the victory track nor the
        // defeat track.
        if (bgmName != "Sound/bgm_battle_victory" && bgmName != "Sound/bgm_battle_defeat")
        {
            var audioResult = IsWin ? BattleResultComponent.WinAudioSource : BattleResultComponent.LoseAudioSource;
            SoundHelper.SetVolume(audioResult, OptionScene.OptionData.SfxVolume);
            SoundHelper.Play(audioResult, 0);
        }

        // A short hold after the panels appear, before pausing.
        ClientNormalTimeManager delay = new ClientNormalTimeManager(1.2f);
        while (delay.CheckProcessNotEnd() == true)
        {
            yield return null;
        }

        // Sets Pause, then checks it every frame until other code clears it. Process ends only
        // then.
        BattleResultComponent.Pause = true;

        while (BattleResultComponent.Pause == true)
        {
            yield return null;
        }
    }
}
