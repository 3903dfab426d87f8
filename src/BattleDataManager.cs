/*
 * Keeps the client's copy of the current battle room and sends the requests that create or join
 * battles. Each Request method returns at once while the request stored in _currentProcess is
 * still in progress. Otherwise it sends its request, and when the reply carries a
 * BattleDataTransfer it passes it to SynchonizeWithServerData on the manager reached through
 * PersistentScene.Static. It then moves to the party battle scene or plays an encounter effect. An
 * "Already" error hands the returned host info to ManageBattleHostInfo, which re-sends it as an
 * elite or party join. Update should run regularly to tick party actors and drop expired elite
 * wait blocks.
 */
using Shared;
using Shared.DataClass;
using Shared.Helper;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleDataManager
{
    /// <summary>
    /// The last request sent by any Request method; CurrentProcessExist checks it so a new request
    /// is skipped while this one is still in progress.
    /// </summary>
    ServiceRequest _currentProcess = null;

    public List<string> BattleMvpNickNameList = new List<string>();
    public List<ReportLogData> BattleReportCached = new List<ReportLogData>();  // 서버로부터의 굳이 필요하지 않은 정보를 클라에 캐쉬
    public List<int> BattleDeckPowerCached = new List<int>();

    /// <summary>
    /// Backing field for BattleData; assign through the property so the websocket URL, hash id and
    /// log sequence stay in step with it.
    /// </summary>
    private BattleData _battleData;

    public string WebSocketHost;
    public string BattleHost;
    public bool UseWebSocket;

    public string BattleHashId;
    public string BattleOwnerNickName;
    /// <summary>
    /// Starts at BattleData.BattleLogCount whenever battle data is assigned and goes back to 0 when
    /// it is cleared.
    /// </summary>
    public int LastBattleLogSeq;
    public bool Started;

    /// <summary>
    /// OpenState, OpenTimeMs and WaitTimeMs are refreshed on each sync; OpenLoginId changes only
    /// while OpenState is not None, so otherwise it keeps its previous value.
    /// </summary>
    public OpenState OpenState;
    public string OpenLoginId = string.Empty;
    public long OpenTimeMs;
    public long WaitTimeMs;

    public int ReviveCost;
    /// <summary>
    /// Holds -1 until the first sync, which overwrites it with the server's count.
    /// </summary>
    public int ReviveLeftCount = -1;

    /// <summary>
    /// Set on each sync: true only when the battle type is EliteWait, false for every other type.
    /// </summary>
    public bool RequestExitRoom;
    public int LastSelectSummonMonsterNumber;
    public int LastSelectSummonMonsterLevel;
    public bool SummonBurnItem;
    public int ChangeOpenBattleBpCost;

    /// <summary>
    /// Starts true and is replaced by the server's value on each SynchonizeWithServerData.
    /// </summary>
    public bool CheckParty = true;

    public List<int> BuffItemNumberList = new List<int>();
    /// <summary>
    /// Rebuilt from the server's boost card list on each sync; the set collapses repeated numbers
    /// into one entry.
    /// </summary>
    public HashSet<int> BoostCardSet = new HashSet<int>();

    // 방에 현재 있는 유저의 데이터.
    readonly List<BattleBaseActor> _partyMemberData = new List<BattleBaseActor>(4);
    /// <summary>
    /// Returns the first party slot; the List indexer throws ArgumentOutOfRangeException while the
    /// list is empty, for example before the first SynchonizeWithServerData.
    /// </summary>
    public BattleBaseActor UserData { get { return _partyMemberData[0]; } }
    /// <summary>
    /// Replaced by a new actor on every sync instead of being updated in place, so a reference
    /// taken before a sync keeps pointing at the old actor.
    /// </summary>
    public BattleBaseActor EnemyData = new BattleBaseActor();
    public List<UserCardDataBattle> ActiveCardList = new List<UserCardDataBattle>();
    public List<UserCardDataBattle> PassiveCardList = new List<UserCardDataBattle>();

    public int DeckNo;
    public bool ShowPassiveInfo = true;

    public bool ShowMyGreetMessage;

    public int JoinFp;

    /// <summary>
    /// Keyed by LoginId; because the sync uses Dictionary.Add, two entries with the same LoginId in
    /// one server list throw ArgumentException.
    /// </summary>
    public Dictionary<string, WebSocketEliteDeckChange> PartyDeckInfo = new Dictionary<string, WebSocketEliteDeckChange>();

    /// <summary>
    /// Login ids currently marked away. The sync replaces the whole set and ManageEliteUserAway
    /// edits it; every access takes a lock on the set.
    /// </summary>
    HashSet<string> _awayLoginIdSet = new HashSet<string>();
    /// <summary>
    /// Maps a battle hash id to the time until which it is blocked; Update removes entries whose
    /// time has passed, and GetEliteWaitBlockTime reads them.
    /// </summary>
    readonly Dictionary<string, DateTime> _eliteWaitBlockBattleHashIdDic = new Dictionary<string, DateTime>();

    // 챌린지 관련 정보
    public int ChallengeMissionIndex = 0;
    /// <summary>
    /// Overwritten only when the server sends challenge data, so a sync without it keeps the
    /// previous value.
    /// </summary>
    public ChallengeMissionRefineData ChallengeMissionRefineData;
    /// <summary>
    /// Keyed by rule Index; the sync uses the indexer, so a later rule with the same Index replaces
    /// an earlier one.
    /// </summary>
    public Dictionary<int, UserChallengeRuleData> UserRuleDataDic = new Dictionary<int, UserChallengeRuleData>();
    public bool ChallengeMissionCompleted = false;

    /// <summary>
    /// True while the stored request is still in progress according to
    /// ServiceRequest.IsProgressing.
    /// </summary>
    public bool CurrentProcessExist { get { return ServiceRequest.IsProgressing(_currentProcess); } }

    public bool IsInBattle { get; set; }

    public bool BattleRush { get; set; }
    public bool RewardMvp { get; set; }
    public bool IsFrontAttack { get; set; }
    public bool IsSoloBossBattle { get; set; }

    /// <summary>
    /// The constructor sets this to None; nothing else in this class changes it.
    /// </summary>
    public BattleResultType BattleOnStartType { get; set; }

    public BattleData BattleData
    {
        get { return _battleData; }
        // Setting a value derives the websocket request URL, battle hash id and log sequence from
        // it; setting null blanks the URL and hash id and zeroes the sequence.
        set
        {
            _battleData = value;
            if (_battleData != null)
            {
                PersistentScene.WebSocketServerRequestUrl = _battleData.Host;
                // The hash id is built from the whole BattleData object, so join and open requests
                // elsewhere use it to name the room.
                BattleHashId = BattleIdCalculator.BuildBattleHashId(_battleData);
                LastBattleLogSeq = _battleData.BattleLogCount;
            }
            else
            {
                PersistentScene.WebSocketServerRequestUrl = string.Empty;
                BattleHashId = string.Empty;
                LastBattleLogSeq = 0;
            }
        }
    }

    public BattleDataManager()
    {
        BattleOnStartType = BattleResultType.None;
    }

    /// <summary>
    /// Ticks every party actor under the party lock, then removes expired elite wait blocks under
    /// their own lock.
    /// </summary>
    public void Update()
    {
        lock (_partyMemberData)
        {
            foreach (var actor in _partyMemberData)
            {
                actor.Update();
            }
        }

        lock (_eliteWaitBlockBattleHashIdDic)
        {
            // Entries are compared with local DateTime.Now. For example, a limit of 12:00:05
            // survives an Update at 12:00:04 and is removed at 12:00:06.
            DateTime currentTime = DateTime.Now;
            // Expired keys are collected first and removed afterwards, because removing from a
            // Dictionary during foreach throws InvalidOperationException.
            List<string> removeList = new List<string>();
            foreach (var pair in _eliteWaitBlockBattleHashIdDic)
            {
                if (pair.Value < currentTime)
                    removeList.Add(pair.Key);
            }

            foreach (string key in removeList)
            {
                _eliteWaitBlockBattleHashIdDic.Remove(key);
            }
        }
    }

    /// <summary>
    /// Replaces the room state with a server snapshot. BattleData is assigned first because the
    /// RequestExitRoom line reads BattleData.Type, so a transfer without BattleData throws
    /// NullReferenceException there. UserData and EnemyData are used without null checks; the card,
    /// deck, away, rule and boost lists may be null and then leave their collections empty.
    /// </summary>
    public void SynchonizeWithServerData(BattleDataTransfer battleDataTransfer)
    {
        BattleData = battleDataTransfer.BattleData;

        lock (_partyMemberData)
        {
            // The party list is rebuilt with one new actor per member in server order, so a slot
            // index equals the member's position in the transfer.
            _partyMemberData.Clear();
            foreach (UserBattleDataTransfer member in battleDataTransfer.UserData)
            {
                BattleBaseActor data = new BattleBaseActor();
                data.SynchonizeWithServerData(member);
                _partyMemberData.Add(data);
            }
        }

        EnemyData = new BattleBaseActor();
        EnemyData.SynchonizeWithServerData(battleDataTransfer.EnemyData);

        ActiveCardList.Clear();
        if (battleDataTransfer.ActiveBattleCard != null)
            ActiveCardList.AddRange(battleDataTransfer.ActiveBattleCard);
        PassiveCardList.Clear();
        if (battleDataTransfer.PassiveBattleCard != null)
            PassiveCardList.AddRange(battleDataTransfer.PassiveBattleCard);

        PartyDeckInfo.Clear();
        if (battleDataTransfer.PartyDeckInfo != null)
        {
            foreach (WebSocketEliteDeckChange data in battleDataTransfer.PartyDeckInfo)
            {
                PartyDeckInfo.Add(data.LoginId, data);
            }
        }

        Started = battleDataTransfer.Started;
        OpenState = battleDataTransfer.OpenState;
        if (OpenState != OpenState.None)
        {
            // A server open time of 0 or less is stored as 0; for example -5 becomes 0.
            if (battleDataTransfer.OpenTimeMs > 0)
            {
                OpenTimeMs = battleDataTransfer.OpenTimeMs;
            }
            else
            {
                OpenTimeMs = 0;
            }
            WaitTimeMs = battleDataTransfer.WaitTimeMs;
            OpenLoginId = battleDataTransfer.OpenLoginId;
        }
        else
        {
            // With no open state both timers are zeroed, but OpenLoginId is left as it was.
            OpenTimeMs = 0;
            WaitTimeMs = 0;
        }

        ReviveCost = battleDataTransfer.ReviveCost;
        ReviveLeftCount = battleDataTransfer.ReviveLeftCount;

        // Every sync switches the manager to websocket mode.
        UseWebSocket = true;

        // Cleared on every sync, so a caller that needs a solo boss battle must set it again after
        // syncing.
        IsSoloBossBattle = false;
        RequestExitRoom = BattleData.Type == BattleType.EliteWait;

        CheckParty = battleDataTransfer.CheckParty;

        lock (_awayLoginIdSet)
        {
            _awayLoginIdSet.Clear();
            if (battleDataTransfer.AwayUser != null)
            {
                foreach (string loginId in battleDataTransfer.AwayUser)
                {
                    _awayLoginIdSet.Add(loginId);
                }
            }
        }
        
        if (battleDataTransfer.ChallengeMissionData != null)
            ChallengeMissionRefineData = battleDataTransfer.ChallengeMissionData;

        UserRuleDataDic.Clear();
        if (battleDataTransfer.UserRuleData != null)
        {
            foreach (UserChallengeRuleData data in battleDataTransfer.UserRuleData)
            {
                UserRuleDataDic[data.Index] = data;
            }
        }

        ChangeOpenBattleBpCost = battleDataTransfer.CostOpenBp;

        BoostCardSet.Clear();
        if (battleDataTransfer.BoostCard != null)
        {
            foreach (int data in battleDataTransfer.BoostCard)
            {
                BoostCardSet.Add(data);
            }
        }
    }

    /// <summary>
    /// Combines the active and passive cards, active first, pairs each with its card data from
    /// CardDataManager, and hands the array to PersistentScene.SetCachingCard. It returns without
    /// doing anything when the persistent scene or its manager is missing. Call it after a sync so
    /// the card lists are current.
    /// </summary>
    public static void InitCachingCard()
    {
        if (PersistentScene.Static == null || PersistentScene.Static.BattleDataManager == null)
        {
            return;
        }

        var cardList = new List<UserCardDataBattle>();
        cardList.AddRange(PersistentScene.Static.BattleDataManager.ActiveCardList);
        cardList.AddRange(PersistentScene.Static.BattleDataManager.PassiveCardList);

        var cardCashArray = cardList.ConvertAll(e => new CardCashKey(e, PersistentScene.Static.CardDataManager.GetCardData(e.Number))).ToArray();
        PersistentScene.Static.SetCachingCard(cardCashArray);
    }

    /// <summary>
    /// Linear search under the party lock. slotIndex counts the members skipped, so on a hit it is
    /// the member's position and on a miss it equals the member count while the method returns
    /// null. With checkEmptySlot, the first slot that either matches or has an empty login id wins;
    /// for slots [A, "", B], searching for B returns the empty actor at slot 1.
    /// </summary>
    public BattleBaseActor GetPartyMemberData(string loginId, out int slotIndex, bool checkEmptySlot = false)
    {
        slotIndex = 0;
        lock (_partyMemberData)
        {
            foreach (var member in _partyMemberData)
            {
                if (member.LoginId == loginId)
                {
                    return member;
                }
                if (checkEmptySlot && string.IsNullOrEmpty(member.LoginId))
                {
                    return member;
                }

                ++slotIndex;
            }
        }

        return null;
    }

    /// <summary>
    /// Same search by nickname: the first match wins, and on a miss slotIndex equals the member
    /// count and the result is null.
    /// </summary>
    public BattleBaseActor GetPartyMemberDataWithNick(string nickName, out int slotIndex)
    {
        slotIndex = 0;
        lock (_partyMemberData)
        {
            foreach (var member in _partyMemberData)
            {
                if (member.NickName == nickName)
                {
                    return member;
                }

                ++slotIndex;
            }
        }

        return null;
    }

    /// <summary>
    /// Bounds-checked read; a negative index or one at or past the count returns null instead of
    /// throwing.
    /// </summary>
    public BattleBaseActor GetPartyMemberData(int slotIndex)
    {
        lock (_partyMemberData)
        {
            if (slotIndex >= 0 && _partyMemberData.Count > slotIndex)
            {
                return _partyMemberData[slotIndex];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null for a null transfer. An existing slot is synced in place, and the same actor is
    /// returned. A missing slot below 4 grows the list; for example, with Count 1 and slotIndex 3,
    /// blanks are added at 1, 2 and 3 before slot 3 gets a freshly synced actor. A negative index,
    /// or a missing slot of 4 or more, returns null. The limit of 4 applies only when growing, so
    /// slots already present past 3 are still updated.
    /// </summary>
    public BattleBaseActor UpdatePartyMemberData(int slotIndex, UserBattleDataTransfer userBattleDataTransfer)
    {
        if (userBattleDataTransfer == null)
        {
            return null;
        }
        lock (_partyMemberData)
        {
            if (slotIndex >= 0)
            {
                if (_partyMemberData.Count > slotIndex)
                {
                    _partyMemberData[slotIndex].SynchonizeWithServerData(userBattleDataTransfer);
                    return _partyMemberData[slotIndex];
                }
                else if (slotIndex < 4)
                {
                    // Missing slots below slotIndex are padded with blank actors that have no
                    // login id, so they count as empty seats until those slots are filled in turn.
                    for (int emptySlot = _partyMemberData.Count; emptySlot <= slotIndex; ++emptySlot)
                    {
                        _partyMemberData.Add(new BattleBaseActor());
                    }
                    // The padding loop already placed a blank at slotIndex; it is replaced with a
                    // new actor before syncing.
                    _partyMemberData[slotIndex] = new BattleBaseActor();
                    _partyMemberData[slotIndex].SynchonizeWithServerData(userBattleDataTransfer);
                    return _partyMemberData[slotIndex];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns an array copied under the lock, so callers can iterate without holding it; a
    /// non-null comparer keeps only the matching members.
    /// </summary>
    public BattleBaseActor[] GetPartyMembers(Predicate<BattleBaseActor> comparer = null)
    {
        lock (_partyMemberData)
        {
            if (comparer != null)
            {
                return _partyMemberData.FindAll(comparer).ToArray();
            }
            else
            {
                return _partyMemberData.ToArray();
            }
        }
    }

    /// <summary>
    /// Blanks the login id but keeps the actor, so other members keep their slot indexes. The slot
    /// then counts as empty for checkEmptySlot lookups and CheckEliteSummonAble. The List indexer
    /// throws ArgumentOutOfRangeException for a slot outside the list.
    /// </summary>
    public void ClearPartyMember(int slotIndex)
    {
        _partyMemberData[slotIndex].LoginId = string.Empty;
    }

    /// <summary>
    /// True only when there are at least 4 slots, none has an empty login id, and the roles include
    /// at least one tanker, dealer and healer. Roles outside these three are ignored. For example,
    /// Tanker, Dealer, Dealer, Healer passes, while Tanker, Dealer, Dealer, Dealer fails on the
    /// healer check.
    /// </summary>
    public bool CheckEliteSummonAble()
    {
        if (_partyMemberData.Count < 4)  // 4명 다 찾지는 않았다.
        {
            return false;
        }
        var tankerExist = false;
        var dealerExist = false;
        var healerExist = false;
        foreach (var member in _partyMemberData)
        {
            if (string.IsNullOrEmpty(member.LoginId))  // 비어있는 슬롯이 생겼다.
            {
                return false;
            }

            switch (member.Role)
            {
                case CardRoleType.Tanker:
                    tankerExist = true;
                    break;
                case CardRoleType.Dealer:
                    dealerExist = true;
                    break;
                case CardRoleType.Healer:
                    healerExist = true;
                    break;
            }
        }

        if (tankerExist == false || dealerExist == false || healerExist == false)  // 역할군이 안맞다.
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the stored limit, or the current time when the id is unknown, so an unknown id reads
    /// as not blocked. A limit already past but not yet removed by Update is still returned as
    /// stored.
    /// </summary>
    public DateTime GetEliteWaitBlockTime(string battleHashId)
    {
        lock (_eliteWaitBlockBattleHashIdDic)
        {
            if (_eliteWaitBlockBattleHashIdDic.ContainsKey(battleHashId))
            {
                return _eliteWaitBlockBattleHashIdDic[battleHashId];
            }

            return DateTime.Now;
        }
    }

    /// <summary>
    /// The indexer replaces any limit already stored for the same hash id.
    /// </summary>
    public void AddEliteWaitBlockTime(string battleHashId, DateTime limitTime)
    {
        lock (_eliteWaitBlockBattleHashIdDic)
        {
            _eliteWaitBlockBattleHashIdDic[battleHashId] = limitTime;
        }
    }

    /// <summary>
    /// HashSet semantics: adding an id already present or removing an absent one changes nothing.
    /// </summary>
    public void ManageEliteUserAway(string loginId, bool isAdd)
    {
        lock (_awayLoginIdSet)
        {
            if(isAdd)
            {
                _awayLoginIdSet.Add(loginId);
            }
            else
            {
                _awayLoginIdSet.Remove(loginId);
            }
        }
    }

    public bool CheckEliteUserAway(string loginId)
    {
        lock (_awayLoginIdSet)
        {
            return _awayLoginIdSet.Contains(loginId);
        }
    }

	/// <summary>
	/// Registers a new battle against the chosen monster; burnItem is sent as DoubleCost. On
	/// success, the returned item data is merged first, the room is synced, a Summon encounter
	/// effect plays with the UI anchor hidden, and the summon is tracked with the monster number
	/// and level. On Already, the battle from the returned host info is joined with the re-entry
	/// popup enabled; any other error shows a localized error popup.
	/// </summary>
	public void RequestPartyBattle(int monsterNumber, int itemNumber, int level, int deckNo, bool disableOpen, bool burnItem)
	{
        if (CurrentProcessExist)
        {
            return;
        }

	    var request = new Shared.BattleRegisterBattle.Request
        {
            MonsterNumber = monsterNumber,
            ItemNumber = itemNumber,
            Level = level,
            DeckNo = deckNo,
            DisableOpen = disableOpen,
            DoubleCost = burnItem
        };

        _currentProcess = PersistentScene.RequestToServer<Shared.BattleRegisterBattle.Request, Shared.BattleRegisterBattle.Response>(
            request,
            response =>
            {
                if (response.ItemData != null)
                    PersistentScene.Static.UserItemInfoList.AddInfo(response.ItemData);

                BattleDataTransfer responseBattleDataTransfer = response.BattleDataTransfer;
                if (responseBattleDataTransfer != null)
                {
                    PersistentScene.Static.BattleDataManager.SynchonizeWithServerData(responseBattleDataTransfer);

                    AdventureEncounterEffectProcessor adventureEncounterEffectProcessor = new AdventureEncounterEffectProcessor
                        {
                            BackToCurrentScene = true,
                            EffectTypeEnum = BattleEngageShowEffectProgressor.EffectTypeEnum.Summon,
                        };
                    if (PersistentScene.Static.UIAnchor != null)
                    {
                        // The UI anchor object is put on the effect's disable list so the effect
                        // plays without the UI.
                        adventureEncounterEffectProcessor.DisableGameObjectList.Add(PersistentScene.Static.UIAnchor.gameObject);
                    }
                    adventureEncounterEffectProcessor.Update();

                    TapjoyManager.TrackEvent(PersistentScene.EventCategory.Action.ToString(), PersistentScene.EventAction.Summon.ToString(), PersistentScene.Static.AccountInfo.LoginId, monsterNumber.ToString(), level);
                }
            },
            response =>
            {
                if (response.ErrorCode == BattleRegisterBattle.ErrorCode.Already)
                {
                    PersistentScene.Static.BattleDataManager.ManageBattleHostInfo(response.BattleHostInfo, deckNo, true);
                }
                else
                {
                    var messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(messageText);
                }
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel);
    }

	/// <summary>
	/// Joins a party battle on the server named by the host info's Host. On success, ErrorCode
	/// Current means the user is re-entering a battle they are already in: passive info and the
	/// greeting are suppressed, and the scene moves either at once or after a popup. Otherwise the
	/// method applies any Fp gain and Bp, tracks heal battles, then moves to the party battle
	/// scene.
	/// </summary>
	public void RequestPartyBattleJoin(BattleHostInfo battleHostInfo, int deckNo, bool showCurrentPopup, Action<BaseSocketItem.BaseResponse> onError = null, Action<BaseSocketItem.BaseResponse> onCommonError = null, bool isOpened = false)
	{
		if (CurrentProcessExist)
		{
			return;
		}

		if (battleHostInfo == null)
		{
			return;
		}

		var request = new Shared.BattleRegisterUser.Request
		{
			DeckNo = deckNo,
			BattleHashId = battleHostInfo.BattleHashId,
			BattleId = battleHostInfo.BattleId
		};

		var url = PersistentScene.GetBattleServerUrl(battleHostInfo.Host);
		_currentProcess = PersistentScene.RequestToSpecificServer<Shared.BattleRegisterUser.Request, Shared.BattleRegisterUser.Response>(
			url,
			request,
			response =>
			{
				// 여러번 호출 해 주어도 한번만 셋팅 되므로.
				PersistentScene.Static.ProcessInitialSetting();

				var responseBattleDataTransfer = response.BattleDataTransfer;
				if (responseBattleDataTransfer != null)
				{
					PersistentScene.Static.BattleDataManager.SynchonizeWithServerData(responseBattleDataTransfer);
					// Passive info is shown only on a fresh join, not on re-entry.
					PersistentScene.Static.BattleDataManager.ShowPassiveInfo = response.ErrorCode != BattleRegisterUser.ErrorCode.Current;

					// The greeting shows only when a party battle is joined fresh by someone other
					// than its owner.
					PersistentScene.Static.BattleDataManager.ShowMyGreetMessage = responseBattleDataTransfer.BattleData.IsPartyBattle()
						&& responseBattleDataTransfer.BattleData.OwnerLoginId != PersistentScene.Static.AccountInfo.LoginId
						&& response.ErrorCode != BattleRegisterUser.ErrorCode.Current;

					if (response.ErrorCode == BattleRegisterUser.ErrorCode.Current)
					{
						if (showCurrentPopup)
						{
							string messageKey;
							// The re-entry text depends on whether the synced battle is an elite
							// wait room.
							if (PersistentScene.Static.BattleDataManager.BattleData.Type == BattleType.EliteWait)
							{
								messageKey = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_ELITE_RE_ENTER);
							}
							else
							{
								messageKey = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_RE_ENTER);
							}

							PersistentScene.Static.ShowGeneralPopup(messageKey, () =>
							{
								PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapePartyBattle, true, null);
							});
						}
						else
						{
							PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapePartyBattle, true, null);
						}
					}
					else
					{
                        // A negative Fp skips the update. JoinFp is written only when Fp rose and
                        // otherwise keeps its old value; for example, account 100 and response 130
                        // set the stat to 130 and JoinFp to 30, while a response of 90 changes
                        // nothing.
                        if (response.Fp >= 0)
                        {
                            var diffFp = response.Fp - PersistentScene.Static.AccountInfo.Fp;
                            if (diffFp > 0)
                            {
                                PersistentScene.Static.SetStat(StatType.Fp, response.Fp);
                                PersistentScene.Static.BattleDataManager.JoinFp = diffFp;
                            }
                        }
                        if (response.Bp != null)
                        {
                            PersistentScene.Static.SetTimeStat(StatType.CurrentBp, response.Bp);
                        }

                        if (battleHostInfo.Type == BattleType.Heal)
                        {
                            var roleType = PersistentScene.Static.UserCardDeckManager.GetCurrentUserCardDeck().GetDeckRoleType().ToString();
                            // The tracking label is picked from isOpened.
                            var joinFriendText = isOpened ? "friend" : "openroom";

                            TapjoyManager.TrackEvent(PersistentScene.EventCategory.Action.ToString(), PersistentScene.EventAction.JoinBattle.ToString(), joinFriendText, roleType);
                        }

						PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapePartyBattle, true, null);
					}
				}
			},
			response =>
			{
				// Already re-sends the join through ManageBattleHostInfo and passes both callbacks
				// along. NoBattle and Full go to onError, and anything else goes to onCommonError;
				// either falls back to an error popup when its callback is null.
				switch (response.ErrorCode)
				{
					case BattleRegisterUser.ErrorCode.Already:
						PersistentScene.Static.BattleDataManager.ManageBattleHostInfo(response.BattleHostInfo, deckNo, showCurrentPopup, onError, onCommonError);
						break;
					case BattleRegisterUser.ErrorCode.NoBattle:
					case BattleRegisterUser.ErrorCode.Full:
						if (onError != null)
						{
							onError(response);
						}
						else
						{
							var messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
							PersistentScene.Static.ShowErrorPopup(messageText);
						}
						break;
					default:
						if (onCommonError != null)
						{
							onCommonError(response);
						}
						else
						{
							var messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
							PersistentScene.Static.ShowErrorPopup(messageText);
						}
						break;
				}
			},
			PersistentScene.RequestToServerArgs.HideErrorPanel);
	}

	/// <summary>
	/// Joins a world boss battle on the host's server, sending the deck and buff numbers but no
	/// battle id. On success it syncs, clears the greeting, applies the ticket or the cash and
	/// money cost, and rebuilds the buff list. It then either re-enters through the same Current
	/// handling as a party join, or plays a WorldBoss encounter effect.
	/// </summary>
	public void RequestWorldBossBattleJoin(BattleHostInfo battleHostInfo, int deckNo, int[] buffNumbers, bool showCurrentPopup, Action<BaseSocketItem.BaseResponse> onError = null)
	{
		if (CurrentProcessExist)
		{
			return;
		}

		if (battleHostInfo == null)
		{
			return;
		}

		var request = new Shared.BattleRegisterWorldBoss.Request
		{
			DeckNo = deckNo,
			BuffNumber = buffNumbers
		};

		var url = PersistentScene.GetBattleServerUrl(battleHostInfo.Host);
		_currentProcess = PersistentScene.RequestToSpecificServer<Shared.BattleRegisterWorldBoss.Request, Shared.BattleRegisterWorldBoss.Response>(
			url,
			request,
			response =>
			{
				var responseBattleDataTransfer = response.BattleDataTransfer;
				if (responseBattleDataTransfer != null)
				{
					PersistentScene.Static.BattleDataManager.SynchonizeWithServerData(responseBattleDataTransfer);
					PersistentScene.Static.BattleDataManager.ShowPassiveInfo = response.ErrorCode != BattleRegisterWorldBoss.ErrorCode.Current;

					PersistentScene.Static.BattleDataManager.ShowMyGreetMessage = false;

					// Either a ticket was spent, so its item info is merged, or gems were spent,
					// so Cash and FreeCash are set from the response; Money is set in both cases.
					if (response.UseTicket)
					{
						PersistentScene.Static.UserItemInfoList.AddInfo(response.Ticket);
					}
					else
					{
						PersistentScene.Static.SetStat(StatType.Cash, response.Cash);
						PersistentScene.Static.SetStat(StatType.FreeCash, response.FreeCash);
					}
					PersistentScene.Static.SetStat(StatType.Money, response.Money);

					// The buff list is rebuilt from the server's transfer, not from the
					// buffNumbers argument.
					BuffItemNumberList.Clear();
					if (responseBattleDataTransfer.BuffNumber != null)
					{
						BuffItemNumberList.AddRange(responseBattleDataTransfer.BuffNumber);
					}

					if (response.ErrorCode == BattleRegisterWorldBoss.ErrorCode.Current)
					{
						if (showCurrentPopup)
						{
							string messageKey;
							if (PersistentScene.Static.BattleDataManager.BattleData.Type == BattleType.EliteWait)
							{
								messageKey = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_ELITE_RE_ENTER);
							}
							else
							{
								messageKey = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_RE_ENTER);
							}

							PersistentScene.Static.ShowGeneralPopup(messageKey, () =>
							{
								PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapePartyBattle, true, null);
							});
						}
						else
						{
							PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapePartyBattle, true, null);
						}
					}
					else
					{
						AdventureEncounterEffectProcessor adventureEncounterEffectProcessor = new AdventureEncounterEffectProcessor
						{
							BackToCurrentScene = true,
							EffectTypeEnum = BattleEngageShowEffectProgressor.EffectTypeEnum.WorldBoss,
						};
						if (PersistentScene.Static.UIAnchor != null)
						{
							adventureEncounterEffectProcessor.DisableGameObjectList.Add(PersistentScene.Static.UIAnchor.gameObject);
						}
						adventureEncounterEffectProcessor.Update();
					}
				}
			},
			response =>
			{
				switch (response.ErrorCode)
				{
					case BattleRegisterWorldBoss.ErrorCode.Already:
						// Already redirects with the popup forced on and passes onError, but not
						// onCommonError.
						ManageBattleHostInfo(response.BattleHostInfo, deckNo, true, onError);
						break;
					case BattleRegisterWorldBoss.ErrorCode.NoBattle:
						if (onError != null)
						{
							onError(response);
						}
						else
						{
							var messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
							PersistentScene.Static.ShowErrorPopup(messageText);
						}
						break;
					case BattleRegisterWorldBoss.ErrorCode.NoCash:
						// A gem shortfall shows a confirm popup whose accept action opens the
						// shop.
						PersistentScene.Static.ShowConfirmPopup(UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORLDBOSS_USEGEM_NOTENOUGH), () =>
						{
							PersistentScene.Static.ShowShopPopup();
						});
						break;
					case BattleRegisterWorldBoss.ErrorCode.NoMoney:
						// The money stat is refreshed from the response before the error is shown.
						PersistentScene.Static.SetStat(StatType.Money, response.Money);
						var messageText1 = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
						PersistentScene.Static.ShowErrorPopup(messageText1);
						break;
					default:
						var messageText2 = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
						PersistentScene.Static.ShowErrorPopup(messageText2);
						break;
				}
			},
			PersistentScene.RequestToServerArgs.HideErrorPanel);
	}

    /// <summary>
    /// Opens an elite room for the monster, passing checkParty to the server. Success syncs and
    /// moves straight to the party battle scene, with no encounter effect. On Already, the error
    /// popup is shown first, and the existing room is joined only when it closes, without the
    /// re-entry popup.
    /// </summary>
    public void RequestEliteBattleOpen(int monsterNumber, int deckNo, bool checkParty = true)
	{
        if (CurrentProcessExist)
        {
            return;
        }

	    var request = new Shared.BattleEliteOpen.Request
        {
            MonsterNumber = monsterNumber,
            CheckParty = checkParty
        };

        _currentProcess = PersistentScene.RequestToServer<Shared.BattleEliteOpen.Request, Shared.BattleEliteOpen.Response>(
            request,
            response =>
            {
                BattleDataTransfer responseBattleDataTransfer = response.BattleDataTransfer;
                if (responseBattleDataTransfer != null)
                {
                    PersistentScene.Static.BattleDataManager.SynchonizeWithServerData(responseBattleDataTransfer);
                    PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapePartyBattle, true, null);
                }
            },
            response =>
            {
                if (response.ErrorCode == BattleEliteOpen.ErrorCode.Already)
                {
                    var messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(messageText, () =>
                    {
                        ManageBattleHostInfo(response.BattleHostInfo, deckNo, false);
                    });
                }
                else
                {
                    var messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(messageText);
                }
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel);
    }

    /// <summary>
    /// Joins an elite room on the host's server, like a party join but without Fp, Bp or tracking.
    /// Both a fresh join and a re-entry end in the party battle scene. On Already, the error popup
    /// is shown first and the redirect runs from its close callback.
    /// </summary>
    public void RequestEliteBattleJoin(BattleHostInfo battleHostInfo, int deckNo, bool showCurrentPopup, Action<BaseSocketItem.BaseResponse> onError = null, Action<BaseSocketItem.BaseResponse> onCommonError = null)
	{
		if (CurrentProcessExist)
		{
			return;
		}

		if (battleHostInfo == null)
		{
			return;
		}

		var request = new Shared.BattleEliteJoin.Request
		{
			DeckNo = deckNo,
			BattleHashId = battleHostInfo.BattleHashId,
			BattleId = battleHostInfo.BattleId
		};

        var url = PersistentScene.GetBattleServerUrl(battleHostInfo.Host);
        _currentProcess = PersistentScene.RequestToSpecificServer<Shared.BattleEliteJoin.Request, Shared.BattleEliteJoin.Response>(
			url,
			request,
			response =>
			{
				// 여러번 호출 해 주어도 한번만 셋팅 되므로.
				PersistentScene.Static.ProcessInitialSetting();

				var responseBattleDataTransfer = response.BattleDataTransfer;
				if (responseBattleDataTransfer != null)
				{
					PersistentScene.Static.BattleDataManager.SynchonizeWithServerData(responseBattleDataTransfer);
					PersistentScene.Static.BattleDataManager.ShowPassiveInfo = response.ErrorCode != BattleEliteJoin.ErrorCode.Current;

					PersistentScene.Static.BattleDataManager.ShowMyGreetMessage = responseBattleDataTransfer.BattleData.IsPartyBattle()
						&& responseBattleDataTransfer.BattleData.OwnerLoginId != PersistentScene.Static.AccountInfo.LoginId
						&& response.ErrorCode != BattleEliteJoin.ErrorCode.Current;

					if (response.ErrorCode == BattleEliteJoin.ErrorCode.Current)
					{
						if (showCurrentPopup)
						{
							string messageKey;
							if (PersistentScene.Static.BattleDataManager.BattleData.Type == BattleType.EliteWait)
							{
								messageKey = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_ELITE_RE_ENTER);
							}
							else
							{
								messageKey = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_RE_ENTER);
							}

							PersistentScene.Static.ShowGeneralPopup(messageKey, () =>
							{
								PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapePartyBattle, true, null);
							});
						}
						else
						{
							PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapePartyBattle, true, null);
						}
					}
					else
					{
						PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapePartyBattle, true, null);
					}
				}
			},
			response =>
			{
				switch (response.ErrorCode)
				{
					case BattleEliteJoin.ErrorCode.Already:
						var messageText2 = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
						PersistentScene.Static.ShowErrorPopup(messageText2, () =>
						{
							ManageBattleHostInfo(response.BattleHostInfo, deckNo, showCurrentPopup, onError, onCommonError);
						});
						break;
					case BattleEliteJoin.ErrorCode.NoBattle:
					case BattleEliteJoin.ErrorCode.Full:
						if (onError != null)
						{
							onError(response);
						}
						else
						{
							var messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
							PersistentScene.Static.ShowErrorPopup(messageText);
						}
						break;
					default:
						if (onCommonError != null)
						{
							onCommonError(response);
						}
						else
						{
							var messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
							PersistentScene.Static.ShowErrorPopup(messageText);
						}
						break;
				}
			},
			PersistentScene.RequestToServerArgs.HideErrorPanel);
	}

	/// <summary>
	/// Starts a challenge mission by index only; deckNo is not sent and is used only when an
	/// Already error redirects to the existing battle. The encounter effect keeps its default
	/// effect type.
	/// </summary>
	public void RequestChallengeBattle(int missionIndex, int deckNo)
	{
		if (CurrentProcessExist)
		{
			return;
		}

		var request = new Shared.BattleChallengeStart.Request
		{
			Index = missionIndex
		};

		_currentProcess = PersistentScene.RequestToServer<Shared.BattleChallengeStart.Request, Shared.BattleChallengeStart.Response>(
			request,
			response =>
			{
				Shared.DataClass.BattleDataTransfer responseBattleDataTransfer = response.BattleDataTransfer;
				if (responseBattleDataTransfer != null)
				{
					PersistentScene.Static.BattleDataManager.SynchonizeWithServerData(responseBattleDataTransfer);

					AdventureEncounterEffectProcessor adventureEncounterEffectProcessor = new AdventureEncounterEffectProcessor
					{
						BackToCurrentScene = true
					};
					if (PersistentScene.Static.UIAnchor != null)
					{
						adventureEncounterEffectProcessor.DisableGameObjectList.Add(PersistentScene.Static.UIAnchor.gameObject);
					}
					adventureEncounterEffectProcessor.Update();
				}
			},
			response =>
			{
				if (response.ErrorCode == BattleChallengeStart.ErrorCode.Already)
				{
					PersistentScene.Static.BattleDataManager.ManageBattleHostInfo(response.BattleHostInfo, deckNo, true);
				}
				else
				{
					var messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
					PersistentScene.Static.ShowErrorPopup(messageText);
				}
			},
			PersistentScene.RequestToServerArgs.HideErrorPanel);
	}

	/// <summary>
	/// Enters an endless area battle. The response's Type decides which cost is applied: item data
	/// for Item, Cash and FreeCash for Cash, and nothing for other types. The area's user info is
	/// stored before the EndlessArea encounter effect plays.
	/// </summary>
	public void RequestEndlessAreaBattle(int deckNo, EndlessAreaBattleStartType type)
	{
		if (CurrentProcessExist)
		{
			return;
		}

		var request = new Shared.BattleRegisterEndlessArea.Request
		{
			DeckNo = deckNo,
			Type = type
		};

		_currentProcess = PersistentScene.RequestToServer<Shared.BattleRegisterEndlessArea.Request, Shared.BattleRegisterEndlessArea.Response>(
			request,
			response =>
			{
				Shared.DataClass.BattleDataTransfer responseBattleDataTransfer = response.BattleDataTransfer;
				if (responseBattleDataTransfer != null)
				{
					PersistentScene.Static.BattleDataManager.SynchonizeWithServerData(responseBattleDataTransfer);
					PersistentScene.Static.EndlessAreaContext.EndlessAreaUserInfo = response.UserInfo;
					switch (response.Type)
					{
						case EndlessAreaBattleStartType.Item:
							PersistentScene.Static.UserItemInfoList.AddInfo(response.ItemData);
							break;
						case EndlessAreaBattleStartType.Cash:
							PersistentScene.Static.SetStat(StatType.Cash, response.Cash);
							PersistentScene.Static.SetStat(StatType.FreeCash, response.FreeCash);

							break;
						default:
							break;
					}

					AdventureEncounterEffectProcessor adventureEncounterEffectProcessor = new AdventureEncounterEffectProcessor
					{
						BackToCurrentScene = true,
						EffectTypeEnum = BattleEngageShowEffectProgressor.EffectTypeEnum.EndlessArea,
					};
					if (PersistentScene.Static.UIAnchor != null)
					{
						adventureEncounterEffectProcessor.DisableGameObjectList.Add(PersistentScene.Static.UIAnchor.gameObject);
					}
					adventureEncounterEffectProcessor.Update();
				}
			},
			response =>
			{
				if (response.ErrorCode == BattleRegisterEndlessArea.ErrorCode.Already)
				{
					PersistentScene.Static.BattleDataManager.ManageBattleHostInfo(response.BattleHostInfo, deckNo, true);
				}
				else
				{
					var messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
					PersistentScene.Static.ShowErrorPopup(messageText);
				}
			},
			PersistentScene.RequestToServerArgs.HideErrorPanel);
	}

	/// <summary>
	/// Routes a host info to the matching join: EliteWait rooms go to RequestEliteBattleJoin and
	/// every other type to RequestPartyBattleJoin. A null host info is ignored. The callbacks and
	/// popup flag are passed through unchanged.
	/// </summary>
	public void ManageBattleHostInfo(BattleHostInfo hostInfo, int deckNo, bool showCurrentPopup, Action<BaseSocketItem.BaseResponse> onError = null, Action<BaseSocketItem.BaseResponse> onCommonError = null)
	{
		if (hostInfo == null)
		{
			return;
		}

		switch (hostInfo.Type)
		{
			case BattleType.EliteWait:
				RequestEliteBattleJoin(hostInfo, deckNo, showCurrentPopup, onError, onCommonError);
				break;
			default:
				RequestPartyBattleJoin(hostInfo, deckNo, showCurrentPopup, onError, onCommonError);
				break;
		}
	}
}
