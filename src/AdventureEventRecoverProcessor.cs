/*
 * Process returns at once and leaves the work to ProcessAsync on Scene, so callers do not wait for
 * it. ProcessAsync waits TimeDelay, writes Value into the stat, and plays a voice chosen by
 * EventToRaiseAfter using the scene's face index. It then shows the reward panel for 1 s, fades it
 * out over 0.5 s while lifting it, hides it, and finally raises EventToRaiseAfter.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

using Shared.DataClass;
using Util;

public class AdventureEventRecoverProcessor : AdventureEventProcessor
{
    private const int ShowTimeMs = 1000;
    private const int FadeOutTimeMs = 500;
    private const int DeltaPosition = 30;

    public int Value;
    public int IncValue;
    public long GainBaseValue;
    public long GainBonusValue;
    public StatType Type;
    public float TimeDelay;
    public bool PrevAssignValue = true;
    public ClientEventType EventToRaiseAfter;

    public AdventureEventRecoverProcessor()
    {
    }

    public override IEnumerator Process()
    {
        Scene.StartCoroutine(ProcessAsync());
        yield break;
    }

    public IEnumerator ProcessAsync()
    {
        yield return new WaitForSeconds(TimeDelay);

        // There is no yield between here and the second SetStat below. PrevAssignValue therefore
        // only decides whether the stat is set before or after the voice and text lookups, within
        // the same frame.
        if (PrevAssignValue)
        {
            PersistentScene.Static.SetStat(Type, Value);
        }

        string statString = StatString.GetStatTypeString(Type);
        Color32 bonusColor = StatString.GetStatColor(Type);

        switch (EventToRaiseAfter)
        {
            case ClientEventType.GetCard:
                // The voice index is the scene's face context plus one, and the context is reset
                // afterwards.
                PersistentScene.Static.VoiceEffectDataManager.PlayVoiceData(VoiceEffectDataType.GetCard, Scene.FaceRandomIndexContext + 1);
                Scene.ResetFaceRandomIndexContext();
                DebugWrapper.Log ("FACE INDEX USED BY [AdventureEventRecoverProcessor] Get Card");
                break;
            case ClientEventType.GetPiece:
                PersistentScene.Static.VoiceEffectDataManager.PlayVoiceData(VoiceEffectDataType.GetCardPiece, Scene.FaceRandomIndexContext + 1);
                Scene.ResetFaceRandomIndexContext();
                DebugWrapper.Log ("FACE INDEX USED BY [AdventureEventRecoverProcessor] Get Piece");
                break;
            case ClientEventType.GetWornCard:
                PersistentScene.Static.VoiceEffectDataManager.PlayVoiceData(VoiceEffectDataType.GetWornCard, Scene.FaceRandomIndexContext + 1);
                Scene.ResetFaceRandomIndexContext();
                DebugWrapper.Log ("FACE INDEX USED BY [AdventureEventRecoverProcessor] Get Worn Card");
                break;
            default:
                // Exp, Money, Fp and EventPoint rewards play no voice and leave the face context
                // as it is.
                if (Type != StatType.Exp && Type != StatType.Money && Type != StatType.Fp && Type != StatType.EventPoint) {
                    PersistentScene.Static.VoiceEffectDataManager.PlayVoiceData(VoiceEffectDataType.GetOthers, Scene.FaceRandomIndexContext + 1);
                    Scene.ResetFaceRandomIndexContext();
                    DebugWrapper.Log ("FACE INDEX USED BY [AdventureEventRecoverProcessor] Default");
                }
                break;
        }

        // The base text shows IncValue minus the bonus. For example, IncValue 120 with
        // GainBonusValue 20 gives "name +100" plus a bonus label of " +20". IncValue 0 shows the
        // stat name alone.
        string message = IncValue != 0 ? string.Format("{0} +{1}", statString, IncValue - GainBonusValue) : statString;

        ClientNormalTimeManager timeManager = new ClientNormalTimeManager();

        if (!PrevAssignValue)
        {
            PersistentScene.Static.SetStat(Type, Value);
        }

        // Basic informatino
        UIHelper.EnableGameObject(Scene.AdventureGameObjects.BasicRewardPanel, true);

        UILabel baseLabel = Scene.AdventureGameObjects.BaseRewardLabel;
        UILabel bonusLabel = Scene.AdventureGameObjects.BonusRewardLabel;
        UIHelper.SetUiLabelText(baseLabel, message);
        // The bonus label is shown, coloured and placed only when the bonus is positive.
        UIHelper.EnableGameObject(bonusLabel, (0 < GainBonusValue));


        if (0 < GainBonusValue)
        {
            UIHelper.SetUiLabelText(bonusLabel, " +" + GainBonusValue);
            bonusLabel.color = bonusColor;

            baseLabel.pivot = UIWidget.Pivot.Left;
            bonusLabel.pivot = UIWidget.Pivot.Left;

            UIHelper.ConcateUiLabelPosition(
                baseLabel, 
                0f, 
                new UILabel[]{
                    bonusLabel
                }
            );
        }

        // Position and alpha are reset here because an earlier run leaves the panel lifted and
        // faded.
        Scene.AdventureGameObjects.BasicRewardPanel.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        SetAlpha(Scene.AdventureGameObjects.BasicRewardPanel.gameObject, 1, 1);

        timeManager.SetEndTimeMs(ShowTimeMs, true);

        while (timeManager.CheckProcessNotEnd())
        {
            yield return null;
        }

        // Fade out
        timeManager.SetEndTimeMs(FadeOutTimeMs, true);

        while (timeManager.CheckProcessNotEnd())
        {
            int elapsedTimeMs = timeManager.GetDeltaTimeMs(true);

            // Both alpha and lift divide by ShowTimeMs. At 250 ms, SetAlpha gets 750 of 1000 and
            // the integer lift is 30*250/1000 = 7. At 500 ms it ends at 500 of 1000 and 15.
            SetAlpha(Scene.AdventureGameObjects.BasicRewardPanel.gameObject, ShowTimeMs - elapsedTimeMs, ShowTimeMs);
            Scene.AdventureGameObjects.BasicRewardPanel.transform.localPosition = new Vector3(0.0f, (float)(DeltaPosition * elapsedTimeMs / ShowTimeMs), 0.0f);

            yield return null;
        }

        UIHelper.EnableGameObject(Scene.AdventureGameObjects.BasicRewardPanel, false);
        // The follow-up event is raised only after the panel is hidden.
        PersistentScene.Static.HandleClientEvent(EventToRaiseAfter);

        yield break;
    }
}
