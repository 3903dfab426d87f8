/*
 * Swaps in a field variant of the card get effect, then runs the base sequence.
 */
using System.Collections;
using UnityEngine;

public class BattleResultShowAdventureCardRewardProcessor : BattleResultShowCardRewardProcessor
{
    public override IEnumerator Process()
    {
        this.CardGetEffectName = "FX/Rz_CardGet_Field";
        return base.Process();
    }
}
