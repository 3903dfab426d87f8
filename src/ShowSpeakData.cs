/*
 * Shows or clears portraits. With Show true it shows the portrait at Position. With Show false it
 * clears that portrait, or all three slots when Position is All.
 */
using System.Collections;
using UnityEngine;

public class ShowSpeakData : CustomSpeakData {
    public Shared.DataClass.SpeakPositionFlag Position {
        get; set;
    }

    public bool Show {
        get; set;
    }

    //コルーチンの動き
    public override IEnumerator OnCustomAction(object context) {
        //hide
        if(!Show && Position == Shared.DataClass.SpeakPositionFlag.All) {
            HideAllAction();
        }
        else {
            ShowAction();
        }

        yield break;
    }

    //立ち絵表示と隠す処理
    private void ShowAction() {
        // When no portrait matches, the action does nothing.
        SpeakPortraitData portraitData = SpeakProcessorManager.SpeakPortraitDatas.Find(e => e.Position == Position);
        if(portraitData == null) {
            return;
        }

        if(Show) {
            portraitData.Show();
        }
        else {

            portraitData.Clear();
        }
    }

    private void HideAllAction() {
        // Each slot is looked up separately and cleared only if present, so missing slots are
        // skipped.
        SpeakPortraitData left = SpeakProcessorManager.SpeakPortraitDatas.Find(e => e.Position == Shared.DataClass.SpeakPositionFlag.Left);
        SpeakPortraitData middle = SpeakProcessorManager.SpeakPortraitDatas.Find(e => e.Position == Shared.DataClass.SpeakPositionFlag.Middle);
        SpeakPortraitData right = SpeakProcessorManager.SpeakPortraitDatas.Find(e => e.Position == Shared.DataClass.SpeakPositionFlag.Right);
        if(left != null) {
            left.Clear();
        }

        if(middle != null) {
            middle.Clear();
        }

        if(right != null) {
            right.Clear();
        }
    }
}
