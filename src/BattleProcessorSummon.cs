/// <summary>
/// Shows or hides revive panels for the player and each party slot in this battle mode. When no
/// party member is alive, it hides all revive panels and stops. Otherwise it chooses a payment mode
/// and limit once and applies it to every panel it shows. A panel is shown only for a dead owner
/// while ReviveLeftCount is not zero; every other panel is disabled, so visibility is rebuilt on
/// each call.
/// </summary>
public class BattleProcessorSummon : BattleProcessorBase, IBattleProcessor
{
    public BattleProcessorSummon(PartyBattleScene scene)
        : base(scene)
    {
    }

    public void RefreshReviveState()
    {
        // The filter keeps members with IsDied false; null and an empty array are both treated as
        // "no one alive".
        var partyMembers = PersistentScene.Static.BattleDataManager.GetPartyMembers(bba => bba.IsDied == false);
        if (partyMembers == null || partyMembers.Length <= 0)
        {
            Scene.HideRevivePanel();
            return;
        }

        long maxCount;
        bool isCashMode;
        // When the count of item 17 reaches ReviveCost, items pay and the limit is the item count.
        // Otherwise cash pays and the limit is Cash plus FreeCash. Example: cost 2 with 1 item
        // means cash mode.
        var itemCount = PersistentScene.Static.UserItemInfoList.GetItemCount(17);
        if (itemCount >= PersistentScene.Static.BattleDataManager.ReviveCost)
        {
            isCashMode = false;
            maxCount = itemCount;
        }
        else
        {
            isCashMode = true;
            maxCount = PersistentScene.Static.AccountInfo.Cash + PersistentScene.Static.AccountInfo.FreeCash;
        }

        // 사용자
        if (PersistentScene.Static.BattleDataManager.UserData.IsDied &&
            PersistentScene.Static.BattleDataManager.ReviveLeftCount != 0)
        {
            Scene.PlayerObjects.BattleUiComponentPlayer.RevivePanel.SetReviveMode(isCashMode, PersistentScene.Static.BattleDataManager.ReviveCost, maxCount);
            UIHelper.EnableGameObject(Scene.PlayerObjects.BattleUiComponentPlayer.RevivePanel, true);
        }
        else
        {
            UIHelper.EnableGameObject(Scene.PlayerObjects.BattleUiComponentPlayer.RevivePanel, false);
        }

        // 파티장
        int slotIndex = 1;
        // Slot numbers begin at 1 and advance with each UI component, whether or not that slot has
        // a member.
        foreach (var playerUiComponent in Scene.PartyObjects.BattleUiComponentParty)
        {
            var member = PersistentScene.Static.BattleDataManager.GetPartyMemberData(slotIndex);
            if (member != null)
            {
                if (member.IsDied && PersistentScene.Static.BattleDataManager.ReviveLeftCount != 0)
                {
                    playerUiComponent.RevivePanel.SetReviveMode(isCashMode, PersistentScene.Static.BattleDataManager.ReviveCost, maxCount);
                    UIHelper.EnableGameObject(playerUiComponent.RevivePanel, true);
                }
                else
                {
                    UIHelper.EnableGameObject(playerUiComponent.RevivePanel, false);
                }
            }
            else
            {
                UIHelper.EnableGameObject(playerUiComponent.RevivePanel, false);
            }

            ++slotIndex;
        }
    }
}
