/*
 * Fakes adventure map events for scripted sequences. The factory turns script tokens into an event
 * type and three integer args, and OnCustomAction dispatches on that type to a static handler.
 * Most handlers build the payload for the event, JSON-encode it into Response.MapEvenValue,
 * advance the player's target cell by one in Y and pass the response to
 * AdventureScene.ProcessEventForTest. The clear-area handler instead queues a processor, and the
 * monster handler also polls until a PartyBattleScene exists. Nothing happens at all when no
 * AdventureScene is loaded.
 */
using Shared;
using Shared.Adventure;
using Shared.DataClass;
using Shared.DataManager;
using Shared.Helper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MoveAreaData : CustomSpeakData
{
    public MapEventType EventType { get; set; }
    /// <summary>
    /// What each arg means depends on EventType: for GetCard and GetItem, Arg1 is the card or item
    /// number; for GetPiece, Arg1 is the piece table id and Arg2 the picked item; for
    /// EncounterMonster, Arg1 is the monster id.
    /// </summary>
    public int Arg1 { get; set; }
    public int Arg2 { get; set; }
    public int Arg3 { get; set; }

    public override IEnumerator OnCustomAction(object context)
    {
        AdventureScene scene = FindObjectOfType(typeof(AdventureScene)) as AdventureScene;
        if (scene == null)
        {
            yield break;
        }

        switch (EventType)
        {
            case MapEventType.GetCard:
                yield return CoroutineManager.StartCoroutine(HandleGetCard(scene, Arg1, Arg2, Arg3));

                break;

            case MapEventType.GetPiece:
                yield return CoroutineManager.StartCoroutine(HandleGetPiece(scene, Arg1, Arg2, Arg3));

                break;

            case MapEventType.GetItem:
                yield return CoroutineManager.StartCoroutine(HandleGetItem(scene, Arg1, Arg2, Arg3));

                break;

            case MapEventType.End:
                yield return CoroutineManager.StartCoroutine(HandleClearArea(scene, Arg1, Arg2, Arg3));

                break;

            case MapEventType.EncounterMonster:
                yield return CoroutineManager.StartCoroutine(HandleEncounterMonster(scene, Arg1, Arg2, Arg3));

                break;

            // Any other type, including None, still advances the target cell and sends a Response
            // typed None with no MapEvenValue.
            default:
                scene.PlayerTargetPosition.SetPosition(scene.PlayerTargetPosition.CellX, scene.PlayerTargetPosition.CellY + 1);
                scene.ProcessEventForTest(new Response() { MapEvenType = MapEventType.None });

                break;
        }
    }

    /// <summary>
    /// Builds a level-1 UserCardInfo for card arg1 and sends it JSON-encoded as a GetCard event.
    /// </summary>
    public static IEnumerator HandleGetCard(AdventureScene scene, int arg1, int arg2, int arg3)
    {
        UserCardInfo subData = new UserCardInfo();
        subData.CardNumber = arg1;
        subData.Level = 1;

        Response response = new Response();
        response.MapEvenType = MapEventType.GetCard;
        response.MapEvenValue = JsonDeserializer.EncodeJsonString(subData);

        // The target cell moves one step in Y before the event is processed; every handler that
        // sends a response does the same.
        scene.PlayerTargetPosition.SetPosition(scene.PlayerTargetPosition.CellX, scene.PlayerTargetPosition.CellY + 1);
        scene.ProcessEventForTest(response);
        yield break;
    }

    /// <summary>
    /// Handles picking up item arg2 of piece set arg1. The reward card is attached only if the
    /// player already owns every other piece of the set.
    /// </summary>
    public static IEnumerator HandleGetPiece(AdventureScene scene, int arg1, int arg2, int arg3)
    {
        int pieceId = arg1;       // 파인트 관련 테이블 번호
        int itemId = arg2;        // 파편 아이템 번호 ( 8800 ~ 8899 )
        PieceData pieceData = PersistentScene.Static.PieceDataManager.GetPieceData(pieceId);
        // An unknown piece id ends the handler without sending any event.
        if (pieceData == null)
            yield break;

        bool allPieceExist = true;
        int pieceItemId = pieceData.ItemId;
        // Checks item ids from ItemId through ItemId + PieceCount - 1, skipping the picked item
        // and stopping at the first missing one. For example, with ItemId 100, PieceCount 4 and
        // picked item 102, it checks 100, 101 and 103, and a zero count on 101 makes allPieceExist
        // false. A PieceCount of 0, or a one-piece set whose only piece is the picked one, leaves
        // it true.
        for (; pieceItemId < pieceData.ItemId + pieceData.PieceCount; pieceItemId++)
        {
            if (pieceItemId == itemId) // 맵상의 아이템이면 갯수에 포함하지 않음
                continue;

            int itemCount = PersistentScene.Static.UserItemInfoList.GetItemCount(pieceItemId);
            if (itemCount <= 0)
            {
                allPieceExist = false;
                break;
            }
        }

        // When the set is incomplete, rewardCardId stays 0 and rewardCardInfo stays null.
        int rewardCardId = 0;
        UserCardInfo rewardCardInfo = null;
        if (allPieceExist)
        {
            rewardCardId = pieceData.RewardCardId;
            rewardCardInfo = new UserCardInfo()
            {
                CardNumber = rewardCardId,
            };
        }

        AdventureGetPieceData subData = new AdventureGetPieceData();
        subData.PieceId = pieceId;
        subData.RewardCardId = arg2;
        // The picked piece is always sent as a single stack of item arg2.
        subData.PieceItemData = new UserItemData() { Number = itemId, Stack = 1 };
        subData.AllPiecesExist = allPieceExist;
        subData.RewardCardId = rewardCardId;
        subData.RewardCardInfo = rewardCardInfo;

        Response response = new Response();
        response.MapEvenType = MapEventType.GetPiece;
        response.MapEvenValue = JsonDeserializer.EncodeJsonString(subData);

        scene.PlayerTargetPosition.SetPosition(scene.PlayerTargetPosition.CellX, scene.PlayerTargetPosition.CellY + 1);
        scene.ProcessEventForTest(response);
    }

    /// <summary>
    /// Sends item arg1 as a GetItem event, with count and stack fixed at 1.
    /// </summary>
    public static IEnumerator HandleGetItem(AdventureScene scene, int arg1, int arg2, int arg3)
    {
        RewardItemData subData = new RewardItemData();
        subData.Number = arg1;      // Item Number
        subData.Count = 1;          // 획득 갯수
        subData.Stack = 1;          // 아이템 스택

        Response response = new Response();
        response.MapEvenType = MapEventType.GetItem;
        response.MapEvenValue = JsonDeserializer.EncodeJsonString(subData);

        scene.PlayerTargetPosition.SetPosition(scene.PlayerTargetPosition.CellX, scene.PlayerTargetPosition.CellY + 1);
        scene.ProcessEventForTest(response);
        yield break;
    }

    /// <summary>
    /// Sends no map event and does not move the player; it only queues an
    /// AdventureClearSpeakEndProcessor for the zone number currently stored in the adventure
    /// context's map data.
    /// </summary>
    public static IEnumerator HandleClearArea(AdventureScene scene, int arg1, int arg2, int arg3)
    {
        scene.AddNextProcessor(new AdventureClearSpeakEndProcessor { ZoneNumber = PersistentScene.Static.AdventureContext.UserAreaMapData.ZoneNumber });
        yield break;
    }

    /// <summary>
    /// Builds a solo BattleDataTransfer against monster arg1 entirely from local data. It hands
    /// that to the scene as an EncounterMonster event, then waits for the battle scene to appear.
    /// </summary>
    public static IEnumerator HandleEncounterMonster(AdventureScene scene, int arg1, int arg2, int arg3)
    {
        int monsterId = arg1;

        MonsterData monsterData = PersistentScene.Static.MonsterDataManager.GetData(monsterId);
        // An unknown monster id logs an error and sends nothing.
        if (monsterData == null)
        {
            DebugWrapper.LogError("Monster not found : " + monsterId);
            yield break;
        }

        // From here on, the battle data carries the monster's Number field rather than the id used
        // for the lookup.
        monsterId = monsterData.Number;

        SmallZoneData zoneData = PersistentScene.Static.SmallZoneDataManager.GetAreaData(900001);
        // If the zone record is missing, the battle image is left empty.
        string battleImage = zoneData != null ? zoneData.BattleImage : string.Empty;

        BattleDataTransfer subData = new BattleDataTransfer();
        subData.BattleData = new BattleData();
        subData.BattleData.Type = BattleType.Solo;
        subData.BattleData.BattleId = 1;
        subData.BattleData.OwnerLoginId = PersistentScene.Static.AccountInfo.LoginId;
        subData.BattleData.Host = null;
        subData.BattleData.OwnerCardInfo = new ShowCardInfo() { Number = 1001, Evolve = 0, Level = 1 };
        subData.BattleData.BgmType = monsterData.BgmType;
        subData.BattleData.BattleImage = battleImage;
        subData.BattleData.MonsterNumber = monsterId;
        subData.BattleData.Level = 1;
        // Battle HP and enemy HP both use the monster's level-1 value for current and max, so the
        // fight starts at full health.
        subData.BattleData.CurHp = monsterData.GetHp(1);
        subData.BattleData.MaxHp = monsterData.GetHp(1);
        subData.BattleData.RegisterTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now);
        // The limit is 20 hours after registration; both times come from local DateTime.Now.
        subData.BattleData.LimitTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now.AddHours(20));
        subData.BattleData.RoleCount = new short[4] { 0, 0, 0, 1 };
        
        CardData leaderCardData = PersistentScene.Static.UserCardInfoList.GetCardData(PersistentScene.Static.AccountInfo.LeaderCardSlotIndex);
        UserBattleDataTransfer userData = new UserBattleDataTransfer();
        userData.LoginId = PersistentScene.Static.AccountInfo.LoginId;
        userData.NickName = PersistentScene.Static.AccountInfo.NickName;
        userData.Level = PersistentScene.Static.AccountInfo.Level;
        // Falls back to card 1001 when the leader slot has no card data.
        userData.CardInfo = new ShowCardInfo() { Number = leaderCardData != null ? leaderCardData.Number : 1001, Evolve = 0, Level = 1 };
        userData.MaxHp = 456;
        userData.CurHp = 456;
        userData.UserBuffData = new UserBuffData[0];
        userData.UserSkillData = new UserSkillData[0];
        userData.UserSkillDataGroup = new UserSkillData[0];
        subData.UserData = new UserBattleDataTransfer[1] { userData};

        List<UserCardDataBattle> cardDataList = new List<UserCardDataBattle>();
        UserCardDeck cardDeck = PersistentScene.Static.UserCardDeckManager.GetUserCardDeck(PersistentScene.Static.UserCardDeckManager.CurrentDeckNo);
        // Slots whose card info is missing are skipped, so ActiveBattleCard can be shorter than
        // the deck's active slot list.
        foreach (int userCardSlotList in cardDeck.ActiveSlotIndexList)
        {
            UserCardDataBattle battleCard = new UserCardDataBattle();
            UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(userCardSlotList);
            if (userCardInfo == null)
                continue;
            
            battleCard.Slot = userCardInfo.SlotIndex;
            battleCard.Level = userCardInfo.Level;
            battleCard.Evolve = userCardInfo.EvolveCount;
            battleCard.Enhance = userCardInfo.EnhanceCount;
            battleCard.Number = userCardInfo.CardNumber;
            cardDataList.Add(battleCard);
        }

        subData.ActiveBattleCard = cardDataList.ToArray();
        subData.PassiveBattleCard = new UserCardDataBattle[0];
        subData.EnemyData = new UserBattleDataTransfer();
        subData.EnemyData.UserBuffData = new UserBuffData[0];
        subData.EnemyData.UserSkillData = new UserSkillData[0];
        subData.EnemyData.UserSkillDataGroup = new UserSkillData[0];
        subData.EnemyData.CurHp = monsterData.GetHp(1);
        subData.EnemyData.MaxHp = monsterData.GetHp(1);
        subData.EnemyData.Level = 1;
        subData.EnemyData.CardInfo = new ShowCardInfo() { Number = monsterData.ImageIndex, Evolve = 0, Level = 1 };
        subData.EnemyData.NickName = string.Empty;
        subData.EnemyData.LoginId = string.Empty;
        subData.EnemyData.AvatarSkinIndex = monsterId;//monsterId 에 대응

        Response response = new Response();
        response.MapEvenType = MapEventType.EncounterMonster;
        response.MapEvenValue = JsonDeserializer.EncodeJsonString(subData);

        scene.PlayerTargetPosition.SetPosition(scene.PlayerTargetPosition.CellX, scene.PlayerTargetPosition.CellY + 1);
        scene.ProcessEventForTest(response);

        PersistentScene.Static.BattleDataManager.UseWebSocket = false;

        // 배틀신 로드되길 기다림.
        PartyBattleScene battleScene = null;
        float startFindBattleSceneTime = UnityEngine.Time.time;
        // Polls every 0.2 seconds with no upper limit. After 5 seconds have passed, each further
        // poll logs a warning, but the loop keeps waiting until a PartyBattleScene exists.
        while (battleScene == null)
        {
            battleScene = FindObjectOfType(typeof(PartyBattleScene)) as PartyBattleScene;
            if (UnityEngine.Time.time - startFindBattleSceneTime > 5)
                DebugWrapper.LogWarning("Cannot find battlescene");
            yield return new WaitForSeconds(0.2f);
        }
    }
}

public class MoveAreaDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        // Token 1 must match a MapEventType name exactly, since Enum.Parse is case-sensitive here
        // and throws ArgumentException otherwise. A numeric string parses to that underlying value
        // even if it is not a defined member.
        MapEventType mapEvenType = (MapEventType)Enum.Parse(typeof(MapEventType), context.GetToken(1));
        // Tokens 2 to 4 always become Arg1 to Arg3, whatever the event type.
        int arg1 = context.GetTokenInt(2);
        int arg2 = context.GetTokenInt(3);
        int arg3 = context.GetTokenInt(4);

        return new MoveAreaData() { EventType = mapEvenType, Arg1 = arg1, Arg2 = arg2, Arg3 = arg3 };
    }
}
