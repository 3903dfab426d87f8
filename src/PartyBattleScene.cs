/*
 * Picks a battle processor by battle type when the scene is moved to, fills the player, party and
 * enemy panels from BattleDataManager, builds the active card grid and, outside the tutorial,
 * queues the ready step. While UseWebSocket is set, a coroutine asks the battle server every half
 * second for log entries after LastBattleLogSeq. Each frame PartyBattleWebSocketManager handles
 * the stored entries, then the sequenced queue runs processors one at a time; queued passive
 * skills are shown only when that queue is empty. _requestProcessValid, cleared on destroy or
 * dismissal, stops the polling, the ready tap and card taps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shared;
using Shared.DataClass;

/// <summary>
/// The battle scene (LandscapePartyBattle) of every server battle: summon, raid, elite, world boss,
/// endless area and challenge. It polls the battle server's log, hands each entry to its
/// PartyBattleWebSocketManager, runs the resulting processors one after another and shows them on
/// the player, party and enemy panels; the player's taps go back to the battle server.
/// </summary>
public class PartyBattleScene : BaseScene
{
    /// <summary>
    /// Wait between two poll rounds; a round sends nothing while the previous request is still in
    /// flight, so a slow reply delays the next request by whole intervals.
    /// </summary>
    private const float PollIntervalSec = 0.5f;
    private const int PartySlotCount = 3;

    [Serializable]
    public class PlayerObjectContainer
    {
        public BattlePlayerUiComponent BattleUiComponentPlayer;
        public UIGrid CardGrid;
        public GameObject CardTemplate;
    }

    [Serializable]
    public class PartyObjectContainer
    {
        public BattlePlayerUiComponent[] BattleUiComponentParty;
    }

    [Serializable]
    public class EnemyObjectContainer
    {
        public BattlePlayerUiComponent BattleUiComponentEnemy;
        public BattleSpeakTemplateComponent SpeakTemplate;
    }

    [Serializable]
    public class ChangeOpenBattlePopupObjectContainer
    {
        public GameObject Root;
        public UILabel AskLabel;
    }

    [Serializable]
    public class ReadyObjectContainer
    {
        public GameObject Panel;
        public GameObject GoPanel;
        public GameObject ReadyPanel;
        public GameObject ReadyButton;
        public GameObject PressScreenLabel;
        public GameObject WaitScreenLabel;
        public GameObject SoonBattleStartLabel;
        public GameObject ChangeOpenBattleButtonRoot;
        public UIButtonController ChangeOpenBattleButton;
        public UILabel ChangeOpenBattleBPCostValue;
        public UILabel ChangeOpenBattleBPCostValueDisable;
        public UILabel AnnounceJoinFriendLabel;
        public ChangeOpenBattlePopupObjectContainer ChangeOpenBattlePopupContainer;

        /// <summary>
        /// NonSerialized keeps this runtime timer out of the inspector and the saved scene, so it
        /// starts at zero in each run.
        /// </summary>
        [NonSerialized]
        public float AnnounceJoinFriendLabelTime;
    }

    [Serializable]
    public class CommunicateObjectContainer
    {
        public GameObject PanelButton;
        public GameObject MessagePanelButton;
        public UILabel MessageLabel;
    }

    [Serializable]
    public class PanelObjectContainer
    {
        public UIButtonController AutoBattleButton;
        public UILabel LeftTimeLabel;
        public UILabel ChallengeRuleLabel;
    }

    [Serializable]
    public class SkillInfoObjectContainer
    {
        public GameObject InfoPanel;
        public UIWidget SkillBackSprite;
        public GameObject CardPanel;
        public UILabel SkillNameLabel;
        public UILabel SkillDescLabel;
        public UILabel EnemySkillAlertLabel;
    }

    [Serializable]
    public class AudioObjectContainer
    {
        public AudioSource BattleStartAudioSource;
        public AudioSource EnemyDeathAudioSource;
        public AudioSource CardSlideAudioSource;
        public AudioSource BuffAudioSource;
    }

    [Serializable]
    public class EliteStartObjectContainer
    {
        public BattlePopupComponent BattlePopupComponent;
        public GameObject DeckChangeButton;
        public GameObject SummonInfoPanel;
        public UILabel CancelUserLabal;
    }

    public PlayerObjectContainer PlayerObjects;
    public PartyObjectContainer PartyObjects;
    public EnemyObjectContainer EnemyObjects;
    public ReadyObjectContainer ReadyObjects;
    public CommunicateObjectContainer ReadyCommunicateObjects;
    public CommunicateObjectContainer CommunicateObjects;
    public PanelObjectContainer PanelObjects;
    public SkillInfoObjectContainer SkillInfoObjects;
    public AudioObjectContainer AudioObjects;
    public EliteStartObjectContainer EliteStartObjects;
    public Transform FxRoot;
    public GameObject EnemyHitEffect;
    public GameObject FriendHitEffect;

    /// <summary>
    /// Created in Awake with this scene; the poll coroutine feeds it entries and Update has it
    /// process them every frame.
    /// </summary>
    public PartyBattleWebSocketManager BattleWebSocketManager { get; private set; }

    /// <summary>
    /// Set to make the running processors' wait loops end early; cleared when a processor ends.
    /// </summary>
    public bool StopCoroutineFlag { get; set; }

    public bool EliteStart { get; set; }

    /// <summary>
    /// Sequence of the last enemy skill use, so older target changes can be told apart.
    /// </summary>
    public int EnemySkillSeq { get; set; }

    public int AutoProcessIndex { get; private set; }

    /// <summary>
    /// Each read takes a new index; an auto start or cancel acts only while its index is the newest.
    /// </summary>
    public int GetNewAutoProcessIndex
    {
        // Pre-increment: the first read gives 1, the next 2, and so on. Each read changes state,
        // so reading it only to look would make every older index stale.
        get { return ++AutoProcessIndex; }
    }

    /// <summary>
    /// The type-specific rules. RefreshReviveState is routed through it and does nothing until
    /// OnMoved sets it.
    /// </summary>
    private IBattleProcessor _battleProcessor;
    private readonly List<BattleCardTemplateComponent> _cardList = new List<BattleCardTemplateComponent>();
    /// <summary>
    /// First in, first out; only _currentSequencedProcessor runs, the rest wait here in order.
    /// </summary>
    private readonly Queue<PartyBattleLogProcessor> _sequencedProcessors = new Queue<PartyBattleLogProcessor>();
    private PartyBattleLogProcessor _currentSequencedProcessor;
    /// <summary>
    /// Passive skill shows wait here until no sequenced processor is queued, so they never cut in
    /// front of log-driven processors.
    /// </summary>
    private readonly Queue<WebSocketPassiveSkill> _passiveSkillQueue = new Queue<WebSocketPassiveSkill>();
    private readonly HashSet<int> _skillShownSlots = new HashSet<int>();
    /// <summary>
    /// Every chat line of the battle; the label always shows all of them joined by line breaks.
    /// </summary>
    private readonly List<string> _messages = new List<string>();

    /// <summary>
    /// True until destroy, dismissal or SetRequestProcessValid(false). Polling, the ready tap and
    /// card taps all check it before sending.
    /// </summary>
    private bool _requestProcessValid = true;
    /// <summary>
    /// Set while a poll request waits for its reply, so two polls never overlap.
    /// </summary>
    private bool _pollInFlight;
    /// <summary>
    /// True once the load-complete request went out, so repeated ready taps send it only once; the
    /// request's failure handler clears it to allow another try.
    /// </summary>
    private bool _loadCompleteSent;
    private bool _changeOpenStatePopupOpened;
    private BattleResultComponent _battleResultComponent;
    /// <summary>
    /// The next elite battle named with the result; OnClickBattleResult enters it instead of going
    /// back.
    /// </summary>
    private BattleHostInfo _nextBattleHost;

    // The newest log sequence applied to each hp bar; an older update arriving later is ignored.
    private int _enemyHpSeq = int.MinValue;
    private int _userHpSeq = int.MinValue;
    /// <summary>
    /// Indexed by slot as GetPlayerUiComponent reads it, 0 to 3. int.MinValue lets the first update
    /// of each bar pass whatever its sequence.
    /// </summary>
    private readonly int[] _partyHpSeq = { int.MinValue, int.MinValue, int.MinValue, int.MinValue };

    private void Awake()
    {
        // Created before anything else in Awake, so the manager exists before OnMoved or Update
        // can use it.
        BattleWebSocketManager = new PartyBattleWebSocketManager(this);

        // ForEachPlayerUiComponent also covers the enemy, so the enemy panel gets Scene as well.
        ForEachPlayerUiComponent(component => component.Scene = this);
        // Revive taps on the player's and every party panel all end in RequestRevive, which names
        // the target by login id.
        PlayerObjects.BattleUiComponentPlayer.OnClickRevive = RequestRevive;
        foreach (var component in PartyObjects.BattleUiComponentParty)
        {
            component.OnClickRevive = RequestRevive;
        }

        UIHelper.RegisterUIButtonHandler(ReadyObjects.ReadyButton, gameObject, OnPressReady);
        // The template stays hidden; BuildActiveCardGrid enables each copy it adds.
        UIHelper.EnableGameObject(PlayerObjects.CardTemplate, false);
    }

    public override bool IsSceneReady()
    {
        // The scene is always ready at once; nothing is loaded before the move ends.
        return true;
    }

    public override void OnMoved()
    {
        base.OnMoved();

        var battleDataManager = PersistentScene.Static.BattleDataManager;
        // Elite and EliteWait share one processor, Summon has its own, and every other type gets
        // the normal one.
        switch (battleDataManager.BattleData.Type)
        {
            case BattleType.Elite:
            case BattleType.EliteWait:
                _battleProcessor = new BattleProcessorElite(this);
                break;
            case BattleType.Summon:
                _battleProcessor = new BattleProcessorSummon(this);
                break;
            default:
                _battleProcessor = new BattleProcessorNormal(this);
                break;
        }

        PlayerObjects.BattleUiComponentPlayer.Initialize(battleDataManager.UserData, BattleUserType.User);
        EnemyObjects.BattleUiComponentEnemy.Initialize(battleDataManager.EnemyData, BattleUserType.Monster);
        // Slots are counted from 1, as GetPartyMemberData takes them, while the array starts at 0:
        // slot 2 uses BattleUiComponentParty[1].
        for (int slotIndex = 1; slotIndex <= PartyObjects.BattleUiComponentParty.Length; ++slotIndex)
        {
            var member = battleDataManager.GetPartyMemberData(slotIndex);
            var component = PartyObjects.BattleUiComponentParty[slotIndex - 1];
            if (member != null)
            {
                component.Initialize(member, BattleUserType.User);
            }
            else
            {
                // An empty slot is hidden; Clear() resets the member it shows, which it never had.
                UIHelper.EnableGameObject(component.gameObject, false);
            }
        }

        // Runs as a coroutine adding one card per frame, so the grid is still filling while the
        // rest of OnMoved goes on.
        StartCoroutine(BuildActiveCardGrid());
        // Called after _battleProcessor is set; before that it would do nothing.
        RefreshReviveState();

        // The tutorial drives its own battle: it marks it started and queues the ready step itself.
        if (GetComponent<TutorialBattleComponent>() == null)
        {
            AddSequencedProcessor(new BattleShowReadyProcessor
            {
                ShowPassive = battleDataManager.ShowPassiveInfo,
                AutoProcess = PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled(),
            });
        }

        BattleWebSocketManager.ResetLastRequestTime();
        // Without UseWebSocket no poll starts, and nothing here asks the battle server for log
        // entries.
        if (battleDataManager.UseWebSocket)
        {
            StartCoroutine(PollBattleLogCoroutine());
        }
    }

    private void Update()
    {
        if (BattleWebSocketManager == null)
        {
            return;
        }

        // Per frame, stored log entries are handled first, then the sequenced step.
        BattleWebSocketManager.ProcessWebSocketLog();
        UpdateSequencedProcessor();
    }

    private void OnDestroy()
    {
        // Cleared first, so a poll reply that arrives after destroy finds it false in the handler
        // and its entries are dropped.
        _requestProcessValid = false;
        if (BattleWebSocketManager != null)
        {
            BattleWebSocketManager.Close();
        }
    }

    #region Server

    /// <summary>
    /// False stops every further request to the battle server (the battle ended, or the tutorial
    /// feeds the log itself).
    /// </summary>
    public void SetRequestProcessValid(bool valid)
    {
        _requestProcessValid = valid;
    }

    /// <summary>
    /// Asks the battle server for the log after the last applied sequence, one request at a time,
    /// and hands every entry to the log manager.
    /// </summary>
    private IEnumerator PollBattleLogCoroutine()
    {
        // The flag is checked once per round, so a stop takes effect at most one interval later.
        while (_requestProcessValid)
        {
            if (!_pollInFlight)
            {
                var battleDataManager = PersistentScene.Static.BattleDataManager;
                var request = new Shared.BattleWebSocket.Request
                {
                    BattleHashId = battleDataManager.BattleHashId,
                    BattleId = battleDataManager.BattleData.BattleId,
                    LastLogIndex = battleDataManager.LastBattleLogSeq,
                    EliteWait = battleDataManager.BattleData.Type == BattleType.EliteWait,
                };
                // A non-null result counts as sent. On null, _pollInFlight stays false and the
                // next round, 0.5 s later, tries again. Both the reply and the failure handler
                // clear the flag, so one failed request does not stop polling.
                _pollInFlight = PersistentScene.RequestToBattleServer<Shared.BattleWebSocket.Request, Shared.BattleWebSocket.Response>(request,
                    response =>
                    {
                        _pollInFlight = false;
                        // A reply after requests stopped, or with no manager, is dropped without
                        // touching the log.
                        if (!_requestProcessValid || BattleWebSocketManager == null)
                        {
                            return;
                        }
                        // Entries are added in reply order. The next request's LastLogIndex is
                        // read from LastBattleLogSeq, which this method only reads and never sets.
                        if (response.BattleLog != null)
                        {
                            foreach (var log in response.BattleLog)
                            {
                                BattleWebSocketManager.AddWebSocketLog(log);
                            }
                        }
                    },
                    response => { _pollInFlight = false; }) != null;
            }
            yield return new WaitForSeconds(PollIntervalSec);
        }
    }

    /// <summary>
    /// The owner's ready tap (or the auto battle's) tells the battle server the scene is loaded;
    /// the battle starts when its LoadingComplete entry comes back in the log.
    /// </summary>
    public void OnPressReady()
    {
        // A tap after the request went out, or after requests stopped, does nothing.
        if (_loadCompleteSent || !_requestProcessValid)
        {
            return;
        }

        var battleDataManager = PersistentScene.Static.BattleDataManager;
        // There is no success handler, so the flag stays true and the request goes out once. Only
        // the failure handler clears it so a later tap can resend.
        _loadCompleteSent = PersistentScene.RequestToBattleServer<Shared.BattleLoadComplete.Request, Shared.BattleLoadComplete.Response>(
            new Shared.BattleLoadComplete.Request { BattleHashId = battleDataManager.BattleHashId, BattleId = battleDataManager.BattleData.BattleId },
            null,
            response => { _loadCompleteSent = false; }) != null;
    }

    private void OnClickCard(GameObject sender)
    {
        var card = UIHelper.GetComponentBySubGameObject<BattleCardTemplateComponent>(sender);
        // Taps are ignored without a card component, after requests stopped, before
        // BattleDataManager reports the battle started, or when the card says it cannot use its
        // skill.
        if (card == null || !_requestProcessValid || !PersistentScene.Static.BattleDataManager.Started || !card.CanUseSkill())
        {
            return;
        }

        var battleDataManager = PersistentScene.Static.BattleDataManager;
        // The request names the card by its slot with an empty TargetId and has no handlers; the
        // scene changes nothing on its reply.
        PersistentScene.RequestToBattleServer<Shared.BattleSkillUse.Request, Shared.BattleSkillUse.Response>(
            new Shared.BattleSkillUse.Request
            {
                BattleHashId = battleDataManager.BattleHashId,
                BattleId = battleDataManager.BattleData.BattleId,
                CardSlotIndex = card.UserBattleCardData.Slot,
                TargetId = string.Empty,
            },
            null, null);
    }

    private void RequestRevive(string targetLoginId)
    {
        var battleDataManager = PersistentScene.Static.BattleDataManager;
        PersistentScene.RequestToBattleServer<Shared.BattleRevive.Request, Shared.BattleRevive.Response>(
            new Shared.BattleRevive.Request { BattleHashId = battleDataManager.BattleHashId, BattleId = battleDataManager.BattleData.BattleId, TargetLoginId = targetLoginId },
            response =>
            {
                // A ticket revive adds the returned ticket info to the items. Otherwise the revive
                // was paid in cash, and both balances are overwritten with the reply's totals.
                if (response.UseTicket)
                {
                    PersistentScene.Static.UserItemInfoList.AddInfo(response.Ticket);
                }
                else
                {
                    PersistentScene.Static.SetStat(StatType.Cash, response.ResultCash);
                    PersistentScene.Static.SetStat(StatType.FreeCash, response.ResultFreeCash);
                }
            },
            null);
    }

    /// <summary>
    /// The summon agreement answers through the same room-opening request as the owner's change.
    /// </summary>
    public void RequestAgreeSummon()
    {
        RequestChangeOpen();
    }

    public void RequestCancelSummon()
    {
        // Cancel sends nothing to the server. It sets EliteCancel locally and refreshes the
        // panels, which hides the summon info and shows the cancel label.
        PersistentScene.Static.BattleDataManager.OpenState = OpenState.EliteCancel;
        UpdateForceOpenState();
    }

    private void RequestChangeOpen()
    {
        var battleDataManager = PersistentScene.Static.BattleDataManager;
        PersistentScene.RequestToBattleServer<Shared.BattleChangeOpenBattle.Request, Shared.BattleChangeOpenBattle.Response>(
            new Shared.BattleChangeOpenBattle.Request { BattleHashId = battleDataManager.BattleHashId, BattleId = battleDataManager.BattleData.BattleId },
            response =>
            {
                // The BP stat is updated only when the reply carries it, through SetTimeStat.
                if (response.Bp != null)
                {
                    PersistentScene.Static.SetTimeStat(StatType.CurrentBp, response.Bp);
                }
            },
            null);
    }

    #endregion

    #region Sequenced processors

    public void AddSequencedProcessor(PartyBattleLogProcessor processor)
    {
        // Scene is set when the processor is queued, so it can reach the panels whenever it
        // starts.
        processor.Scene = this;
        _sequencedProcessors.Enqueue(processor);
    }

    /// <summary>
    /// Drops the queued processors and asks the running one to stop.
    /// </summary>
    public void ClearSequencedProcessor()
    {
        // The running processor is not dropped. It is only asked to stop and stays current until
        // its IsEnd reports true.
        _sequencedProcessors.Clear();
        if (_currentSequencedProcessor != null)
        {
            _currentSequencedProcessor.SetStopRequestEnable();
        }
    }

    private void UpdateSequencedProcessor()
    {
        // IsEnd is polled every frame; nothing else starts while the current processor runs.
        if (_currentSequencedProcessor != null && !_currentSequencedProcessor.IsEnd())
        {
            return;
        }

        _currentSequencedProcessor = null;
        if (_sequencedProcessors.Count > 0)
        {
            _currentSequencedProcessor = _sequencedProcessors.Dequeue();
            // Update is called only once, when the processor becomes current; after that only
            // IsEnd is checked here.
            _currentSequencedProcessor.Update();
        }
        else if (_passiveSkillQueue.Count > 0)
        {
            // At most one passive show is built per frame. It goes through AddSequencedProcessor,
            // so it becomes current on the next frame's call.
            var passive = _passiveSkillQueue.Dequeue();
            // The passive card is found by Number in PassiveCardList and its Slot reads the user's
            // card info. With no match the show is still queued, with a null UserCardInfo.
            var card = PersistentScene.Static.BattleDataManager.PassiveCardList.Find(data => data.Number == passive.CardInfo.Number);
            var processor = new BattleShowSkillProcessor { Duration = 1.0f, SlideDistance = 100f, IsPassive = true };
            processor.UserCardInfoList.Add(new ShowUserCardInfo
            {
                UserCardInfo = card != null ? PersistentScene.Static.UserCardInfoList.GetInfo(card.Slot) : null,
                SkillLevel = passive.Level,
            });
            AddSequencedProcessor(processor);
        }
    }

    public void EnqueueWebSocketPassiveSkill(WebSocketPassiveSkill passiveSkill)
    {
        _passiveSkillQueue.Enqueue(passiveSkill);
    }

    public void AddSkillShownSlot(int slotIndex)
    {
        _skillShownSlots.Add(slotIndex);
    }

    public void OnSkipSkill()
    {
        // Only a skill show can be skipped; any other current processor keeps running.
        if (_currentSequencedProcessor is BattleShowSkillProcessor)
        {
            _currentSequencedProcessor.SetStopRequestEnable();
        }
    }

    public void OnClickAutoCancel()
    {
        // Auto play is turned off at once. The cancel processor runs in its turn after the
        // processors queued before it.
        PersistentScene.Static.SceneMoveManager.SetAutoProcessEnabled(false);
        AddSequencedProcessor(new BattleAutoCancelProcessor());
    }

    #endregion

    #region Cards

    public IEnumerator BuildActiveCardGrid()
    {
        // Both the grid's children and _cardList are cleared, so a rebuild keeps no old cards.
        UIHelper.ClearChild(PlayerObjects.CardGrid);
        _cardList.Clear();
        foreach (var cardData in PersistentScene.Static.BattleDataManager.ActiveCardList)
        {
            var component = UIHelper.AddListObject<BattleCardTemplateComponent>(PlayerObjects.CardTemplate, PlayerObjects.CardGrid);
            if (component == null)
            {
                continue;
            }
            UIHelper.EnableGameObject(component, true);
            component.Initialize(cardData);
            UIHelper.RegisterUIButtonHandler(component.gameObject, gameObject, OnClickCard);
            _cardList.Add(component);
            // One frame per card.
            yield return null;
        }
        // Runs only after the last card is added. The cards are enabled only while the player is
        // alive.
        EnableAllCard(!PersistentScene.Static.BattleDataManager.UserData.IsDied);
    }

    public void ForEachCardTemplateComponent(Action<BattleCardTemplateComponent> action)
    {
        foreach (var component in _cardList)
        {
            action(component);
        }
    }

    public void EnableAllCard(bool enable)
    {
        ForEachCardTemplateComponent(component => component.SetEnabled(enable));
    }

    public void UnsetSkillCoolTime()
    {
        ForEachCardTemplateComponent(component => component.UnsetCooltime());
    }

    public void ShakeSkillDeck(float duration, float amplitude)
    {
        ForEachCardTemplateComponent(component => component.Shake(duration, amplitude));
    }

    public void SetNormalAttackEndTimeMs(int coolTimeMs, long endTimeMs)
    {
        // A normal attack reuses the player's cast bar with no skill, and its cool time stands as
        // the cast time.
        PlayerObjects.BattleUiComponentPlayer.StartCastSkill(endTimeMs, null, coolTimeMs, null);
    }

    public void SetUserCastSkill(string loginId, long endTimeMs, SkillData skillData, int cardNumber, int castTimeMs)
    {
        int slotIndex;
        // A login id that is no party member is ignored. The out value gives the slot the panel is
        // looked up by.
        if (PersistentScene.Static.BattleDataManager.GetPartyMemberData(loginId, out slotIndex) == null)
        {
            return;
        }

        var component = GetPlayerUiComponent(slotIndex);
        if (component != null)
        {
            component.StartCastSkill(endTimeMs, skillData, castTimeMs, null);
        }
        // Only the player's own cast also runs on the card with the same number; a party member's
        // cast shows only on their panel.
        if (PartyBattleWebSocketManager.IsMyLoginId(loginId))
        {
            ForEachCardTemplateComponent(card =>
            {
                if (card.CardNumber == cardNumber)
                {
                    card.StartCastSkill(endTimeMs, skillData, castTimeMs, null);
                }
            });
        }
    }

    #endregion

    #region Hp, damage and heal

    /// <summary>
    /// Slot 0 is the player, 1 to 3 the party members; null for any other slot.
    /// </summary>
    public BattlePlayerUiComponent GetPlayerUiComponent(int slotIndex)
    {
        // Slot 0 is the player's panel; slot 2 is BattleUiComponentParty[1]; a slot past the
        // array, or below 0, gives null.
        if (slotIndex == 0)
        {
            return PlayerObjects.BattleUiComponentPlayer;
        }
        if (slotIndex > 0 && slotIndex <= PartyObjects.BattleUiComponentParty.Length)
        {
            return PartyObjects.BattleUiComponentParty[slotIndex - 1];
        }
        return null;
    }

    public void UpdateEnemyHp(long hp, long shieldHp, int seq)
    {
        // Only an older sequence is dropped; an equal one applies again. With 10 applied last, 9
        // is ignored while 10 and 11 are shown.
        if (seq < _enemyHpSeq)
        {
            return;
        }
        _enemyHpSeq = seq;
        EnemyObjects.BattleUiComponentEnemy.SetHp(hp, shieldHp);
    }

    public void UpdateUserHp(long hp, long shieldHp, int seq)
    {
        if (seq < _userHpSeq)
        {
            return;
        }
        _userHpSeq = seq;
        PlayerObjects.BattleUiComponentPlayer.SetHp(hp, shieldHp);
    }

    public void UpdatePartyHp(int slotIndex, long hp, long shieldHp, int seq)
    {
        var component = GetPlayerUiComponent(slotIndex);
        // A slot of 4 or more is rejected by the sequence array even if a panel exists. Slot 0
        // reaches the player's panel but keeps its own sequence, apart from _userHpSeq.
        if (component == null || slotIndex >= _partyHpSeq.Length || seq < _partyHpSeq[slotIndex])
        {
            return;
        }
        _partyHpSeq[slotIndex] = seq;
        component.SetHp(hp, shieldHp);
    }

    public Vector3 ShowDamageToEnemy(long value, BattlePlayerUiComponent.ShakeLevel shakeLevel, bool isMyAttack, bool isSkill)
    {
        // The portrait shakes for the message time, then the number is shown. The returned
        // position is what AddDamageValue gives back.
        EnemyObjects.BattleUiComponentEnemy.ShakePortrait(PartyBattleLogProcessor.TimeMessageShow, shakeLevel);
        return EnemyObjects.BattleUiComponentEnemy.AddDamageValue(value, isMyAttack, isSkill);
    }

    public void ShowDamageToUser(long value, bool isSkill, bool isDurational)
    {
        // The player's own numbers always pass true as the second argument; isDurational has no
        // effect here.
        PlayerObjects.BattleUiComponentPlayer.AddDamageValue(value, true, isSkill);
    }

    public void ShowDamageToParty(int slotIndex, long value, bool isSkill)
    {
        var component = GetPlayerUiComponent(slotIndex);
        if (component != null)
        {
            component.AddDamageValue(value, false, isSkill);
        }
    }

    public void ShowHealToEnemy(long value)
    {
        EnemyObjects.BattleUiComponentEnemy.AddHealValue(value, false);
    }

    public void ShowHealToUser(long value)
    {
        PlayerObjects.BattleUiComponentPlayer.AddHealValue(value, true);
    }

    public void ShowHealToParty(int slotIndex, long value)
    {
        var component = GetPlayerUiComponent(slotIndex);
        if (component != null)
        {
            component.AddHealValue(value, false);
        }
    }

    // The damage and heal numbers fade out by themselves, so there is nothing left to hide.
    public void HideDamageToEnemy() { }
    public void HideDamageToUser(bool isDurational) { }
    public void HideDamageToParty(int slotIndex) { }
    public void HideHealToEnemy() { }
    public void HideHealToUser() { }
    public void HideHealToParty(int slotIndex) { }

    public void ShowEnemyHitEffect(int count, Vector3 position)
    {
        ShowHitEffect(EnemyHitEffect, count, position);
    }

    public void ShowFriendHitEffect(int count, Vector3 position)
    {
        ShowHitEffect(FriendHitEffect, count, position);
    }

    private void ShowHitEffect(GameObject effect, int count, Vector3 position)
    {
        // An empty effect adds nothing. Otherwise count copies are placed at the same position
        // under FxRoot.
        for (int i = 0; effect != null && i < count; ++i)
        {
            var fx = Instantiate(effect) as GameObject;
            fx.transform.parent = FxRoot;
            fx.transform.position = position;
            UIHelper.EnableGameObject(fx, true);
        }
    }

    /// <summary>
    /// Loads a named effect and places a copy under the parent; onShown gets the copy, or null when
    /// the effect could not be loaded.
    /// </summary>
    private void ShowFx(string effectName, Transform parent, Action<GameObject> onShown)
    {
        // The load finishes in the callback. The parent is checked there, and a missing resource
        // or parent gives onShown null.
        FXLoader.LoadFX(effectName, (GameObject fxResource, string error) =>
        {
            GameObject fx = null;
            if (fxResource != null && parent != null)
            {
                fx = Instantiate(fxResource) as GameObject;
                fx.transform.parent = parent;
                fx.transform.localPosition = Vector3.zero;
            }
            if (onShown != null)
            {
                onShown(fx);
            }
        });
    }

    #endregion

    #region Skills and buffs

    public void ShowSkillToEnemy(SkillData skillData, bool isPendingLog)
    {
        // Entries marked pending show no skill card; only live ones do.
        if (skillData == null || isPendingLog)
        {
            return;
        }
        EnemyObjects.BattleUiComponentEnemy.ShowUsingCard(null, skillData);
    }

    public void ShowSkillToUser(SkillData skillData, int cardNumber, bool isPendingLog)
    {
        if (skillData == null || isPendingLog)
        {
            return;
        }
        PlayerObjects.BattleUiComponentPlayer.ShowUsingCard(new ShowCardInfo { Number = cardNumber }, skillData);
    }

    public void ShowSkillToParty(int slotIndex, SkillData skillData, ShowCardInfo cardInfo, bool isPendingLog)
    {
        var component = GetPlayerUiComponent(slotIndex);
        if (skillData == null || isPendingLog || component == null)
        {
            return;
        }
        component.ShowUsingCard(cardInfo, skillData);
    }

    public void ShowSkillEffectToEnemy(int skillId, int level)
    {
        // The enemy gets the EnemyHit effect, while the player and party members get UserHit.
        ShowSkillEffect(skillId, level, SkillEffectType.EnemyHit, EnemyObjects.BattleUiComponentEnemy);
    }

    public void ShowSkillEffectToUser(int skillId, int level)
    {
        ShowSkillEffect(skillId, level, SkillEffectType.UserHit, PlayerObjects.BattleUiComponentPlayer);
    }

    public void ShowSkillEffectToParty(int slotIndex, int skillId, int level)
    {
        // A slot with no panel gives null, and ShowSkillEffect then shows nothing.
        ShowSkillEffect(skillId, level, SkillEffectType.UserHit, GetPlayerUiComponent(slotIndex));
    }

    public void ShowSkillEffectToPartyAll(int skillId, int level)
    {
        ShowSkillEffectToUser(skillId, level);
        // The player first, then each filled party slot; empty slots are skipped by the member
        // data check.
        for (int slotIndex = 1; slotIndex <= PartyObjects.BattleUiComponentParty.Length; ++slotIndex)
        {
            if (PersistentScene.Static.BattleDataManager.GetPartyMemberData(slotIndex) != null)
            {
                ShowSkillEffectToParty(slotIndex, skillId, level);
            }
        }
    }

    private void ShowSkillEffect(int skillId, int level, SkillEffectType effectType, BattlePlayerUiComponent target)
    {
        var skillData = PersistentScene.Static.SkillDataManager.GetData(skillId, level);
        var effectName = GetEffectName(skillData, effectType);
        if (target == null || string.IsNullOrEmpty(effectName))
        {
            return;
        }
        // The effect goes under the panel's ThumbParent, or under FxRoot when the panel has none.
        ShowFx(effectName, target.ThumbParent != null ? target.ThumbParent.transform : FxRoot, null);
    }

    public string GetEffectName(SkillData skillData, SkillEffectType effectType)
    {
        // Null for a null skill or for an effect type not listed; ShowSkillEffect treats null or
        // empty as no effect.
        if (skillData == null)
        {
            return null;
        }

        switch (effectType)
        {
            case SkillEffectType.CardCasting: return skillData.CardCastingEffectName;
            case SkillEffectType.CardCast: return skillData.CardEffectName;
            case SkillEffectType.PortraitCasting: return skillData.PortraitCastingEffectName;
            case SkillEffectType.PortraitCast: return skillData.PortraitEffectName;
            case SkillEffectType.EnemyCast: return skillData.EnemyEffectName;
            case SkillEffectType.UserHit: return skillData.UserHitEffectName;
            case SkillEffectType.UserBuffStay: return skillData.UserBuffStayEffectName;
            case SkillEffectType.EnemyHit: return skillData.EnemyHitEffectName;
            case SkillEffectType.EnemyBuffStay: return skillData.EnemyBuffStayEffectName;
            default: return null;
        }
    }

    public void ShowBuffStayEffect(string effectName, Transform parent, Action<GameObject> onLoaded)
    {
        ShowFx(effectName, parent, onLoaded);
    }

    public void PlayBuffSound(BuffSoundType soundType)
    {
        // None plays nothing. Every other type plays the same BuffAudioSource at the current SFX
        // volume.
        if (soundType == BuffSoundType.None)
        {
            return;
        }
        SoundHelper.SetVolume(AudioObjects.BuffAudioSource, OptionScene.OptionData.SfxVolume);
        SoundHelper.Play(AudioObjects.BuffAudioSource);
    }

    public void OnClickBlockIcon(BlockIconTemplateComponent component, BuffData buffData)
    {
        // Only the skill name label is set from the buff.
        UIHelper.SetUiLabelText(SkillInfoObjects.SkillNameLabel, buffData.NameKor);
    }

    /// <summary>
    /// Warns the targeted players of the enemy's cast until it lands.
    /// </summary>
    public void SetEnemyCastSkill(long endTimeMs, DateTime alertStartTime, DateTime alertEndTime, SkillData skillData, string[] targetIds, int castTimeMs)
    {
        EnemyObjects.BattleUiComponentEnemy.StartCastSkill(endTimeMs, skillData, castTimeMs, null);
        // The cast's targets get their marks, and every other player panel loses its mark.
        SetUserAlert(targetIds, skillData);
    }

    public void SetEnemySkillInterruptAlert(long interruptTimeMs, DateTime fadeInTime, DateTime endTime, SkillData skillData)
    {
        // Shows the interrupt skill's name, or an empty label when there is none, and clears every
        // target mark.
        UIHelper.SetUiLabelText(SkillInfoObjects.EnemySkillAlertLabel, skillData != null ? skillData.NameKor : string.Empty);
        SetUserAlert(null, null);
    }

    /// <summary>
    /// Marks the players the enemy aims at; null clears every mark.
    /// </summary>
    public void SetUserAlert(string[] targetIds, SkillData skillData)
    {
        // A null list becomes an empty set, so every player panel is unmarked.
        var targets = new HashSet<string>(targetIds ?? new string[0]);
        ForEachPlayerUiComponent(component =>
        {
            // ForEachPlayerUiComponent includes the enemy panel, so it is skipped here.
            if (component != EnemyObjects.BattleUiComponentEnemy)
            {
                // A panel with no actor is never marked.
                component.SetTargeted(component.BattleBaseActor != null && targets.Contains(component.BattleBaseActor.LoginId));
            }
        });
    }

    public void ProcessWorldBossBuffExpire(UserBuffData buffData)
    {
        if (buffData != null)
        {
            // Removes the expired buff's id from the list of buff items; a null buff changes
            // nothing.
            PersistentScene.Static.BattleDataManager.BuffItemNumberList.Remove(buffData.BuffId);
        }
    }

    #endregion

    #region Party, elite and open state

    public void RefreshReviveState()
    {
        if (_battleProcessor != null)
        {
            _battleProcessor.RefreshReviveState();
        }
    }

    public void HideRevivePanel()
    {
        ForEachPlayerUiComponent(component => UIHelper.EnableGameObject(component.RevivePanel, false));
    }

    public void ShowPlayerStateMark(int slotIndex, BattleUserState state)
    {
        var component = GetPlayerUiComponent(slotIndex);
        if (component != null)
        {
            component.SetBattleStateMark(state);
        }
    }

    /// <summary>
    /// Clears the mark of a slot only if it shows that state.
    /// </summary>
    public void HidePlayerStateMark(int slotIndex, BattleUserState state)
    {
        var component = GetPlayerUiComponent(slotIndex);
        // A mark of another state stays.
        if (component != null && component.BattleUserState == state)
        {
            component.HideBattleStateMark();
        }
    }

    public void HideAllPlayerStateMark(BattleUserState state)
    {
        // The loop runs from 0, so the player's panel is included. None hides every mark; any
        // other state hides only the marks showing that state.
        for (int slotIndex = 0; slotIndex <= PartyObjects.BattleUiComponentParty.Length; ++slotIndex)
        {
            if (state == BattleUserState.None)
            {
                GetPlayerUiComponent(slotIndex).HideBattleStateMark();
            }
            else
            {
                HidePlayerStateMark(slotIndex, state);
            }
        }
    }

    public void ProcessUserDismissed()
    {
        // Requests stop before the popup shows, so nothing more is sent after the dismissal.
        SetRequestProcessValid(false);
        PersistentScene.Static.ShowErrorPopup(UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_ELITE_POPUP_DISMISSED));
    }

    /// <summary>
    /// Shows the summon panels for the open state and, once the elite battle runs, hides them.
    /// </summary>
    public void UpdateForceOpenState()
    {
        var openState = PersistentScene.Static.BattleDataManager.OpenState;
        // The summon info shows for EliteReady and EliteSummon, the cancel label only for
        // EliteCancel; any other state hides both.
        bool summoning = openState == OpenState.EliteReady || openState == OpenState.EliteSummon;
        UIHelper.EnableGameObject(EliteStartObjects.SummonInfoPanel, summoning);
        UIHelper.EnableGameObject(EliteStartObjects.CancelUserLabal, openState == OpenState.EliteCancel);
    }

    public void CheckEliteBattleStart()
    {
        CheckEliteBattleStart(EliteStart, false);
    }

    /// <summary>
    /// The elite start panels show only while an elite battle waits for its members.
    /// </summary>
    public void CheckEliteBattleStart(bool eliteStart, bool force)
    {
        // The deck change button shows only in an EliteWait battle that has not started.
        bool eliteWait = PersistentScene.Static.BattleDataManager.BattleData.Type == BattleType.EliteWait;
        UIHelper.EnableGameObject(EliteStartObjects.DeckChangeButton, eliteWait && !eliteStart);
        // The start show is queued only when forced; the parameterless overload never forces it.
        if (force && eliteStart)
        {
            AddSequencedProcessor(new BattleShowEliteStartProcessor());
        }
    }

    public void ChangeOpenState(bool opened)
    {
        // Closes the popup and clears its flag. The change button stays hidden once the room is
        // open, and the open state becomes Opened or None.
        _changeOpenStatePopupOpened = false;
        UIHelper.EnableGameObject(ReadyObjects.ChangeOpenBattlePopupContainer.Root, false);
        UIHelper.EnableGameObject(ReadyObjects.ChangeOpenBattleButtonRoot, !opened);
        PersistentScene.Static.BattleDataManager.OpenState = opened ? OpenState.Opened : OpenState.None;
    }

    public bool IsChangeOpenStatePopupOpened()
    {
        return _changeOpenStatePopupOpened;
    }

    public void OnUpdateChallengeRule(UserChallengeRuleData ruleData)
    {
        var battleDataManager = PersistentScene.Static.BattleDataManager;
        // The rule is stored under its Index before the label is rebuilt, so the label already
        // counts this update. Without ChallengeMissionRefineData it is only stored.
        battleDataManager.UserRuleDataDic[ruleData.Index] = ruleData;
        if (battleDataManager.ChallengeMissionRefineData == null)
        {
            return;
        }

        var lines = new List<string>();
        // Numbers follow the position in the Rule array, not the rule's Index. A rule with no user
        // data is skipped but keeps its number: with data for the first and third of three rules,
        // the lines read "1." and "3.".
        for (int index = 0; index < battleDataManager.ChallengeMissionRefineData.Rule.Length; ++index)
        {
            var rule = battleDataManager.ChallengeMissionRefineData.Rule[index];
            UserChallengeRuleData userRule;
            if (battleDataManager.UserRuleDataDic.TryGetValue(rule.Index, out userRule))
            {
                lines.Add(BuildChallengeRuleText(index + 1, userRule, rule));
            }
        }
        UIHelper.SetUiLabelText(PanelObjects.ChallengeRuleLabel, string.Join("\n", lines.ToArray()));
    }

    /// <summary>
    /// "number. rule text (count/goal)".
    /// </summary>
    public static string BuildChallengeRuleText(int number, UserChallengeRuleData userRuleData, ChallengeRuleRefineData ruleData)
    {
        // Number 2, text X, user count 1 and rule count 3 give "2. X (1/3)".
        return number + ". " + ruleData.Text + " (" + userRuleData.Count + "/" + ruleData.Count + ")";
    }

    #endregion

    #region Speak and messages

    public void AddBattleEnemySpeak(int speakId)
    {
        var speakData = PersistentScene.Static.BattleSpeakDataManager.GetData(speakId);
        if (speakData != null)
        {
            // Duration is in milliseconds: 2500 becomes 2.5 seconds.
            AddBattleEnemySpeak(speakData.Desc, speakData.Position, speakData.Duration / 1000f);
        }
    }

    public void AddBattleEnemySpeak(string text, int position, float duration)
    {
        var speak = EnemyObjects.SpeakTemplate;
        // Without a speak template the line is not shown.
        if (speak == null)
        {
            return;
        }
        UIHelper.SetUiLabelText(speak.TextLabel, text);
        speak.StartSpeak(duration, position);
    }

    public void AddBattleUserSpeak(BattlePlayerSpeakEnum type, int speakId)
    {
        // The player speaks as slot 0.
        AddBattlePartySpeak(type, speakId, 0);
    }

    public void AddBattlePartySpeak(BattlePlayerSpeakEnum type, int speakId, int slotIndex)
    {
        var component = GetPlayerUiComponent(slotIndex);
        var speakData = PersistentScene.Static.BattleSpeakDataManager.GetData(speakId);
        if (component != null && speakData != null)
        {
            // Only the speak's Desc is shown; an unknown speak or slot shows nothing.
            component.ShowGreetMessage(speakData.Desc);
        }
    }

    public void AddMessage(string nickName, string message, bool isMyLog)
    {
        // The list only grows, so the label shows the whole history as "nickname: message" lines;
        // isMyLog has no effect here.
        _messages.Add(nickName + ": " + message);
        UIHelper.SetUiLabelText(CommunicateObjects.MessageLabel, string.Join("\n", _messages.ToArray()));
    }

    #endregion

    #region Result

    public void BuildBattleResultComponent(bool isWin, bool triggerExist, BattleHostInfo nextBattleHost, BattleReward battleReward, int prevExp,
        List<ExpRewardUserCardInfo> prevCardInfoList, long gainContPoint, long resultContPoint, int[] buffItemNumbers, WorldBossSeasonRankData rankData)
    {
        _nextBattleHost = nextBattleHost;
        var battleDataManager = PersistentScene.Static.BattleDataManager;
        // A null reward becomes an empty BattleReward, so the field reads below need no null
        // checks.
        var reward = battleReward ?? new BattleReward();

        var pointType = BattleResultComponent.BattleRewardPointType.None;
        long gainPoint = 0;
        long resultPoint = 0;
        // A world boss battle always reports contribution points. Other battles report event
        // points only when GainEventPoint is above 0. Otherwise the type stays None with both
        // values 0.
        if (battleDataManager.BattleData.Type == BattleType.WorldBoss)
        {
            pointType = BattleResultComponent.BattleRewardPointType.WorldBossContribute;
            gainPoint = gainContPoint;
            resultPoint = resultContPoint;
        }
        else if (reward.GainEventPoint > 0)
        {
            pointType = BattleResultComponent.BattleRewardPointType.EventPoint;
            gainPoint = reward.GainEventPoint;
            resultPoint = reward.EventPoint;
        }

        // OnClickBattleResult is handed over both as the second argument here and as the
        // component's close handler.
        PersistentScene.Static.CommonPrefabUIManager.CreateBattleResultComponent(component =>
        {
            // UI disabled mode is switched on, and the main anchor is listed among the component's
            // disabled anchors.
            PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;
            component.DisabledUiAnchorList.Add(PersistentScene.Static.UIAnchor);
            component.AddBattleRewardScene(isWin, reward.BaseGainMoney, reward.BonusGainMoney, pointType, gainPoint, resultPoint,
                reward.EliteClearTimeMs, reward.EliteClearGrade, null, null, prevCardInfoList,
                battleDataManager.ActiveCardList.ToArray(), battleDataManager.PassiveCardList.ToArray(), buffItemNumbers, rankData);
            component.AddRewardScene(reward.RewardCardInfos, reward.RewardItemDatas);
            component.AddTriggerEventScene(triggerExist);
            component.OnClickCloseFunc = OnClickBattleResult;
            // Kept for StartBattleResultScene and StartTween, which do nothing before it is set.
            _battleResultComponent = component;
        }, OnClickBattleResult);
    }

    public void StartBattleResultScene()
    {
        if (_battleResultComponent != null)
        {
            _battleResultComponent.Started = true;
        }
    }

    /// <summary>
    /// Starts the result screen's tweens so its panels come in.
    /// </summary>
    public void StartTween()
    {
        if (_battleResultComponent != null)
        {
            // The true argument includes inactive children, so tweens on hidden panels start too.
            foreach (var tween in _battleResultComponent.gameObject.GetComponentsInChildren<UITweener>(true))
            {
                tween.enabled = true;
            }
        }
    }

    /// <summary>
    /// Closing the result leaves the battle: into the next elite battle when the server named one,
    /// else back to where the battle was started from.
    /// </summary>
    private void OnClickBattleResult()
    {
        PersistentScene.Static.CommonPrefabUIManager.DestroyUi();
        var battleDataManager = PersistentScene.Static.BattleDataManager;
        // The exit-room request flag is cleared before leaving.
        battleDataManager.RequestExitRoom = false;
        if (_nextBattleHost != null)
        {
            // The next elite battle is entered with the deck number of the current one.
            battleDataManager.ManageBattleHostInfo(_nextBattleHost, battleDataManager.DeckNo, false);
        }
        else
        {
            PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
        }
    }

    #endregion

    private void ForEachPlayerUiComponent(Action<BattlePlayerUiComponent> action)
    {
        // Order: player, party, enemy. Callers that must touch only players skip the enemy
        // themselves, as SetUserAlert does.
        action(PlayerObjects.BattleUiComponentPlayer);
        foreach (var component in PartyObjects.BattleUiComponentParty)
        {
            action(component);
        }
        action(EnemyObjects.BattleUiComponentEnemy);
    }
}
