/*
 * Collects battle log packets that arrive over the party battle web socket and replays them onto
 * the battle scene in sequence order. AddWebSocketLog drops packets from other battles. It slots
 * each sequenced packet into a list indexed by sequence that tolerates gaps, and sends
 * negative-sequence packets to a separate list. ProcessWebSocketLog drains both lists under their
 * locks, negative ones first, then deserializes each JSON payload by its type and passes it to a
 * matching Process method. Those handlers sort each login id into enemy, own player or party
 * member, then update PersistentScene.Static.BattleDataManager, the scene UI or a log object whose
 * Update applies the effect. Battle-end handlers also write rewards into account state, and every
 * accepted packet restarts the timer that IsRequestTimeOut checks.
 */
using System;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;

public class PartyBattleWebSocketManager
{
    /// <summary>
    /// Margin in milliseconds used only by ProcessSkillCasting. An enemy cast alert gets the cast
    /// end time as its second time argument only when more than this much time remains; its third
    /// time argument is always the end time plus this margin.
    /// </summary>
    private const double WarningAlertDelayTime = 500d;

    /// <summary>
    /// Scene that all handlers write to. Close sets it to null, so ProcessWebSocketLog belongs
    /// between construction and Close.
    /// </summary>
    private PartyBattleScene _partyBattleScene;

    /// <summary>
    /// Time of the last accepted packet or explicit reset. Until one of those sets it, the field
    /// holds DateTime's default value, so IsRequestTimeOut reports a timeout.
    /// </summary>
    private DateTime _partyBattleRequestTime;

    /// <summary>
    /// Sequenced logs awaiting ProcessWebSocketLog. Position i holds the log whose sequence is the
    /// first entry's sequence plus i, and null marks a sequence not received yet. The first entry
    /// is never null: AddWebSocketLog always writes a real log at index 0, and RemoveWebSocketLog
    /// stops trimming at the first non-null entry. AddWebSocketLog relies on this when it reads
    /// [0].Seq. Guarded by locking the list itself.
    /// </summary>
    private readonly List<BattleWebSocketLogClient> _webSocketLogList = new List<BattleWebSocketLogClient>();
    /// <summary>
    /// Logs with a negative sequence, kept in arrival order and replayed ahead of the sequenced
    /// list on each ProcessWebSocketLog call. Guarded by its own lock; no method in this class
    /// holds this lock and the other one at the same time.
    /// </summary>
    private readonly List<BattleWebSocketLogClient> _webSocketLogListPrev = new List<BattleWebSocketLogClient>();

    public PartyBattleWebSocketManager(PartyBattleScene battleScene)
    {
        _partyBattleScene = battleScene;
    }

    /// <summary>
    /// Detaches the scene and drops every queued log in both lists, leaving the request timer
    /// untouched. Each list is cleared under its own lock, so AddWebSocketLog or
    /// ProcessWebSocketLog running at the same moment sees that list either whole or empty.
    /// </summary>
    public void Close()
    {
        _partyBattleScene = null;

        lock (_webSocketLogList)
        {
            _webSocketLogList.Clear();
        }

        lock (_webSocketLogListPrev)
        {
            _webSocketLogListPrev.Clear();
        }
    }

    /// <summary>
    /// Compares against the login id stored on BattleDataManager.UserData with ordinal
    /// string.Equals; two null ids count as equal. Handlers call it only after IsMobLoginId has
    /// failed.
    /// </summary>
    public static bool IsMyLoginId(string loginId)
    {
        return string.Equals(PersistentScene.Static.BattleDataManager.UserData.LoginId, loginId);
    }

    /// <summary>
    /// Only an id equal to string.Empty matches; a null id returns false because string.Equals
    /// treats null and empty as different. Every handler tests this first, so such an id always
    /// takes the enemy branch, even before the own-player check.
    /// </summary>
    public static bool IsMobLoginId(string loginId)
    {
        return string.Equals(string.Empty, loginId);
    }

    /// <summary>
    /// Queues one incoming packet. A packet whose BattleHashId differs from the current battle's is
    /// dropped without resetting the timer. A packet with sequence 0 or more goes into the
    /// gap-tolerant list, and any other packet is appended to the negative list. The timer restarts
    /// for both accepted kinds.
    /// </summary>
    public void AddWebSocketLog(BattleWebSocketLog webSocketLogBase, bool isPendingLog = false)
    {
        //다른 배틀 패킷 무시
        if (webSocketLogBase.BattleHashId != PersistentScene.Static.BattleDataManager.BattleHashId)
        {
            return;
        }

        // The pending flag travels with the log and reaches every handler as isPendingLog. Some
        // handlers use it to skip visual effects, such as revive effects, or to drop own passive
        // skills.
        var webSocketLog = new BattleWebSocketLogClient(webSocketLogBase, isPendingLog);
        // Sequence 0 is a normal sequenced entry; only values below 0 take the separate path.
        if (webSocketLog.Seq >= 0)
        {
            lock (_webSocketLogList)
            {
                // An empty list, for example right after ProcessWebSocketLog drained it, takes
                // whatever sequence arrives as its new first entry.
                if (_webSocketLogList.Count <= 0)
                {
                    //비어 있는 상태면 하나 추가
                    _webSocketLogList.Add(webSocketLog);
                }
                else
                {
                    //첫 시퀀스보다 적은 경우
                    int firstSeq = _webSocketLogList[0].Seq;
                    // Example: the list holds 10, 11, 12 and sequence 7 arrives. addCount is 3,
                    // three nulls are inserted at the front, and index 0 is then overwritten with
                    // the new log. The result is 7, null, null, 10, 11, 12, so index i still means
                    // sequence 7 plus i.
                    if (firstSeq > webSocketLogBase.Seq)
                    {
                        int addCount = firstSeq - webSocketLogBase.Seq;
                        for (int i = 0; i < addCount; i++)
                        {
                            _webSocketLogList.Insert(0, null);
                        }
                        // The log must land at index 0 after the insert loop, otherwise the list
                        // would start with null and the next call would fail to read [0].Seq.
                        _webSocketLogList[0] = webSocketLog;
                    }
                    else if (firstSeq + _webSocketLogList.Count > webSocketLogBase.Seq)
                    {
                        //리스트 범위 이내인 경우 갱신
                        int index = webSocketLogBase.Seq - firstSeq;
                        // Example: the list holds 10 to 12 and sequence 11 arrives again. index is
                        // 1 and the stored entry is replaced, so a duplicate sequence keeps only
                        // its latest copy, and a late packet fills its null gap.
                        _webSocketLogList[index] = webSocketLog;
                    }
                    else
                    {
                        //더 큰 경우 추가
                        int addCount = webSocketLogBase.Seq - (firstSeq + _webSocketLogList.Count);
                        // Example: the list holds 10 to 12 (count 3) and sequence 15 arrives.
                        // addCount is 15 minus 13, which is 2, so nulls take the places of 13 and
                        // 14 before 15 is appended.
                        for (int i = 0; i < addCount; i++)
                        {
                            _webSocketLogList.Add(null);
                        }
                        _webSocketLogList.Add(webSocketLog);
                    }
                }
            }
        }
        else
        {
            //seq=-1 배틀ready 패킷은 먼저 처리
            lock (_webSocketLogListPrev)
            {
                // Appended in arrival order with no sorting or duplicate check, so two negative
                // packets are both processed.
                _webSocketLogListPrev.Add(webSocketLog);
            }
        }

        // Any accepted packet, sequenced or not, restarts the 8-second window that
        // IsRequestTimeOut measures.
        ResetLastRequestTime();
    }

    /// <summary>
    /// Trims already-handled entries from the front of the sequenced list. Null gaps and logs whose
    /// sequence is below lastSeq are removed, and trimming stops at the first real log at or above
    /// lastSeq. Entries past that point are kept even if they are older. Example: 8, null, 10, 11
    /// with lastSeq 10 becomes 10, 11.
    /// </summary>
    public void RemoveWebSocketLog(int lastSeq)
    {
        lock (_webSocketLogList)
        {
            int eraseCount = 0;    //삭제할 개수

            //처음부터 루프를 돌아서 지워도 되는 개수를 확보
            foreach (BattleWebSocketLogClient webSocketLog in _webSocketLogList)
            {
                // A leading null counts as removable, so the list never ends up starting with a
                // gap; AddWebSocketLog depends on that.
                if (webSocketLog == null || webSocketLog.Seq < lastSeq)
                {
                    eraseCount++;   //지워도 되면 개수 추가
                    continue;
                }
                // Stops at the first log that must stay, so only a contiguous prefix is ever
                // removed and the remaining positions still map to sequences.
                break;
            }

            if (eraseCount > 0)
            {
                // Removing a prefix keeps the offset rule intact, because the new first entry's
                // own sequence becomes the base for later index arithmetic.
                _webSocketLogList.RemoveRange(0, eraseCount);
            }
        }
    }

    public void ResetLastRequestTime()
    {
        _partyBattleRequestTime = DateTime.Now;
    }

    /// <summary>
    /// Reports a timeout once 8 or more seconds have passed since the last accepted packet or
    /// reset, and logs a debug line each time it returns true. It has no side effect on the timer,
    /// so repeated calls keep returning true until a new packet arrives.
    /// </summary>
    public bool IsRequestTimeOut()
    {
        if ((DateTime.Now - _partyBattleRequestTime).TotalSeconds >= 8)
        {
            DebugWrapper.Log("WebSocketLog Request Timeout.");
            return true;
        }

        return false;
    }

    /// <summary>
    /// Drains both queues and replays every queued log once, in order: all negative-sequence logs
    /// in arrival order, then the sequenced list from lowest to highest. Null gaps are skipped and
    /// discarded rather than waited for. A packet that arrives later for one of those sequences
    /// starts a fresh list instead of filling the old gap.
    /// </summary>
    public void ProcessWebSocketLog()
    {
        // Local working list, so the queues can be emptied under their locks and the handlers can
        // run with no lock held.
        List<BattleWebSocketLogClient> webSocketTempList = new List<BattleWebSocketLogClient>();
        // The negative list is copied first so that its entries run ahead of every sequenced log
        // collected in the same call.
        lock (_webSocketLogListPrev)//prev를 추가 먼저 한다.
        {
            webSocketTempList.AddRange(_webSocketLogListPrev);
            _webSocketLogListPrev.Clear();
        }

        // Taken after the first lock is released, so the two locks are never held together.
        lock (_webSocketLogList)
        {
            webSocketTempList.AddRange(_webSocketLogList);
            _webSocketLogList.Clear();
        }

        //프로세딩하는 동안 lock이 걸리면 안된다.
        for (int webSocketLogIndex = 0; webSocketLogIndex < webSocketTempList.Count; webSocketLogIndex++)
        {
            BattleWebSocketLogClient webSocketLog = webSocketTempList[webSocketLogIndex];
            // Nulls are the gap markers from AddWebSocketLog and carry no payload.
            if (webSocketLog == null)
            {
                continue;
            }

            // Advances the recorded last sequence before the payload is parsed, so it moves
            // forward even for a type with no case below or a payload that fails to parse.
            ProcessWebSocketBase(webSocketLog);

            // Relies on the numeric order of the enum: every type whose value lies between
            // SummonReady and SummonCancel, inclusive, triggers the elite start check before its
            // own handler runs. Reordering or inserting enum members changes which types trigger
            // it.
            if (webSocketLog.Type >= BattlwWebSocketLogType.SummonReady && webSocketLog.Type <= BattlwWebSocketLogType.SummonCancel)
            {
                _partyBattleScene.CheckEliteBattleStart();
            }

            // Each case parses JsonValue into the payload class for that type and calls its
            // handler only when parsing succeeds. A failed parse or an unlisted type is dropped
            // silently, apart from the sequence update above.
            switch (webSocketLog.Type)
            {
                case BattlwWebSocketLogType.ChangeOpenCost:
                    {
                        WebSocketChangeOpenCost data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessSummonChangeOpenCost(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.ChangeOpenState:
                    {
                        WebSocketChangeOpenState data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessSummonChangeOpenState(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.Kill:
                    {
                        WebSocketKill data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessDie(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.Revive:
                    {
                        WebSocketRevive data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessRevive(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.MemberChange:
                    {
                        WebSocketPartyMemberChange data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessPartyMemberChange(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.NormalAttackDamage:
                    {
                        WebSocketNormalAttackDamage data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessUserAttackNormal(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.NormalAttackTime:
                    {
                        WebSocketNormalAttackTime data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessUserAttackTime(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.SkillDamage:
                    {
                        WebSocketSkillDamage data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            // Both branches share the same payload type; the Durational flag alone
                            // decides between the durational effect processor and the plain damage
                            // processor.
                            if (data.Durational)
                            {
                                ProcessDurationalSkillEffect(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                            }
                            else
                            {
                                ProcessSkillDamage(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                            }
                        }
                    }
                    break;
                case BattlwWebSocketLogType.SkillCasting:
                    {
                        WebSocketSkillCasting data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessSkillCasting(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.SkillTargetChange:
                    {
                        WebSocketSkillTargetChange data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessSkillTargetChange(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.SkillInterrupt:
                    {
                        WebSocketSkillCastingCancel data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessSkillCastingCancel(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.SkillUse:
                    {
                        WebSocketSkill data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessSkill(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.SkillPassive:
                    {
                        WebSocketPassiveSkill data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessPassiveSkill(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.SkillHit:
                    {
                        WebSocketSkillHit data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessSkillHit(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.Buff:
                    {
                        WebSocketBuff data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessBuff(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.BuffExpire:
                    {
                        WebSocketBuffExpire data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessBuffExpire(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.EndSolo:
                    {
                        WebSocketBattleEndSolo data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessBattleEndSolo(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.EndSummon:
                    {
                        WebSocketBattleEndSummon data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessBattleEndSummon(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.EndElite:
                    {
                        WebSocketBattleEndElite data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessBattleEndElite(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.EndWorldBoss:
                    {
                        WebSocketBattleEndWorldBoss data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessBattleEndWorldBoss(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.EndEndlessArea:
                    {
                        WebSocketBattleEndEndlessArea data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessBattleEndEndlessArea(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.ChallengeEnd:
                    {
                        WebSocketBattleEndChallenge data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessBattleEndChallenge(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.LoadingComplete:
                    {
                        WebSocketLoadingComplete data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            // A loading-complete packet is handled by ProcessReadyEnd, which marks
                            // the battle as started.
                            ProcessReadyEnd(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.StatChange:
                    {
                        WebSocketStatChange data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessStatChange(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                // Max HP changes are routed by the payload's LoginId rather than TargetLoginId;
                // see ProcessMaxHpChange.
                case BattlwWebSocketLogType.MaxHpChange:    //SpiritShare
                    {
                        WebSocketMaxHpChange data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessMaxHpChange(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.Speak:
                    {
                        WebSocketSpeak data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessSpeak(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.Message:
                    {
                        WebSocketReceiveMessage data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessReceiveMessage(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.ChangeImage:
                    {
                        WebSocketChangeImage data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessChangeImage(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.EliteMemberChange:
                    {
                        WebSocketEliteMemberChange data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessEliteMemberChange(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.EliteSummonRequest:
                    {
                        WebSocketEliteSummonRequest data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessEliteSummonRequest(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.EliteBattleStart:
                    {
                        WebSocketEliteBattleStart data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessEliteBattleStart(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.EliteSummonAgree:
                    {
                        WebSocketEliteSummonAgree data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessEliteSummonAgree(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.EliteSummonCancel:
                    {
                        WebSocketEliteSummonCancel data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessEliteSummonCancel(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.EliteDismissed:
                    {
                        WebSocketEliteDismissed data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessEliteDismissed(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.EliteAway:
                    {
                        WebSocketEliteAway data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessEliteAway(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
                case BattlwWebSocketLogType.ChallengeUpdate:
                    {
                        WebSocketMissionUpdate data;
                        if (JsonDeserializer.ParseJsonObject(webSocketLog.JsonValue, out data, true))
                        {
                            ProcessChallengeMissionUpdate(webSocketLog.Seq, webSocketLog.IsPendingLog, data);
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Keeps BattleDataManager.LastBattleLogSeq as the highest sequence seen. Math.Max keeps a
    /// negative-sequence packet from lowering it, and an out-of-order older packet leaves it
    /// unchanged.
    /// </summary>
    private void ProcessWebSocketBase<T>(T webSocketData) where T : BattleWebSocketLog
    {
        PersistentScene.Static.BattleDataManager.LastBattleLogSeq = Math.Max(PersistentScene.Static.BattleDataManager.LastBattleLogSeq, webSocketData.Seq);
    }

    /// <summary>
    /// Builds a normal-attack log object carrying the sequence, sorts the attacker's login id into
    /// enemy, own player or party, and applies it through Update.
    /// </summary>
    private void ProcessUserAttackNormal(int seq, bool isPendingLog, WebSocketNormalAttackDamage webSocketData)
    {
        PartyBattleLogAttackNormal log = new PartyBattleLogAttackNormal()
            {
                Scene = _partyBattleScene,
                BattleLog = webSocketData,
                LogSeq = seq,
            };
        if (IsMobLoginId(webSocketData.LoginId))
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.Enemy;
        }
        else if (IsMyLoginId(webSocketData.LoginId))
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.User;
            // Only the own player's attacks feed the local normal-attack timer, using the server's
            // cool time and end time.
            _partyBattleScene.SetNormalAttackEndTimeMs(webSocketData.CoolTimeMs, webSocketData.EndTimeMs);
        }
        else
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.Party;
        }
        log.Update();
    }

    private void ProcessUserAttackTime(int seq, bool isPendingLog, WebSocketNormalAttackTime webSocketData)
    {
        // Timing-only packet: it affects only the own player's normal-attack timer; for other ids
        // it is ignored.
        if (IsMyLoginId(webSocketData.LoginId))
        {
            _partyBattleScene.SetNormalAttackEndTimeMs(webSocketData.CoolTimeMs, webSocketData.EndTimeMs);
        }
    }

    /// <summary>
    /// Enemy target changes are shown only when their sequence is newer than the last enemy skill
    /// use recorded by ProcessSkill. A retarget older than the enemy's latest skill is dropped, so
    /// it cannot overwrite the alert for that skill. Non-enemy ids are ignored.
    /// </summary>
    private void ProcessSkillTargetChange(int seq, bool isPendingLog, WebSocketSkillTargetChange webSocketData)
    {
        if (IsMobLoginId(webSocketData.LoginId))
        {
            if (seq > _partyBattleScene.EnemySkillSeq)
            {
                _partyBattleScene.SetUserAlert(webSocketData.TargetIds, null);
            }
        }
    }

    /// <summary>
    /// Shows a cast bar or warning for a skill being cast. The server end time is converted to
    /// client time with the stored offset, and casts that have already ended are dropped. Enemy
    /// casts appear only when the skill's ShowAlert is non-zero.
    /// </summary>
    private void ProcessSkillCasting(int seq, bool isPendingLog, WebSocketSkillCasting webSocketData)
    {
        if (IsMobLoginId(webSocketData.LoginId))
        {
            SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(webSocketData.SkillId, webSocketData.Level);
            // An unknown skill id and level pair stops the handler with nothing shown.
            if (skillData == null)
            {
                return;
            }

            //이펙트가 없는 스킬은 보이지 않는다.
            if (skillData.ShowAlert == 0)
            {
                return;
            }

            DateTime nowTime = DateTime.Now;
            DateTime endTimeMs = PersistentScene.Static.GetOffsetApplyedClientTime(webSocketData.EndTimeMs);
            if (endTimeMs < nowTime)
            {
                return;
            }

            // Example: a cast ending 1200 ms from now exceeds the 500 ms margin, so the end time
            // itself is passed as the second time argument. A cast ending 300 ms from now passes
            // the current time instead. In both cases the third argument is the end time plus 500
            // ms.
            if ((endTimeMs - nowTime).TotalMilliseconds > WarningAlertDelayTime)
            {
                _partyBattleScene.SetEnemyCastSkill(webSocketData.EndTimeMs, endTimeMs, endTimeMs.AddMilliseconds(WarningAlertDelayTime), skillData, webSocketData.TargetIds, webSocketData.CastTimeMs);
            }
            else
            {
                _partyBattleScene.SetEnemyCastSkill(webSocketData.EndTimeMs, nowTime, endTimeMs.AddMilliseconds(WarningAlertDelayTime), skillData, webSocketData.TargetIds, webSocketData.CastTimeMs);
            }
        }
        else
        {
            SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(webSocketData.SkillId, webSocketData.Level);
            if (skillData == null)
            {
                return;
            }

            // Player and party casts skip the ShowAlert check, but the same already-ended cutoff
            // applies.
            DateTime nowTime = DateTime.Now;
            DateTime endTimeMs = PersistentScene.Static.GetOffsetApplyedClientTime(webSocketData.EndTimeMs);
            if (endTimeMs < nowTime)
            {
                return;
            }

            // Receives the raw server end time, not the converted one, together with the casting
            // card's Number.
            _partyBattleScene.SetUserCastSkill(webSocketData.LoginId, webSocketData.EndTimeMs, skillData, webSocketData.Number, webSocketData.CastTimeMs);
            if (IsMyLoginId(webSocketData.LoginId))
            {
                // Own casts also start the global cooldown on every card.
                SetSkillGlobalCoolTime(webSocketData.GcTimeMs);
            }
        }
    }

    /// <summary>
    /// Cancels a cast in progress for the enemy, the own player or a party member. Unlike most log
    /// objects, this one gets no sequence.
    /// </summary>
    private void ProcessSkillCastingCancel(int seq, bool isPendingLog, WebSocketSkillCastingCancel webSocketData)
    {
        PartyBattleSkillCancel log = new PartyBattleSkillCancel()
        {
            Scene = _partyBattleScene,
            BattleLog = webSocketData,
        };
        if (IsMobLoginId(webSocketData.LoginId))
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.Enemy;
        }
        else if (IsMyLoginId(webSocketData.LoginId))
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.User;
        }
        else
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.Party;
        }
        log.Update();
    }

    /// <summary>
    /// Applies a skill use through a log object that also receives this manager and the pending
    /// flag. Own uses also start per-card and global cooldowns before Update runs.
    /// </summary>
    private void ProcessSkill(int seq, bool isPendingLog, WebSocketSkill webSocketData)
    {
        PartyBattleSkill log = new PartyBattleSkill()
        {
            Scene = _partyBattleScene,
            BattleLog = webSocketData,
            WebSocketManager = this,
            IsPendingLog = isPendingLog,
        };

        if (IsMobLoginId(webSocketData.LoginId))
        {
            // Records the enemy's latest skill sequence before Update. ProcessSkillTargetChange
            // compares later retargets against this value.
            _partyBattleScene.EnemySkillSeq = seq;
            log.TargetType = PartyBattleLogProcessor.SkillUserType.Enemy;
        }
        else if (IsMyLoginId(webSocketData.LoginId))
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.User;
            // Per-card cooldown first, then the global cooldown. Both return early when their end
            // time is 0 or negative.
            SetSkillCoolTime(webSocketData);
            SetSkillGlobalCoolTime(webSocketData.GcTimeMs);
        }
        else
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.Party;
        }
        log.Update();
    }

    /// <summary>
    /// Set skill cool time
    /// </summary>
    /// <param name="webSocketData">Web-socket data</param>
    private void SetSkillCoolTime(WebSocketSkill webSocketData)
    {
        // A non-positive end time means there is no cooldown to show.
        if (webSocketData.EndTimeMs <= 0)
        {
            return;
        }

        SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(webSocketData.SkillId, webSocketData.Level);
        if (skillData == null)
        {
            return;
        }

        // Stored on the user data under the casting card's Number, along with the skill data and
        // the server end time.
        PersistentScene.Static.BattleDataManager.UserData.AddSkillCoolTime(webSocketData.CardInfo.Number, skillData, webSocketData.EndTimeMs);

        // A positive CooltimeGroup shares the cooldown with every card whose skill is in the same
        // group; cards with no skill data are skipped. Group 0 or below affects only the card
        // whose Number matches the cast card. The true flag here is passed as false by the global
        // cooldown.
        if (skillData.CooltimeGroup > 0)
        {
            _partyBattleScene.ForEachCardTemplateComponent(delegate(BattleCardTemplateComponent component)
            {
                if (component.SkillData == null)
                {
                    return;
                }

                if (component.SkillData.CooltimeGroup == skillData.CooltimeGroup)
                {
                    component.SetCooltime(webSocketData.EndTimeMs, skillData.CooltimeMs, true);
                }
            });
        }
        else
        {
            _partyBattleScene.ForEachCardTemplateComponent(delegate(BattleCardTemplateComponent component)
            {
                if (component.CardData.Number == webSocketData.CardInfo.Number)
                {
                    component.SetCooltime(webSocketData.EndTimeMs, skillData.CooltimeMs, true);
                }
            });
        }
    }

    /// <summary>
    /// Set skill global cool time.
    /// </summary>
    /// <param name="globalCoolEndTimeMs">Global coll end time ms</param>
    private void SetSkillGlobalCoolTime(long globalCoolEndTimeMs)
    {
        // A non-positive end time leaves the global cooldown unchanged.
        if (globalCoolEndTimeMs <= 0)
        {
            return;
        }

        PersistentScene.Static.BattleDataManager.UserData.AddSkillGlobalCoolTime(globalCoolEndTimeMs);

        // Every card component gets the same end time with the common table's global cooldown
        // length as its duration.
        _partyBattleScene.ForEachCardTemplateComponent(delegate(BattleCardTemplateComponent component)
        {
            component.SetCooltime(globalCoolEndTimeMs, PersistentScene.Static.CommonDataManager.CommonTableData.Skill_GlobalCoolTimeMs, false);
        });
    }

    /// <summary>
    /// Passive triggers are split three ways: enemy passives do nothing, own passives are queued on
    /// the scene unless the log is pending, and party passives are converted into a WebSocketSkill
    /// and shown through ProcessSkill as a party skill use.
    /// </summary>
    private void ProcessPassiveSkill(int seq, bool isPendingLog, WebSocketPassiveSkill webSocketData)
    {
        if (IsMobLoginId(webSocketData.LoginId))
        {
            //몬스터 패시브가 생기면 
        }
        else if (IsMyLoginId(webSocketData.LoginId))
        {
            // A pending own passive is dropped, not queued.
            if (false == isPendingLog)
            {
                _partyBattleScene.EnqueueWebSocketPassiveSkill(webSocketData);
            }
        }
        else
        {
            WebSocketSkill log = new WebSocketSkill(webSocketData);
            ProcessSkill(seq, isPendingLog, log);
        }
    }

    /// <summary>
    /// Applies a skill hit. The target type is chosen in this order: enemy id, then the IsAll flag,
    /// then own id, then party member. An all-party hit is therefore PartyAll even when the target
    /// id is the own player.
    /// </summary>
    private void ProcessSkillHit(int seq, bool isPendingLog, WebSocketSkillHit webSocketData)
    {
        PartyBattleLogProcessor.SkillUserType targetType;
        // Stays 0 for every branch except a single party member, where GetPartyMemberData supplies
        // the slot.
        int slotIndex = 0;
        if (IsMobLoginId(webSocketData.TargetLoginId))
        {
            targetType = PartyBattleLogProcessor.SkillUserType.Enemy;
        }
        else if (webSocketData.IsAll)
        {
            targetType = PartyBattleLogProcessor.SkillUserType.PartyAll;
        }
        else if (IsMyLoginId(webSocketData.TargetLoginId))
        {
            targetType = PartyBattleLogProcessor.SkillUserType.User;
        }
        else
        {
            targetType = PartyBattleLogProcessor.SkillUserType.Party;
            PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.TargetLoginId, out slotIndex);
        }

        var skillLog = new PartyBattleSkillHit
            {
                Scene = _partyBattleScene,
                BattleLog = webSocketData,
                TargetType = targetType,
                SlotIndex = slotIndex,
                IsPendingLog = isPendingLog
            };

        skillLog.Update();
    }

    /// <summary>
    /// Non-durational skill damage, routed by the target's login id, not the caster's.
    /// </summary>
    private void ProcessSkillDamage(int seq, bool isPendingLog, WebSocketSkillDamage webSocketData)
    {
        PartyBattleSkillDamage log = new PartyBattleSkillDamage()
        {
            Scene = _partyBattleScene,
            BattleLog = webSocketData,
            LogSeq = seq,
        };

        if (IsMobLoginId(webSocketData.TargetLoginId))
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.Enemy;
        }
        else if (IsMyLoginId(webSocketData.TargetLoginId))
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.User;
        }
        else
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.Party;
        }
        log.Update();
    }

    /// <summary>
    /// Updates the buff icon on the target actor. A party id that GetPartyMemberData cannot resolve
    /// gives null, so the buff is ignored.
    /// </summary>
    private void ProcessBuff(int seq, bool isPendingLog, WebSocketBuff webSocketData)
    {
        BattleBaseActor target = null;
        if (IsMobLoginId(webSocketData.TargetLoginId))
        {
            target = PersistentScene.Static.BattleDataManager.EnemyData;
        }
        else if (IsMyLoginId(webSocketData.TargetLoginId))
        {
            target = PersistentScene.Static.BattleDataManager.UserData;
        }
        else
        {
            int slotIndex = 0;
            target = PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.TargetLoginId, out slotIndex);
        }

        if (target != null)
        {
            target.UpdateBuffIcon(webSocketData);
        }
    }

    /// <summary>
    /// Removes a buff by index from the target actor. In a world-boss battle, the removed buff data
    /// is also handed to the scene.
    /// </summary>
    private void ProcessBuffExpire(int seq, bool isPendingLog, WebSocketBuffExpire webSocketData)
    {
        // Cache WorldBoss battle check.
        bool isWorldBossBattle = PersistentScene.Static.BattleDataManager.BattleData.Type == BattleType.WorldBoss;

        BattleBaseActor target = null;
        if (IsMobLoginId(webSocketData.TargetLoginId))
        {
            target = PersistentScene.Static.BattleDataManager.EnemyData;
        }
        else if (IsMyLoginId(webSocketData.TargetLoginId))
        {
            target = PersistentScene.Static.BattleDataManager.UserData;
        }
        else
        {
            int slotIndex = 0;
            target = PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.TargetLoginId, out slotIndex);
        }

        if (target != null)
        {
            UserBuffData buffData = target.RemoveBuff(webSocketData.BuffIndex);

            // Invoke WorldBoss buff expire.
            if (isWorldBossBattle)
            {
                this._partyBattleScene.ProcessWorldBossBuffExpire(buffData);
            }
        }
    }

    /// <summary>
    /// Durational skill effect, built and routed like ProcessSkillDamage but with a different
    /// processor class.
    /// </summary>
    private void ProcessDurationalSkillEffect(int seq, bool isPendingLog, WebSocketSkillDamage webSocketData)
    {
        PartyBattleDurationalSkillEffect log = new PartyBattleDurationalSkillEffect()
        {
            Scene = _partyBattleScene,
            BattleLog = webSocketData,
            LogSeq = seq,
        };

        if (IsMobLoginId(webSocketData.TargetLoginId))
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.Enemy;
        }
        else if (IsMyLoginId(webSocketData.TargetLoginId))
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.User;
        }
        else
        {
            log.TargetType = PartyBattleLogProcessor.SkillUserType.Party;
        }
        log.Update();
    }

    /// <summary>
    /// Ends a solo battle and applies its rewards. The steps run in this order: scene requests are
    /// switched off, auto mode is cancelled on a loss, the map data is stored, the end log is built
    /// from the pre-reward state, and only then are rewards written before Update shows the result.
    /// </summary>
    private void ProcessBattleEndSolo(int seq, bool isPendingLog, WebSocketBattleEndSolo webSocketData)
    {
        _partyBattleScene.SetRequestProcessValid(false);

        bool isWin = webSocketData.Type == BattleResultType.Win;
        // Only a loss with auto processing enabled cancels auto; a win leaves it running.
        if (false == isWin && PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled())
        {
            _partyBattleScene.OnClickAutoCancel();
        }

        //결과를 받으면 AdventureContext에 설정한다.
        AdventureContext adventureContext = PersistentScene.Static.AdventureContext;
        adventureContext.UserAreaMapData = webSocketData.UserAreaMapData;
        // The map data is stored even when null, but the active trigger event list is replaced
        // only when map data is present; otherwise the old triggers stay.
        if (adventureContext.UserAreaMapData != null)
        {
            adventureContext.ActiveTriggerEventList.Clear();
            adventureContext.ActiveTriggerEventList.AddRange(adventureContext.UserAreaMapData.ActiveTriggerEvents);
        }

        // PrevExp and PrevCardInfoList are read here, before ProcessReward overwrites the account
        // Exp and the cards' Exp and Level. Moving ProcessReward above this would make the
        // before-and-after values equal.
        PartyBattleEnd log = new PartyBattleEnd()
        {
            Scene = _partyBattleScene,
            Type = webSocketData.Type,
            PrevExp = (int)PersistentScene.Static.AccountInfo.Exp,
            PrevCardInfoList = BuildExpPrevCardInfoList(webSocketData.BattleReward),
            BattleReward = webSocketData.BattleReward,
        };

        // 보상 처리
        ProcessReward(webSocketData.BattleReward);

        log.Update();
    }

    /// <summary>
    /// Same order as the solo end, without the auto cancel or map update, and also passes
    /// TriggerExist to the end log.
    /// </summary>
    private void ProcessBattleEndSummon(int seq, bool isPendingLog, WebSocketBattleEndSummon webSocketData)
    {
        _partyBattleScene.SetRequestProcessValid(false);

        PartyBattleEnd log = new PartyBattleEnd()
        {
            Scene = _partyBattleScene,
            Type = webSocketData.Type,
            PrevExp = (int)PersistentScene.Static.AccountInfo.Exp,
            PrevCardInfoList = BuildExpPrevCardInfoList(webSocketData.BattleReward),
            BattleReward = webSocketData.BattleReward,
            TriggerExist = webSocketData.TriggerExist,
        };

        // 보상 처리
        ProcessReward(webSocketData.BattleReward);

        log.Update();
    }

    /// <summary>
    /// Same order as the summon end; the end log also carries NextBattleHost.
    /// </summary>
    private void ProcessBattleEndElite(int seq, bool isPendingLog, WebSocketBattleEndElite webSocketData)
    {
        _partyBattleScene.SetRequestProcessValid(false);

        PartyBattleEnd log = new PartyBattleEnd()
        {
            Scene = _partyBattleScene,
            Type = webSocketData.Type,
            PrevExp = (int)PersistentScene.Static.AccountInfo.Exp,
            PrevCardInfoList = BuildExpPrevCardInfoList(webSocketData.BattleReward),
            BattleReward = webSocketData.BattleReward,
            NextBattleHost = webSocketData.NextBattleHost,
        };

        // 보상 처리
        ProcessReward(webSocketData.BattleReward);

        log.Update();
    }

    /// <summary>
    /// Same order as the other end handlers. The end log also carries contribution points gained
    /// and total, the buff item numbers and rank data, plus TriggerExist.
    /// </summary>
    private void ProcessBattleEndWorldBoss(int seq, bool isPendingLog, WebSocketBattleEndWorldBoss webSocketData)
    {
        _partyBattleScene.SetRequestProcessValid(false);

        PartyBattleEnd log = new PartyBattleEnd()
        {
            Scene = _partyBattleScene,
            Type = webSocketData.Type,

            PrevExp = (int)PersistentScene.Static.AccountInfo.Exp,
            PrevCardInfoList = BuildExpPrevCardInfoList(webSocketData.BattleReward),
            BattleReward = webSocketData.BattleReward,

            GainContPoint = webSocketData.GainContPoint,
            ResultContPoint = webSocketData.ResultContPoint,
            BuffItemNumbers = webSocketData.BuffNumber,
            RankData = webSocketData.RankData,

            TriggerExist = webSocketData.TriggerExist,
        };

        // 보상 처리
        ProcessReward(webSocketData.BattleReward);

        log.Update();
    }

    /// <summary>
    /// Same order as the solo end, including the auto cancel on a loss, but without a map update.
    /// The level reward is written to the endless area context after ProcessReward and before
    /// Update.
    /// </summary>
    private void ProcessBattleEndEndlessArea(int seq, bool isPendingLog, WebSocketBattleEndEndlessArea webSocketData)
    {
        _partyBattleScene.SetRequestProcessValid(false);

        //이기면 바로 패킷이 끊어진다.
        bool isWin = webSocketData.Type == BattleResultType.Win;
        if (false == isWin && PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled())
        {
            _partyBattleScene.OnClickAutoCancel();
        }

        PartyBattleEnd log = new PartyBattleEnd()
        {
            Scene = _partyBattleScene,
            Type = webSocketData.Type,
            PrevExp = (int)PersistentScene.Static.AccountInfo.Exp,
            PrevCardInfoList = BuildExpPrevCardInfoList(webSocketData.BattleReward),
            BattleReward = webSocketData.BattleReward,
        };

        //// 보상 처리
        ProcessReward(webSocketData.BattleReward);

        // EndlessArea은 LevelReward 데이터가 있으면 Reward 정보 넣음.
        PersistentScene.Static.EndlessAreaContext.LevelReward = webSocketData.LevelReward;

        log.Update();
    }

    /// <summary>
    /// Forwards each challenge rule to the scene, then marks the stored challenge mission as
    /// completed only on a win whose MissionIndex matches the stored mission's Index. Nothing here
    /// sets it back to false. Rewards follow the same snapshot-then-apply order as the other end
    /// handlers.
    /// </summary>
    private void ProcessBattleEndChallenge(int seq, bool isPendingLog, WebSocketBattleEndChallenge webSocketData)
    {
        _partyBattleScene.SetRequestProcessValid(false);

        foreach (var ruleData in webSocketData.Data)
        {
            _partyBattleScene.OnUpdateChallengeRule(ruleData);
        }

        if (webSocketData.Type == BattleResultType.Win && PersistentScene.Static.BattleDataManager.ChallengeMissionRefineData != null && PersistentScene.Static.BattleDataManager.ChallengeMissionRefineData.Index == webSocketData.MissionIndex)
        {
            PersistentScene.Static.BattleDataManager.ChallengeMissionCompleted = true;
        }

        PartyBattleEnd log = new PartyBattleEnd()
        {
            Scene = _partyBattleScene,
            Type = webSocketData.Type,
            PrevExp = (int)PersistentScene.Static.AccountInfo.Exp,
            PrevCardInfoList = BuildExpPrevCardInfoList(webSocketData.BattleReward),
            BattleReward = webSocketData.BattleReward,
        };

        //// 보상 처리
        ProcessReward(webSocketData.BattleReward);

        log.Update();
    }

    /// <summary>
    /// Snapshots the local cards that appear in the reward's deck list, before rewards change them.
    /// Each deck entry with card info is matched to the local card by SlotIndex, and that card's
    /// GetClone result is paired with the entry's BonusGainExp. Entries with no card info or no
    /// local card are skipped. A null reward or deck list gives an empty list, never null.
    /// </summary>
    private static List<ExpRewardUserCardInfo> BuildExpPrevCardInfoList(BattleReward battleReward)
    {
        if (battleReward != null && battleReward.DeckCardInfos != null)
        {
            List<ExpRewardUserCardInfo> prevList = new List<ExpRewardUserCardInfo>();
            foreach (ExpRewardUserCardInfo deckInfo in battleReward.DeckCardInfos)
            {
                if (deckInfo.CardInfo != null)
                {
                    UserCardInfo sourceInfo = PersistentScene.Static.UserCardInfoList.GetInfo(deckInfo.CardInfo.SlotIndex);
                    if (sourceInfo != null)
                    {
                        ExpRewardUserCardInfo info = new ExpRewardUserCardInfo();
                        info.CardInfo = sourceInfo.GetClone();
                        info.BonusGainExp = deckInfo.BonusGainExp;
                        prevList.Add(info);
                    }
                }
            }
            return prevList;
        }
        return new List<ExpRewardUserCardInfo>();
    }

    /// <summary>
    /// Writes a battle reward into account state. A null reward changes nothing. Stats are set to
    /// the values in the reward rather than increased by them.
    /// </summary>
    private static void ProcessReward(BattleReward battleReward)
    {
        if (battleReward == null)
        {
            return;
        }

        // Mvp 유저 정보 저장.
        PersistentScene.Static.BattleDataManager.RewardMvp = battleReward.Mvp;

        // 시간기반 스탯은 보상옵션으로 온 시간기준으로 설정
        if (battleReward.Sp != null)
        {
            // Sp is applied only when present and goes through SetTimeStat, which takes the
            // time-based value from the reward.
            PersistentScene.Static.SetTimeStat(StatType.CurrentSp, battleReward.Sp);
        }
        PersistentScene.Static.SetStat(StatType.Exp, battleReward.Exp);
        PersistentScene.Static.SetStat(StatType.Money, battleReward.Money);
        PersistentScene.Static.SetStat(StatType.EventPoint, battleReward.EventPoint);
        PersistentScene.Static.SetStat(StatType.Fp, battleReward.Fp);
        PersistentScene.Static.SetStat(StatType.ElitePoint, battleReward.ElitePoint);
        PersistentScene.Static.SetStat(StatType.EmblemIndex, battleReward.EmblemIndex);

        // 보상 카드는 배틀 후 이동할 수 있으므로, 쌓아둔다.
        if (battleReward.RewardCardInfos != null)
        {
            foreach (UserCardInfo cardInfo in battleReward.RewardCardInfos)
            {
                // Every reward card is added to the local card list, and then the CardCount stat
                // is set with 0 once, after the loop, and only when RewardCardInfos exists.
                PersistentScene.Static.UserCardInfoList.AddInfo(cardInfo);
            }
            PersistentScene.Static.SetStat(StatType.CardCount, 0);
        }

        if (battleReward.DeckCardInfos != null)
        {
            // 요청시에는 배틀에 출전하지 않은 카드는 갱신하지 않는다.
            // 팟배틀에서는 배틀에 출전하지 않은 카드가 갱신되어야 한다... 이런 괴리감...
            // 방장의 경우만 갱신되어 응답이 처리되는 모양
            // (레벨업같은 정도는 배틀에 참여하지 않았어도 되긴 할텐데 상관 없지 않을까.)
            foreach (ExpRewardUserCardInfo info in battleReward.DeckCardInfos)
            {
                if (info.CardInfo != null)
                {
                    // Only Exp and Level are copied onto local cards found by SlotIndex; deck
                    // entries with no matching local card are ignored.
                    UserCardInfo cardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(info.CardInfo.SlotIndex);
                    if (cardInfo != null)
                    {
                        cardInfo.Exp = info.CardInfo.Exp;
                        cardInfo.Level = info.CardInfo.Level;
                    }
                }
            }
        }

        if (battleReward.RewardItemDatas != null)
        {
            foreach (RewardItemData itemData in battleReward.RewardItemDatas)
            {
                // Each reward item is passed to the item list's AddInfo.
                PersistentScene.Static.UserItemInfoList.AddInfo(itemData);
            }
        }
    }

    /// <summary>
    /// Adds or refreshes a party member in a normal party battle. The member's UI slot is filled
    /// and greeted, and the host may see an FP gain. A PartyMemberChange log and a revive state
    /// refresh follow.
    /// </summary>
    private void ProcessPartyMemberChange(int seq, bool isPendingLog, WebSocketPartyMemberChange webSocketData)
    {
        //새로 들어온 유저가 이미 있는 경우 갱신
        int slotIndex = 0;
        // GetPartyMemberData reports the member's slot, or another slot when the id is unknown.
        // The handler stops only when the id is unknown and that slot is 4 or more.
        if (PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.TargetLoginId, out slotIndex) == null && slotIndex >= 4)
        {
            return;
        }

        BattleBaseActor memberData = PersistentScene.Static.BattleDataManager.UpdatePartyMemberData(slotIndex, webSocketData.UserData);
        if (memberData == null)
        {
            return;
        }

        // Party UI components are indexed from 0 while party slots start at 1, so slot 1 uses
        // element 0.
        BattlePlayerUiComponent uiComponent = _partyBattleScene.PartyObjects.BattleUiComponentParty[slotIndex - 1];
        UIHelper.EnableGameObject(uiComponent.gameObject, true);
        uiComponent.Initialize(memberData, BattleUserType.User);
        uiComponent.ShowGreetMessage(webSocketData.GreetMessage);

        // Host (only host can receive FP).
        bool amHost = PersistentScene.Static.BattleDataManager.BattleData.OwnerLoginId == PersistentScene.Static.AccountInfo.LoginId;
        if (amHost && webSocketData.NewOwnerFp >= 0)
        {
            // Example: the host holds 100 FP and NewOwnerFp is 130, so the stat becomes 130 and a
            // +30 message appears. A negative NewOwnerFp or an amount that does not rise leaves FP
            // as it is.
            int increaseAmount = webSocketData.NewOwnerFp - PersistentScene.Static.AccountInfo.Fp;
            if (increaseAmount > 0)
            {
                PersistentScene.Static.SetStat(StatType.Fp, webSocketData.NewOwnerFp);
                uiComponent.ShowFpMessage(increaseAmount);
            }
        }

        //신규로 만들어진 경우, 절대 못 받을 일...
        PartyMemberChange log = new PartyMemberChange()
        {
            Scene = _partyBattleScene,
            ChangedSlotIndex = slotIndex,
        };
        log.Update();

        _partyBattleScene.RefreshReviveState();
    }

    /// <summary>
    /// Synchronizes stats for the enemy, the own player or a party member and refreshes that HP
    /// bar. For players it also copies Atk and MaxHp into the stored deck totals and notifies the
    /// elite start popup.
    /// </summary>
    private void ProcessStatChange(int seq, bool isPendingLog, WebSocketStatChange webSocketData)
    {
        if (IsMobLoginId(webSocketData.TargetLoginId))
        {
            PersistentScene.Static.BattleDataManager.EnemyData.SynchonizeStat(webSocketData);
            _partyBattleScene.EnemyObjects.BattleUiComponentEnemy.SetHp(webSocketData.Hp, webSocketData.ShieldHp, webSocketData.MaxHp);
        }
        else if (IsMyLoginId(webSocketData.TargetLoginId))
        {
            PersistentScene.Static.BattleDataManager.UserData.SynchonizeStat(webSocketData);
            _partyBattleScene.PlayerObjects.BattleUiComponentPlayer.SetHp(webSocketData.Hp, webSocketData.ShieldHp, webSocketData.MaxHp);

            WebSocketEliteDeckChange deckInfo;
            if (PersistentScene.Static.BattleDataManager.PartyDeckInfo.TryGetValue(webSocketData.TargetLoginId, out deckInfo))
            {
                deckInfo.TotalAtk = webSocketData.Atk;
                deckInfo.TotalHp = webSocketData.MaxHp;
            }

            _partyBattleScene.EliteStartObjects.BattlePopupComponent.OnStatChanged(webSocketData.TargetLoginId, webSocketData);
        }
        else
        {
            int slotIndex = 0;
            BattleBaseActor memberData = PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.TargetLoginId, out slotIndex);
            if (memberData != null)
            {
                memberData.SynchonizeStat(webSocketData);

                BattlePlayerUiComponent uiComponent = _partyBattleScene.GetPlayerUiComponent(slotIndex);
                if (uiComponent != null)
                {
                    uiComponent.SetHp(webSocketData.Hp, webSocketData.ShieldHp, webSocketData.MaxHp);
                }
            }

            // The party branch updates stored deck totals and the popup even when no member data
            // was found for the id.
            WebSocketEliteDeckChange deckInfo;
            if (PersistentScene.Static.BattleDataManager.PartyDeckInfo.TryGetValue(webSocketData.TargetLoginId, out deckInfo))
            {
                deckInfo.TotalAtk = webSocketData.Atk;
                deckInfo.TotalHp = webSocketData.MaxHp;
            }

            _partyBattleScene.EliteStartObjects.BattlePopupComponent.OnStatChanged(webSocketData.TargetLoginId, webSocketData);
        }
    }

    /// <summary>
    /// Like ProcessStatChange, but routed by LoginId and drawn with TargetHp. It does not touch
    /// deck totals or the elite popup.
    /// </summary>
    private void ProcessMaxHpChange(int seq, bool isPendingLog, WebSocketMaxHpChange webSocketData)
    {
        if (IsMobLoginId(webSocketData.LoginId))
        {
            PersistentScene.Static.BattleDataManager.EnemyData.SynchonizeStat(webSocketData);
            _partyBattleScene.EnemyObjects.BattleUiComponentEnemy.SetHp(webSocketData.TargetHp, webSocketData.ShieldHp, webSocketData.MaxHp);
        }
        else if (IsMyLoginId(webSocketData.LoginId))
        {
            PersistentScene.Static.BattleDataManager.UserData.SynchonizeStat(webSocketData);
            _partyBattleScene.PlayerObjects.BattleUiComponentPlayer.SetHp(webSocketData.TargetHp, webSocketData.ShieldHp, webSocketData.MaxHp);
        }
        else
        {
            int slotIndex = 0;
            BattleBaseActor memberData = PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.LoginId, out slotIndex);
            if (memberData != null)
            {
                memberData.SynchonizeStat(webSocketData);

                BattlePlayerUiComponent uiComponent = _partyBattleScene.GetPlayerUiComponent(slotIndex);
                if (uiComponent != null)
                {
                    uiComponent.SetHp(webSocketData.TargetHp, webSocketData.ShieldHp, webSocketData.MaxHp);
                }
            }
        }
    }

    /// <summary>
    /// Shows a speech line for the enemy, the own player or a party member; for players the speech
    /// type is passed too. Party speech is shown only when the id resolves to a slot.
    /// </summary>
    private void ProcessSpeak(int seq, bool isPendingLog, WebSocketSpeak webSocketData)
    {
        if (IsMobLoginId(webSocketData.TargetLoginId))
        {
            _partyBattleScene.AddBattleEnemySpeak(webSocketData.SpeakId);
        }
        else if (IsMyLoginId(webSocketData.TargetLoginId))
        {
            _partyBattleScene.AddBattleUserSpeak(webSocketData.Type, webSocketData.SpeakId);
        }
        else
        {
            int slotIndex = 0;
            if (PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.TargetLoginId, out slotIndex) != null)
            {
                _partyBattleScene.AddBattlePartySpeak(webSocketData.Type, webSocketData.SpeakId, slotIndex);
            }
        }
    }

    /// <summary>
    /// Chat messages from the enemy id are ignored; any other sender is shown with a flag marking
    /// whether it is the own player.
    /// </summary>
    private void ProcessReceiveMessage(int seq, bool isPendingLog, WebSocketReceiveMessage webSocketData)
    {
        if (IsMobLoginId(webSocketData.LoginId))
        {
            //몹이 보낸경우에는 처리하지 않는다.
        }
        else
        {
            bool isMyLog = IsMyLoginId(webSocketData.LoginId);
            _partyBattleScene.AddMessage(webSocketData.NickName, webSocketData.Message, isMyLog);
        }
    }

    /// <summary>
    /// Only the enemy portrait can change image here, using the payload's Number and Evolve values;
    /// player ids are ignored.
    /// </summary>
    private void ProcessChangeImage(int seq, bool isPendingLog, WebSocketChangeImage webSocketData)
    {
        if (IsMobLoginId(webSocketData.LoginId))
        {
            _partyBattleScene.EnemyObjects.BattleUiComponentEnemy.ChangeImageAsMob(webSocketData.Number, webSocketData.Evolve);
        }
    }

    /// <summary>
    /// Refreshes the host's open-battle cost UI. Both the enabled and disabled cost labels get the
    /// new BP cost and the announce label is shown. Its text changes only for a full party or a
    /// positive discount, and each change records UnityEngine.Time.time on the scene's
    /// ReadyObjects.
    /// </summary>
    private void SummonChangeOpenCostUiOnlyHost(WebSocketChangeOpenCost webSocketData)
    {
        UIHelper.SetUiLabelText(_partyBattleScene.ReadyObjects.ChangeOpenBattleBPCostValue, webSocketData.CostBp);
        UIHelper.SetUiLabelText(_partyBattleScene.ReadyObjects.ChangeOpenBattleBPCostValueDisable, webSocketData.CostBp);

        UIHelper.EnableGameObject(_partyBattleScene.ReadyObjects.AnnounceJoinFriendLabel, true);
        string message;

        // 꽉찬 파티면 죄다 못 바꾸는 이유
        if (webSocketData.FullParty == true)
        {
            message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_OPEN_JOIN_ALL_FRIEND);
            UIHelper.SetUiLabelText(_partyBattleScene.ReadyObjects.AnnounceJoinFriendLabel, message);
            _partyBattleScene.ReadyObjects.AnnounceJoinFriendLabelTime = UnityEngine.Time.time;
        }
        else
        {
            // A discount of 0 or less leaves the announce text as it was.
            if (0 < webSocketData.ThisTimeDiscountValue)
            {
                message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_OPEN_DISCOUNT_CHANGE_OPEN_BATTLE_BP_COST,
                    "value", webSocketData.ThisTimeDiscountValue.ToString());
                UIHelper.SetUiLabelText(_partyBattleScene.ReadyObjects.AnnounceJoinFriendLabel, message);
                _partyBattleScene.ReadyObjects.AnnounceJoinFriendLabelTime = UnityEngine.Time.time;
            }

            // Refresh CostText if playing popup.
            if (_partyBattleScene.IsChangeOpenStatePopupOpened())
            {
                string askMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_ASK_OPEN_CHANGE,
                    "value", webSocketData.CostBp);
                UIHelper.SetUiLabelText(_partyBattleScene.ReadyObjects.ChangeOpenBattlePopupContainer.AskLabel, askMessage);
                UIHelper.EnableGameObject(_partyBattleScene.ReadyObjects.ChangeOpenBattlePopupContainer.AskLabel, true);
            }
        }
    }

    /// <summary>
    /// The cost is stored for everyone, but the UI refresh runs only while the open state is
    /// OpenWait and the packet's LoginId is the own player.
    /// </summary>
    private void ProcessSummonChangeOpenCost(int seq, bool isPendingLog, WebSocketChangeOpenCost webSocketData)
    {
        PersistentScene.Static.BattleDataManager.ChangeOpenBattleBpCost = webSocketData.CostBp;

        // Only host
        if (PersistentScene.Static.BattleDataManager.OpenState == OpenState.OpenWait
            && IsMyLoginId(webSocketData.LoginId))
        {
            SummonChangeOpenCostUiOnlyHost(webSocketData);
        }
    }

    /// <summary>
    /// Forwards the new opened flag to the scene.
    /// </summary>
    private void ProcessSummonChangeOpenState(int seq, bool isPendingLog, WebSocketChangeOpenState webSocketData)
    {
        _partyBattleScene.ChangeOpenState(webSocketData.Opened);
    }

    /// <summary>
    /// Enemy deaths need nothing here. A player death refreshes revive state, and the own player's
    /// death also clears skill cooldowns and disables every card.
    /// </summary>
    private void ProcessDie(int seq, bool isPendingLog, WebSocketKill webSocketData)
    {
        if (IsMobLoginId(webSocketData.TargetLoginId))
        {
        }
        else
        {
            if (IsMyLoginId(webSocketData.TargetLoginId))
            {
                _partyBattleScene.UnsetSkillCoolTime();
                _partyBattleScene.EnableAllCard(false);
            }

            _partyBattleScene.RefreshReviveState();
        }
    }

    /// <summary>
    /// Revives the own player or a party member: an effect is played unless the log is pending, HP
    /// and shield are set with the sequence passed along, and the own player's cards are
    /// re-enabled. The revive price and remaining count update only when Cost is 0 or more. The
    /// revive state refresh runs even if a party id was not found.
    /// </summary>
    private void ProcessRevive(int seq, bool isPendingLog, WebSocketRevive webSocketData)
    {
        if (IsMobLoginId(webSocketData.TargetLoginId))
        {
            //몬스터가 부활하는 것은 없다.
        }
        else
        {
            if (IsMyLoginId(webSocketData.TargetLoginId))
            {
                if (isPendingLog == false)
                {
                    _partyBattleScene.ShowSkillEffectToUser((int)AbillityTargetType.Self, (int)SkillTargetArea.Single);
                }
                _partyBattleScene.UpdateUserHp(webSocketData.Hp, webSocketData.ShieldHp, seq);
                _partyBattleScene.EnableAllCard(true);
            }
            else
            {
                int slotIndex;
                if (PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.TargetLoginId, out slotIndex) != null)
                {
                    if (isPendingLog == false)
                    {
                        _partyBattleScene.ShowSkillEffectToParty(slotIndex, (int)AbillityTargetType.Self, (int)SkillTargetArea.Single);
                    }
                    _partyBattleScene.UpdatePartyHp(slotIndex, webSocketData.Hp, webSocketData.ShieldHp, seq);
                }
            }

            if (webSocketData.Cost >= 0)
            {
                PersistentScene.Static.BattleDataManager.ReviveCost = webSocketData.Cost;
                PersistentScene.Static.BattleDataManager.ReviveLeftCount = webSocketData.LeftCount;
            }

            _partyBattleScene.RefreshReviveState();
        }
    }

    /// <summary>
    /// Marks the battle as started. The limit time is replaced only by a positive value, so 0 or
    /// less keeps the existing limit.
    /// </summary>
    private void ProcessReadyEnd(int seq, bool isPendingLog, WebSocketLoadingComplete webSocketData)
    {
        PersistentScene.Static.BattleDataManager.Started = true;

        if (webSocketData.LimitTimeMs > 0)
        {
            PersistentScene.Static.BattleDataManager.BattleData.LimitTimeMs = webSocketData.LimitTimeMs;
        }
    }

    /// <summary>
    /// Adds or refreshes a member in the elite lobby. The member data is updated, the own deck is
    /// rebuilt when needed, the UI slot is initialized, and a new arrival gets a greeting and a
    /// PartyMemberChange log. The away mark is cleared and the deck info is stored under LoginId
    /// for the start popup.
    /// </summary>
    private void ProcessEliteMemberChange(int seq, bool isPendingLog, WebSocketEliteMemberChange webSocketData)
    {
        //새로 들어온 유저가 이미 있는 경우 갱신
        int slotIndex = 0;
        // Same slot rule as ProcessPartyMemberChange, but with the extra true argument to
        // GetPartyMemberData.
        if (PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.TargetLoginId, out slotIndex, true) == null && slotIndex >= 4)
        {
            return;
        }

        BattleBaseActor memberData = PersistentScene.Static.BattleDataManager.UpdatePartyMemberData(slotIndex, webSocketData.UserData);
        if (memberData == null)
        {
            return;
        }

        //내껄 바꾼 경우 카드를 바꾼다.
        if (IsMyLoginId(webSocketData.LoginId))
        {
            PersistentScene.Static.BattleDataManager.ActiveCardList.Clear();
            PersistentScene.Static.BattleDataManager.ActiveCardList.AddRange(webSocketData.DeckInfo.Active);
            PersistentScene.Static.BattleDataManager.PassiveCardList.Clear();
            PersistentScene.Static.BattleDataManager.PassiveCardList.AddRange(webSocketData.DeckInfo.Passive);
            _partyBattleScene.StartCoroutine(_partyBattleScene.BuildActiveCardGrid());
        }

        BattlePlayerUiComponent uiComponent = null;
        // The UI choice uses TargetLoginId against AccountInfo.LoginId: the own player panel,
        // otherwise the party panel at slotIndex minus 1. It is used only when the slot is above
        // 0.
        if (webSocketData.TargetLoginId == PersistentScene.Static.AccountInfo.LoginId)
        {
            uiComponent = _partyBattleScene.PlayerObjects.BattleUiComponentPlayer;
        }
        else if (slotIndex > 0)
        {
            uiComponent = _partyBattleScene.PartyObjects.BattleUiComponentParty[slotIndex - 1];
            UIHelper.EnableGameObject(uiComponent.gameObject, true);
        }

        if (uiComponent != null)
        {
            uiComponent.Initialize(memberData, BattleUserType.User);
        }

        // A refresh packet re-initializes the panel but skips the greeting and the member-change
        // log.
        if (webSocketData.Refresh == false)
        {
            if (uiComponent != null)
            {
                uiComponent.ShowGreetMessage(webSocketData.GreetMessage);
            }

            //신규로 만들어진 경우, 절대 못 받을 일...
            PartyMemberChange log = new PartyMemberChange()
            {
                Scene = _partyBattleScene,
                ChangedSlotIndex = slotIndex,
            };
            log.Update();
        }

        PersistentScene.Static.BattleDataManager.ManageEliteUserAway(webSocketData.TargetLoginId, false);
        _partyBattleScene.HidePlayerStateMark(slotIndex, BattleUserState.Away);

        // Indexer assignment, so a repeated LoginId replaces its earlier deck entry.
        PersistentScene.Static.BattleDataManager.PartyDeckInfo[webSocketData.LoginId] = webSocketData.DeckInfo;
        _partyBattleScene.EliteStartObjects.BattlePopupComponent.OnUserChanged(webSocketData.LoginId, webSocketData.DeckInfo);
    }

    /// <summary>
    /// Enters the elite summon ready state with its deadline. When the request comes from another
    /// known player, that player's marks switch from Away to Summon and the own player is asked to
    /// agree or cancel. The popup's callbacks send the matching request through the scene.
    /// </summary>
    private void ProcessEliteSummonRequest(int seq, bool isPendingLog, WebSocketEliteSummonRequest webSocketData)
    {
        //소환 요청 할 때
        PersistentScene.Static.BattleDataManager.OpenTimeMs = webSocketData.EndTimeMs;
        PersistentScene.Static.BattleDataManager.OpenState = OpenState.EliteReady;
        _partyBattleScene.UpdateForceOpenState();

        BattleBaseActor target = null;
        int slotIndex = 0;
        string targetName = string.Empty;
        bool needConfirm = false;
        if (IsMobLoginId(webSocketData.LoginId))
        {
            //몬스터 정보 저장
        }
        else
        {
            target = PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.LoginId, out slotIndex);
            if (target != null)
            {
                PersistentScene.Static.BattleDataManager.ManageEliteUserAway(webSocketData.TargetLoginId, false);
                _partyBattleScene.HidePlayerStateMark(slotIndex, BattleUserState.Away);
                _partyBattleScene.ShowPlayerStateMark(slotIndex, BattleUserState.Summon);

                targetName = target.NickName;
                // The requester never gets the confirm popup; an enemy id or an unknown player
                // also leaves needConfirm false.
                needConfirm = IsMyLoginId(webSocketData.LoginId) == false;
            }
        }

        if (needConfirm == true)
        {
            const ClientTextKey.MessageKey MESSAGE = ClientTextKey.MessageKey.BATTLE_ELITE_SUMMON_AGREE_CONFIRM;
            string eliteSummonAgreeMessage = UtilityLocalize.GetClientTextMessage(MESSAGE, "name", targetName);

            PersistentScene.Static.ShowConfirmPopup(eliteSummonAgreeMessage, delegate
            {
                _partyBattleScene.RequestAgreeSummon();
            }, delegate
            {
                _partyBattleScene.RequestCancelSummon();
            });
        }
    }

    /// <summary>
    /// Starts the elite battle. Popups and lobby UI are hidden, the battle data and revive settings
    /// are replaced, and owner marks move to the starting player. The starter's payment is applied
    /// and every queued sequenced processor is replaced with one EliteBattleStart timed to the new
    /// open time.
    /// </summary>
    private void ProcessEliteBattleStart(int seq, bool isPendingLog, WebSocketEliteBattleStart webSocketData)
    {
        //엘리트 배틀이 시작함
        PersistentScene.Static.HideGeneralPopup();
        PersistentScene.Static.BattleDataManager.OpenTimeMs = webSocketData.EndTimeMs;
        PersistentScene.Static.BattleDataManager.OpenState = OpenState.EliteStart;
        _partyBattleScene.UpdateForceOpenState();

        UIHelper.EnableGameObject(_partyBattleScene.EliteStartObjects.DeckChangeButton, false);
        UIHelper.EnableGameObject(_partyBattleScene.EliteStartObjects.SummonInfoPanel, false);
        UIHelper.EnableGameObject(_partyBattleScene.BaseStatTemplateComponent.gameObject, false);
        PersistentScene.Static.HideShopPopup();

        // Refresh to new battle data.
        PersistentScene.Static.BattleDataManager.BattleData = webSocketData.BattleData;
        PersistentScene.Static.BattleDataManager.ReviveCost = webSocketData.ReviveCost;
        PersistentScene.Static.BattleDataManager.ReviveLeftCount = webSocketData.ReviveLeftCount;

        _partyBattleScene.PlayerObjects.BattleUiComponentPlayer.RefreshOwnerMark(webSocketData.LoginId);
        foreach (BattlePlayerUiComponent uiComponent in _partyBattleScene.PartyObjects.BattleUiComponentParty)
        {
            uiComponent.RefreshOwnerMark(webSocketData.LoginId);
        }

        //배틀 시작을 위해서 소지금을 차감한다.
        // 차감 처리하는 사람은 요청한 유저
        if (IsMyLoginId(webSocketData.LoginId))
        {
            if (webSocketData.UseTicket)
            {
                // Refresh Item stat.
                PersistentScene.Static.UserItemInfoList.AddInfo(webSocketData.UserItemData);
            }
            else
            {
                PersistentScene.Static.SetStat(StatType.ElitePoint, webSocketData.ElitePoint);
            }
        }

        // 엘리트 배틀이 시작되도 opentime은 그대로 남아있으니 강제 지정시간이랑 이상하다고 신고되는거임
        // 로딩 완료 후에 엘리트 배틀 시작 연출이 불가능한 코드임에도 불구하고
        // 이곳에서 소환 사자가 내려가는 연출 시간이 지나치게 길다는 이유로 극단적인 연출 방식의 변경이 이루어짐
        // 그럼에도 코드가 변경되지 않은 상태

        System.DateTime eliteStartTime = PersistentScene.Static.GetOffsetApplyedClientTime(PersistentScene.Static.BattleDataManager.OpenTimeMs);
        EliteBattleStart log = new EliteBattleStart()
        {
            Scene = _partyBattleScene,
            OpenTime = eliteStartTime,
        };

        // Clearing first makes the start sequence the only queued processor.
        _partyBattleScene.ClearSequencedProcessor();
        _partyBattleScene.AddSequencedProcessor(log);
    }

    /// <summary>
    /// A known player agreeing to the summon loses the Away mark and gets the Ready mark; enemy ids
    /// and unknown players change nothing.
    /// </summary>
    private void ProcessEliteSummonAgree(int seq, bool isPendingLog, WebSocketEliteSummonAgree webSocketData)
    {
        int slotIndex = 0;
        if (IsMobLoginId(webSocketData.LoginId))
        {
            //몬스터 정보 저장
        }
        else if (PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.LoginId, out slotIndex) != null)
        {
            PersistentScene.Static.BattleDataManager.ManageEliteUserAway(webSocketData.LoginId, false);
            _partyBattleScene.HidePlayerStateMark(slotIndex, BattleUserState.Away);
            _partyBattleScene.ShowPlayerStateMark(slotIndex, BattleUserState.Ready);
        }
    }

    /// <summary>
    /// Cancels the elite summon. The confirm popup is hidden, the state moves to EliteCancel, and
    /// the cancelling player gets the Cancel mark. The cancel label gets a timeout or named
    /// message, and an EliteSummonCancel log is applied.
    /// </summary>
    private void ProcessEliteSummonCancel(int seq, bool isPendingLog, WebSocketEliteSummonCancel webSocketData)
    {
        PersistentScene.Static.HideGeneralPopup();

        PersistentScene.Static.BattleDataManager.OpenState = OpenState.EliteCancel;
        _partyBattleScene.UpdateForceOpenState();

        BattleBaseActor target = null;
        int slotIndex = 0;
        string targetName = string.Empty;
        if (IsMobLoginId(webSocketData.LoginId))
        {
            //몬스터 정보 저장
        }
        else
        {
            target = PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.LoginId, out slotIndex);
            if (target != null)
            {
                PersistentScene.Static.BattleDataManager.ManageEliteUserAway(webSocketData.LoginId, false);
                _partyBattleScene.HidePlayerStateMark(slotIndex, BattleUserState.Away);
                _partyBattleScene.ShowPlayerStateMark(slotIndex, BattleUserState.Cancel);

                targetName = target.NickName;
            }
        }

        if (webSocketData.TimeOut == true)
        {
            UIHelper.SetUiLabelText(_partyBattleScene.EliteStartObjects.CancelUserLabal, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_ELITE_SUMMON_CANCEL_TIMEOUT));
        }
        else
        {
            // For an enemy id or an unknown player, targetName is still its initial value when the
            // message is built.
            const ClientTextKey.MessageKey MESSAGE = ClientTextKey.MessageKey.BATTLE_ELITE_SUMMON_CANCEL;
            string eliteSummonCancelMessage = UtilityLocalize.GetClientTextMessage(MESSAGE, "name", targetName);
            UIHelper.SetUiLabelText(_partyBattleScene.EliteStartObjects.CancelUserLabal, eliteSummonCancelMessage);
        }


        EliteSummonCancel log = new EliteSummonCancel()
        {
            Scene = _partyBattleScene,
        };
        log.Update();
    }

    /// <summary>
    /// Removes a member from the elite lobby. A forced dismissal of the own player switches to the
    /// dismissed state, replaces the queued processors with the dismissal sequence and records a
    /// wait block for this battle. Another known member's slot, UI panel and deck entry are
    /// cleared.
    /// </summary>
    private void ProcessEliteDismissed(int seq, bool isPendingLog, WebSocketEliteDismissed webSocketData)
    {
        int slotIndex = 0;

        if (IsMobLoginId(webSocketData.TargetLoginId))
        {
            //몬스터 정보 저장
        }
        else if (IsMyLoginId(webSocketData.TargetLoginId))
        {
            // A non-forced dismissal of the own player changes nothing here.
            if (webSocketData.Force == true)
            {
                PersistentScene.Static.BattleDataManager.OpenState = OpenState.EliteDismissed;
                _partyBattleScene.UpdateForceOpenState();

                ElitePlayerDismissed log = new ElitePlayerDismissed()
                {
                    Scene = _partyBattleScene,
                };
                _partyBattleScene.ClearSequencedProcessor();
                _partyBattleScene.AddSequencedProcessor(log);

                System.DateTime limitTimeMs = PersistentScene.Static.GetOffsetApplyedClientTime(webSocketData.LimitTime);
                // The block lasts until the server's LimitTime, converted to client time, and is
                // recorded under the current battle hash.
                PersistentScene.Static.BattleDataManager.AddEliteWaitBlockTime(PersistentScene.Static.BattleDataManager.BattleHashId, limitTimeMs);
            }
        }
        else if (PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.TargetLoginId, out slotIndex) != null)
        {
            PersistentScene.Static.BattleDataManager.ManageEliteUserAway(webSocketData.TargetLoginId, false);
            _partyBattleScene.HidePlayerStateMark(slotIndex, BattleUserState.Away);

            // The slot's data is cleared before its panel at slotIndex minus 1 is cleared.
            PersistentScene.Static.BattleDataManager.ClearPartyMember(slotIndex);
            BattlePlayerUiComponent uiComponent = _partyBattleScene.PartyObjects.BattleUiComponentParty[slotIndex - 1];
            uiComponent.Clear();

            PersistentScene.Static.BattleDataManager.PartyDeckInfo.Remove(webSocketData.TargetLoginId);
            _partyBattleScene.EliteStartObjects.BattlePopupComponent.OnUserExit(webSocketData.TargetLoginId);
        }
    }

    /// <summary>
    /// Sets or clears the Away flag and mark for a known player; enemy ids and unknown players are
    /// ignored.
    /// </summary>
    private void ProcessEliteAway(int seq, bool isPendingLog, WebSocketEliteAway webSocketData)
    {
        int slotIndex = 0;

        if (IsMobLoginId(webSocketData.LoginId))
        {
            //몬스터 정보 저장
        }
        else if (PersistentScene.Static.BattleDataManager.GetPartyMemberData(webSocketData.LoginId, out slotIndex) != null)
        {
            if (webSocketData.Away == true)
            {
                PersistentScene.Static.BattleDataManager.ManageEliteUserAway(webSocketData.LoginId, true);
                _partyBattleScene.ShowPlayerStateMark(slotIndex, BattleUserState.Away);
            }
            else
            {
                PersistentScene.Static.BattleDataManager.ManageEliteUserAway(webSocketData.LoginId, false);
                _partyBattleScene.HidePlayerStateMark(slotIndex, BattleUserState.Away);
            }
        }
    }

    /// <summary>
    /// Forwards each updated challenge rule to the scene in the order received, the same way
    /// ProcessBattleEndChallenge does.
    /// </summary>
    private void ProcessChallengeMissionUpdate(int seq, bool isPendingLog, WebSocketMissionUpdate webSocketData)
    {
        foreach(var ruleData in webSocketData.Data)
        {
            _partyBattleScene.OnUpdateChallengeRule(ruleData);
        }        
    }
}
