/// <summary>
/// Decides which revive panels to show in this battle mode, for the player and for each party slot.
/// If no party member is alive, every revive panel is hidden and nothing else runs. Otherwise it
/// picks a payment mode once and reuses it for every panel it shows. A panel appears only when its
/// owner is dead and ReviveLeftCount is not zero; all other panels are disabled, so each call fully
/// resets panel visibility.
/// </summary>
public class BattleProcessorElite : BattleProcessorBase, IBattleProcessor
{
    public BattleProcessorElite(PartyBattleScene scene)
        : base(scene)
    {
    }

    public void RefreshReviveState()
    {
        // An alive member is one with IsDied false; a null or empty result counts as "none alive".
        var partyMembers = PersistentScene.Static.BattleDataManager.GetPartyMembers(bba => bba.IsDied == false);
        if (partyMembers == null || partyMembers.Length <= 0)
        {
            Scene.HideRevivePanel();
            return;
        }

        long maxCount;
        bool isCashMode;
        // Item mode is used when the count of item 17 covers ReviveCost, and then the panel's
        // limit is that count. Otherwise the limit is Cash plus FreeCash. Example: cost 3 with 5
        // items gives item mode and a limit of 5; with 2 items it gives cash mode.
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
        // Party slots start at 1 and follow the enumeration order of BattleUiComponentParty; a
        // slot with no member data gets its panel disabled.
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
