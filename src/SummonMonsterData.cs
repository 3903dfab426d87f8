/*
 * Starts a summon battle without a socket connection. The summon item's first function argument
 * picks the monster, and the code builds a full BattleDataTransfer around it, with the player,
 * three dummy allies, the player's current deck and the monster as enemy. The transfer is handed
 * to BattleDataManager, web socket use is switched off, and an encounter effect processor runs the
 * summon effect. Every step runs in the first step of the enumerator, since the method only yields
 * to stop early on missing data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using Shared.Helper;
using System;

public class SummonMonsterData : CustomSpeakData
{
    /// <summary>
    /// Summon item number, set by the factory from token 1.
    /// </summary>
    public int ItemId = 0;

    public override IEnumerator OnCustomAction(object context)
    {
        // The item's first function argument is taken as the monster id, so an item without
        // arguments ends the action with an error.
        ItemData summonItemData = PersistentScene.Static.ItemDataManager.GetItemData(ItemId);
        if (summonItemData.FunctionArgs == null || summonItemData.FunctionArgs.Length == 0)
        {
            DebugWrapper.LogError("Summon item data not found : " + ItemId);
            yield break;
        }

        int monsterId = summonItemData.FunctionArgs[0];
        MonsterData monsterData = PersistentScene.Static.MonsterDataManager.GetData(monsterId);
        if (monsterData == null)
        {
            DebugWrapper.LogError("Monster data not found : " + monsterId);
            yield break;
        }

        // monsterId is replaced by the number stored in the monster data, and that value is used
        // for the battle and for the enemy card.
        monsterId = monsterData.Number;
        SmallZoneData zoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(900001);
        // When the zone lookup returns null, the battle image falls back to an empty string.
        string battleImage = zoneData != null ? zoneData.BattleImage : string.Empty;

        BattleDataTransfer battleDataTransfer = new BattleDataTransfer();
        battleDataTransfer.BattleData = new BattleData();
        battleDataTransfer.BattleData.Type = BattleType.Summon;
        battleDataTransfer.BattleData.BattleId = 1;
        battleDataTransfer.BattleData.OwnerLoginId = PersistentScene.Static.AccountInfo.LoginId;
        battleDataTransfer.BattleData.Host = null;
        // The owner card uses fixed number 1001, the same fallback the player entry uses when no
        // leader card is found.
        battleDataTransfer.BattleData.OwnerCardInfo = new ShowCardInfo() { Number = 1001, Evolve = 0, Level = 1 };
        battleDataTransfer.BattleData.BgmType = monsterData.BgmType;
        battleDataTransfer.BattleData.BattleImage = battleImage;
        battleDataTransfer.BattleData.MonsterNumber = monsterId;
        battleDataTransfer.BattleData.Level = 1;
        // Both HP values come from GetHp(1), so the monster starts at full health for level 1.
        battleDataTransfer.BattleData.CurHp = monsterData.GetHp(1);
        battleDataTransfer.BattleData.MaxHp = monsterData.GetHp(1);
        battleDataTransfer.BattleData.RegisterTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now);
        // The battle limit is set 20 hours after the current time.
        battleDataTransfer.BattleData.LimitTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now.AddHours(20));
        battleDataTransfer.BattleData.RoleCount = new short[] { 1, 2, 3, 3 };

        // Four ally entries: index 0 is the player, and indexes 1 to 3 are marked Dummy with fixed
        // cards and HP.
        battleDataTransfer.UserData = new UserBattleDataTransfer[4];

        // The leader card is looked up by the account's leader slot; if nothing is found, card
        // number 1001 is used instead.
        CardData cardData = PersistentScene.Static.UserCardInfoList.GetCardData(PersistentScene.Static.AccountInfo.LeaderCardSlotIndex);
        {
            UserBattleDataTransfer userData = new UserBattleDataTransfer();
            userData.LoginId = PersistentScene.Static.AccountInfo.LoginId;
            userData.NickName = PersistentScene.Static.AccountInfo.NickName;
            userData.Level = PersistentScene.Static.AccountInfo.Level;
            userData.CardInfo = new ShowCardInfo() { Number = cardData != null ? cardData.Number : 1001, Evolve = 0, Level = 1 };
            // The player's HP is fixed at 456 and does not depend on the leader card.
            userData.MaxHp = 456;
            userData.CurHp = 456;
            userData.UserBuffData = new UserBuffData[0];
            userData.UserSkillData = new UserSkillData[0];
            userData.UserSkillDataGroup = new UserSkillData[0];
            battleDataTransfer.UserData[0] = userData;
        }
        {
            UserBattleDataTransfer userData = new UserBattleDataTransfer();
            userData.LoginId = "Tutorial1";
            userData.NickName = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.TUTORIAL_ALLY_NAME_1);
            // This ally has a fixed level of 42, while the other two dummy allies copy the
            // player's level.
            userData.Level = 42;
            userData.Dummy = true;
            userData.CardInfo = new ShowCardInfo() { Number = 6024, Evolve = 2, Level = 1 };
            userData.MaxHp = 10312;
            userData.CurHp = 10312;
            userData.UserBuffData = new UserBuffData[0];
            userData.UserSkillData = new UserSkillData[0];
            userData.UserSkillDataGroup = new UserSkillData[0];
            battleDataTransfer.UserData[1] = userData;
        }
        {
            UserBattleDataTransfer userData = new UserBattleDataTransfer();
            userData.LoginId = "Tutorial2";
            userData.NickName = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.TUTORIAL_ALLY_NAME_2);
            userData.Level = PersistentScene.Static.AccountInfo.Level;
            userData.Dummy = true;
            userData.CardInfo = new ShowCardInfo() { Number = 2024, Evolve = 0, Level = 1 };
            userData.MaxHp = 632;
            userData.CurHp = 632;
            userData.UserBuffData = new UserBuffData[0];
            userData.UserSkillData = new UserSkillData[0];
            userData.UserSkillDataGroup = new UserSkillData[0];
            battleDataTransfer.UserData[2] = userData;
        }
        {
            UserBattleDataTransfer userData = new UserBattleDataTransfer();
            userData.LoginId = "Tutorial3";
            userData.NickName = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.TUTORIAL_ALLY_NAME_3);
            userData.Level = PersistentScene.Static.AccountInfo.Level;
            userData.Dummy = true;
            userData.CardInfo = new ShowCardInfo() { Number = 4034, Evolve = 0, Level = 1 };
            userData.MaxHp = 2417;
            userData.CurHp = 2417;
            userData.UserBuffData = new UserBuffData[0];
            userData.UserSkillData = new UserSkillData[0];
            userData.UserSkillDataGroup = new UserSkillData[0];
            battleDataTransfer.UserData[3] = userData;
        }

        List<UserCardDataBattle> activeCardDataList = new List<UserCardDataBattle>();
        List<UserCardDataBattle> passiveCardDataList = new List<UserCardDataBattle>();

        UserCardDeck cardDeck = PersistentScene.Static.UserCardDeckManager.GetUserCardDeck(PersistentScene.Static.UserCardDeckManager.CurrentDeckNo);

        // Each active deck slot is copied into a battle card in deck order. Slots whose card info
        // is missing are skipped, so the array can be shorter than the slot list.
        foreach (int slot in cardDeck.ActiveSlotIndexList)
        {
            UserCardDataBattle battleCard = new UserCardDataBattle();
            UserCardInfo cardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(slot);
            if (cardInfo == null)
            {
                continue;
            }

            battleCard.Slot = cardInfo.SlotIndex;
            battleCard.Level = cardInfo.Level;
            battleCard.Evolve = cardInfo.EvolveCount;
            battleCard.Enhance = cardInfo.EnhanceCount;
            battleCard.Number = cardInfo.CardNumber;

            activeCardDataList.Add(battleCard);
        }

        // Passive slots follow the same copy and skip rule as the active ones.
        foreach (int slot in cardDeck.PassiveSlotIndexList)
        {
            UserCardDataBattle battleCard = new UserCardDataBattle();
            UserCardInfo cardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(slot);
            if (cardInfo == null)
            {
                continue;
            }

            battleCard.Slot = cardInfo.SlotIndex;
            battleCard.Level = cardInfo.Level;
            battleCard.Evolve = cardInfo.EvolveCount;
            battleCard.Enhance = cardInfo.EnhanceCount;
            battleCard.Number = cardInfo.CardNumber;

            passiveCardDataList.Add(battleCard);
        }

        battleDataTransfer.ActiveBattleCard = activeCardDataList.ToArray();
        battleDataTransfer.PassiveBattleCard = passiveCardDataList.ToArray();

        // The enemy mirrors the battle's monster: same number, level 1 and full HP, with an empty
        // name and login id.
        battleDataTransfer.EnemyData = new UserBattleDataTransfer();
        battleDataTransfer.EnemyData.UserBuffData = new UserBuffData[0];
        battleDataTransfer.EnemyData.UserSkillData = new UserSkillData[0];
        battleDataTransfer.EnemyData.UserSkillDataGroup = new UserSkillData[0];
        battleDataTransfer.EnemyData.CurHp = monsterData.GetHp(1);
        battleDataTransfer.EnemyData.MaxHp = monsterData.GetHp(1);
        battleDataTransfer.EnemyData.Level = 1;
        battleDataTransfer.EnemyData.CardInfo = new ShowCardInfo() { Number = monsterId, Evolve = 0, Level = 1 };
        battleDataTransfer.EnemyData.NickName = string.Empty;
        battleDataTransfer.EnemyData.LoginId = string.Empty;

        // No interface socket request
        PersistentScene.Static.BattleDataManager.SynchonizeWithServerData(battleDataTransfer);
        // Switched off only after the whole transfer has been handed to BattleDataManager, so the
        // synchronize call sees the completed data.
        PersistentScene.Static.BattleDataManager.UseWebSocket = false;

        // Configured with BackToCurrentScene set, the summon effect type, and the UI anchor object
        // in its disable list when an anchor exists.
        AdventureEncounterEffectProcessor progressor = new AdventureEncounterEffectProcessor();
        progressor.BackToCurrentScene = true;
        progressor.EffectTypeEnum = BattleEngageShowEffectProgressor.EffectTypeEnum.Summon;
        if (PersistentScene.Static.UIAnchor != null)
        {
            progressor.DisableGameObjectList.Add(PersistentScene.Static.UIAnchor.gameObject);
        }

        // Update is called once, and the processor is held only in this local variable.
        progressor.Update();
    }
}
