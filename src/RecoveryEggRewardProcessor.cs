using Shared.DataClass;
using UnityEngine;
using System.Collections;

/// <summary>
/// Card reward display using the recovery effect name.
/// </summary>
public class RecoveryEggRewardProcessor : BattleResultShowCardRewardProcessor
{
    public override IEnumerator Process()
    {
        CardGetEffectName = "FX/Rz_CardRecovery";

        // The name is set on the call itself, before the base enumerator is stepped.
        return base.Process();
	}
}
