using UnityEngine;
using System.Collections;

/// <summary>
/// Card reward display using the craft effect name.
/// </summary>
public class CraftCreateRewardProcessor : BattleResultShowCardRewardProcessor
{
	public override IEnumerator Process()
	{
		CardGetEffectName = "FX/Rz_CardGet_Craft";

		// Process is not an iterator, so the name is set when Process is called, before base
		// iteration begins.
		return base.Process();
	}
}
