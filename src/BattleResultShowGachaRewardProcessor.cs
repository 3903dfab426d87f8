/*
 * Loads a locale-suffixed dice variant of the card get effect, then runs the base reward sequence.
 */
using System.Collections;
using UnityEngine;

public class BattleResultShowGachaRewardProcessor : BattleResultShowCardRewardProcessor
{
    public override IEnumerator Process()
    {
        this.CardGetEffectName = "FX/Rz_CardGet_dice";
        this.CardGetEffectName += PersistentScene.Static.LocalizeOptionManager.GetCurrentLocalizeSuffix();
        return base.Process();
    }
}
