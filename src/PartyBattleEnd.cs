/*
 * Runs the end-of-battle sequence as one coroutine. It clears the scene's sequenced processors,
 * fades the BGM out (except in Solo battles) and removes buff stay effects from the player, party
 * and enemy. It then plays an outcome effect chosen by Type, waits, and starts the victory or
 * defeat BGM. After a further wait it builds and starts the result scene and its tween. Finally it
 * frees FX, cached cards and unused assets, runs garbage collection and closes the web socket.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// 배틀 종료
/// </summary>
public class PartyBattleEnd : PartyBattleLogProcessor
{
    /// <summary>
    /// All timing fields are milliseconds; only the BGM fade is turned into seconds, for
    /// StopBgmClip.
    /// </summary>
    public int TimeBgmFadeOutMs = 850;
    public int TimeDelayAfterBgmFadeOutMs = 200;
    public int FadeOutTimeMs = 2000;
    public int FadeOutSummonTimeMs = 3000;
    public int EscapeFadeOutTimeMs = 1000;
    public int LoseWaitTimeMs = 1000;
    public int FadeOutBgmOffsetTimeMs = 600;
    public int TimePrevResultPanelMs = 1000;
    public int TimePostResultPanelMs = 1500;

    public BattleResultType Type;
    public int PrevExp;
    public List<ExpRewardUserCardInfo> PrevCardInfoList = new List<ExpRewardUserCardInfo>();
    public long GainContPoint = -1;
    public long ResultContPoint = -1;
    public BattleReward BattleReward;
    public int[] BuffItemNumbers;
    public WorldBossSeasonRankData RankData;
    public bool TriggerExist;
    public BattleHostInfo NextBattleHost;

    public override IEnumerator Process()
    {
        Scene.ClearSequencedProcessor();

        // Bgm 즉시 Fade-Out
        var battleData = PersistentScene.Static.BattleDataManager.BattleData;
        // Solo battles keep their BGM: no fade-out and no result track. The timed waits still run,
        // for example 850 + 200 = 1050 ms here.
        bool resultBgmSkip = battleData.Type == BattleType.Solo;
        if (!resultBgmSkip)
        {
            PersistentScene.Static.AudioManager.StopBgmClip(TimeBgmFadeOutMs / 1000f);
        }
        yield return MonoBehaviour.StartCoroutine(WaitMs(TimeBgmFadeOutMs + TimeDelayAfterBgmFadeOutMs));

        // 사용자 버프 스테이 이펙트 제거
        Scene.PlayerObjects.BattleUiComponentPlayer.DisableBuffStayEffect();

        // 파티원 버프 스테이 이펙트 제거
        foreach (var playerUiComponentParty in Scene.PartyObjects.BattleUiComponentParty)
        {
            if (playerUiComponentParty != null)
            {
                playerUiComponentParty.DisableBuffStayEffect();
            }
        }

        // 몬스터 버프 스테이 이펙트 제거
        Scene.EnemyObjects.BattleUiComponentEnemy.DisableBuffStayEffect();

        // 몬스터 렌더 텍스쳐 시작 및 정해진 시간 이후에 Fade-Out
        int fadeOutWaitTimeMs = 0;
        // Only Win counts as a victory, so TimeOver and every other result get the defeat BGM.
        bool isWin = false;
        switch (Type)
        {
            case BattleResultType.Win:
                SoundHelper.SetVolume(Scene.AudioObjects.EnemyDeathAudioSource, OptionScene.OptionData.SfxVolume);
                SoundHelper.Play(Scene.AudioObjects.EnemyDeathAudioSource, 0.0f, false);
                isWin = true;

                // Party battles use the longer portrait fade, 3000 ms by default against 2000.
                if (PersistentScene.Static.BattleDataManager.BattleData.IsPartyBattle())
                {
                    fadeOutWaitTimeMs = FadeOutSummonTimeMs;
                }
                else
                {
                    fadeOutWaitTimeMs = FadeOutTimeMs;
                }

                Scene.EnemyObjects.BattleUiComponentEnemy.StartPortraitGoneProcessor(fadeOutWaitTimeMs, Color.red);
                break;

            // A TimeOver result fades the enemy portrait out in white over EscapeFadeOutTimeMs.
            case BattleResultType.TimeOver: // 도망(텀블러) 성공
                fadeOutWaitTimeMs = EscapeFadeOutTimeMs;
                Scene.EnemyObjects.BattleUiComponentEnemy.StartPortraitGoneProcessor(fadeOutWaitTimeMs, Color.white);
                break;

            // Any other result has no portrait fade, only the LoseWaitTimeMs wait.
            default:
                fadeOutWaitTimeMs = LoseWaitTimeMs;
                break;
        }

        // Stop/Play Bgm
        int bgmStartTimeMs = Math.Max(fadeOutWaitTimeMs - FadeOutBgmOffsetTimeMs, 100);  // 최소 0.1초(100ms)의 여유시간을 두도록 함     
        // The result BGM starts FadeOutBgmOffsetTimeMs before the fade ends, but never sooner than
        // 100 ms. Example: a party win gives 3000 - 600 = 2400 ms, and the default case gives 1000
        // - 600 = 400 ms.
        yield return MonoBehaviour.StartCoroutine(WaitMs(bgmStartTimeMs));

        if (!resultBgmSkip)
        {
            var bgmName = isWin
            ? "Sound/bgm_battle_victory"
            : "Sound/bgm_battle_defeat";

            if (!string.IsNullOrEmpty(bgmName))
            {
                PersistentScene.Static.AudioManager.SetBgmClip(bgmName, false);
            }
        }

        // 결과 Panel 표시
        yield return MonoBehaviour.StartCoroutine(WaitMs(TimePrevResultPanelMs));

        // GainContPoint and ResultContPoint reach the result component as -1 unless they were set.
        Scene.BuildBattleResultComponent(isWin, TriggerExist, NextBattleHost, BattleReward, PrevExp, PrevCardInfoList, GainContPoint, ResultContPoint, BuffItemNumbers, RankData);
        Scene.StartBattleResultScene();

        // Tween 시작
        Scene.StartTween();

        // 자원 해제(웹소켓 연결 및 FX 로드후 클리어 한다)
        FXLoader.ClearFx();
        PersistentScene.Static.ClearCachingCard();
        // Yielding on the unload operation lets the asset unload finish before garbage collection
        // and before the socket closes.
        yield return Resources.UnloadUnusedAssets();
        GC.Collect();
        PersistentScene.Static.WebSocketManager.CloseWebSocket();
    }
}
