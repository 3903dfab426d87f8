using Shared.DataClass;
using UnityEngine;
using System.Collections;

/// <summary>
/// Enhance display that raises the card level by one.
/// </summary>
public class RecoveryCardRewardProcessor : BattleResultShowEnhanceProcessor
{
    public override IEnumerator Process()
    {
        CardGetEffectName = "FX/Rz_CardLVup";

        return base.Process();
    }

    /// <summary>
    /// Returns the GetClone result with Level plus one, e.g. level 4 gives 5.
    /// </summary>
    protected override UserCardInfo BuildPostUserCardInfo(UserCardInfo userCardInfo)
    {
        UserCardInfo result = userCardInfo.GetClone();
        result.Level = result.Level + 1;
        
        return result;
    }
}
