/*
 * Shows item rewards one at a time from the battle result component's queue, waiting after each
 * label until Pause is cleared. Each item's data is looked up, and if any popped item is of Worn
 * type a single GetWornCard client event is raised after the queue is empty. The panel is then
 * hidden and a short wait follows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Shared.DataClass;

public class BattleResultShowItemRewardProcessor : BattleResultProcessor
{
	protected const float TimeToWait = 0.1f;

	//==============================================================================
	public override IEnumerator Process()
	{
		UIHelper.EnableGameObject(this.BattleResultComponent.ItemRewardPanel, true);

		bool isWornCard = false;
		
		UserItemData userItemData;
		
		// Loops until the pop returns null; an empty queue just shows and hides the panel.
		while ( (userItemData = this.BattleResultComponent.ResultUserItemInfoPop()) != null )
		{
			this.BattleResultComponent.BuildItemLabel(userItemData);

			// Pause is set per item, and the loop holds until other code clears it.
			this.BattleResultComponent.Pause = true;
			while ( this.BattleResultComponent.Pause )
			{
				yield return null;
			}

			ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(userItemData.Number);

			// Items with no data entry are skipped for the Worn check.
			if(itemData != null && itemData.ItemType == Shared.DataClass.ItemType.Worn)
			{
				isWornCard = true;
			}

			this.BattleResultComponent.DestroyItemLabel();
		}

		if(isWornCard)
		{
			// Raised once however many Worn items were popped.
			PersistentScene.Static.HandleClientEvent(Shared.DataClass.ClientEventType.GetWornCard, null);
		}

		UIHelper.EnableGameObject(this.BattleResultComponent.ItemRewardPanel, false);
		yield return Wait(TimeToWait);
	}
}
