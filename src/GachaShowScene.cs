/*
 * Runs a shared card-draw room over a WebSocket connection: one owner starts the draw and advances
 * through the room's cards while observers watch it and post short emotion bubbles. Awake wires
 * the buttons, starts loading the card-get effect and sets up the owner or observer view, and
 * Update then drives the scene every frame. Each frame it steps the connection state machine and
 * heartbeat, expires emotion bubbles, counts down the button cooldown, handles the automatic exit
 * after the end, keeps the stat-UI camera aligned and applies at most one queued action log. After
 * a successful connect, server GachaRoomLog messages are split: action logs are queued and
 * replayed with spacing, while emotion logs become bubbles at once. The static QueryGachaRoomHost
 * and RequestJoinGachaRoom resolve the room host and join the room, and they fill the shared data
 * that GetWebSocketHost and RefreshCardCount later read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.ClientTextKey;
using Shared.DataClass;
using Shared.GachaRoom;
using Shared.GachaRoom.SendEvent;
using Shared.WebSocket;
using UnityEngine;

public class GachaShowScene : BaseScene
{
    /// <summary>
    /// One emotion bubble on screen, with the Time.time at which it was added; UpdateEmotionText
    /// uses AddTime to start its erase tweens and destroy it, and AddEmotionLog reads GameObject
    /// for overlap checks.
    /// </summary>
    private class EmotionTextInfo
    {
        public string LoginId { get; set; }
        public string Text { get; set; }
        public float AddTime { get; set; }
        public GameObject GameObject { get; set; }
    }

    /// <summary>
    /// Serializable so the Unity inspector can fill these references; every UI element the scene
    /// touches is reached through this container.
    /// </summary>
    [Serializable]
    public class CubeRoomObjectContainer
    {

        public GameObject NextPanel;
        public UILabel AddFpValueLabel;
        public UILabel AddFriendFpValueLabel;
        
        public GameObject AnnounceObject;
        public UILabel AnnounceLabel;

        public GameObject StartButton;
        public GameObject BackButton;

        public GameObject CardGetPosition;
        public UILabel CardCountLabel;

        public UISlider VpFirstSlider;
        public UISlider VpSecondSlider;
        public GameObject VpFlasher;

        public UILabel FpValueLabel;
        public UILabel CashValueLabel;
        public UILabel CubeTicketValueLabel;

        public GameObject EmotionUmmButton;
        public GameObject EmotionExclaimButton;
        public GameObject EmotionRandomButton;
        /// <summary>
        /// EnableButton only tints each emotion button sprite with one of these two colors and
        /// never disables its input; OnClickEmotion enforces the cooldown by checking _coolTime
        /// itself.
        /// </summary>
        public Color EmotionEnableColor;
        public Color EmotionDisableColor;
        /// <summary>
        /// Cooldown length in seconds after an emotion is sent; UpdateButtonState counts it down
        /// with Time.deltaTime.
        /// </summary>
        public float EmotionButtonCoolTime;

        public UIGrid FriendListGrid;
        public GameObject FriendListTemplate;

        public GameObject EmotionRoot;
        /// <summary>
        /// Awake uses the localPosition and localScale of this transform as a rectangle, centre
        /// plus or minus half the scale, and bubbles are placed at random inside it. For example,
        /// position (0,0) and scale (400,200) give a range from (-200,-100) to (200,100).
        /// </summary>
        public Transform EmotionArea;

        public GameObject FriendEmotionTemplate;
        public Color DefaultEmotionColor;
        public Color MyEmotionColor;
        /// <summary>
        /// A bubble lives for this many seconds after its AddTime. Within the last
        /// EmoticonEraseDuration seconds, tweens in EmotionEraseTweenGroup are played. With 5 and
        /// 1, the erase tweens start at 4 s and the bubble is destroyed at 5 s.
        /// </summary>
        public float EmotionExpireTime;

        public float EmoticonEraseDuration;
        public int EmotionEraseTweenGroup;

        /// <summary>
        /// SetView hides these objects for observers, and nothing in this class turns them back on.
        /// </summary>
        public GameObject[] DisableObjectsIfObserver;

        public UICamera Camera3D;
        /// <summary>
        /// UpdateCamera3DForStatUi copies Camera3D's transform and field of view onto this camera
        /// every frame, and SetAlpha uses its culling mask to pick which widgets fade in late.
        /// </summary>
        public UICamera Camera3DForStatUi;
        public UICamera Camera2D;

        // 가챠 역할
        public GameObject GachaRoleContainer;
        public GameObject GachaRoleHealerObject;
        public GameObject GachaRoleDealerObject;
        public GameObject GachaRoleTankerObject;
        public UILabel GachaRoleText;
        public UILabel GachaRoleTextSRP;

        /// <summary>
        /// While this object is active in the hierarchy, card effects destroy themselves or are not
        /// built; BuildGachaResultComponent turns it on before showing the results.
        /// </summary>
        public GameObject CoverAllUiObject;
    }

    public GachaShowScene.CubeRoomObjectContainer CubeRoomObjects;

    /// <summary>
    /// Set once the first connect attempt has finished, even if it failed, so that IsSceneReady
    /// waits only for the attempt and the effect load.
    /// </summary>
    private bool _isConnectedToGachaRoom;
    private bool _allResourceLoaded;
    private bool _isOwner;
    /// <summary>
    /// False while a card effect is fading in and true once the card is fully shown or the intro is
    /// running; OnClickNextCard sends SkipCard only while this is true.
    /// </summary>
    private bool _skipAvailable;
    private bool _started;
    private bool _ended;
    private const float EmotionTextHeight = 30.0f;
    /// <summary>
    /// Seconds left before another emotion can be sent; zero or below means emotions are allowed.
    /// </summary>
    private float _coolTime;
    private Vector2 _minPos;
    private Vector2 _maxPos;
    /// <summary>
    /// Time.time at which the End action log was applied; UpdateEnd measures the automatic-exit
    /// delay from it.
    /// </summary>
    private float _endedTime;
    private readonly List<EmotionTextInfo> _emotionTextList = new List<EmotionTextInfo>();
    private readonly List<PartyMemberTemplateComponent> _observerList = new List<PartyMemberTemplateComponent>();
    /// <summary>
    /// Filled from the socket handler and drained by UpdateActionLog one entry per interval, so
    /// logs that arrive together are applied in order but spread over several frames.
    /// </summary>
    private Queue<GachaActionLog> _actionLogQueue = new Queue<GachaActionLog>();
    /// <summary>
    /// MinValue marks that no log has been applied yet, so the first queued log is applied without
    /// waiting.
    /// </summary>
    private DateTime _lastActionLogTime = DateTime.MinValue;

    /// <summary>
    /// Seconds after the End log before UpdateEnd calls OnClickBack on its own.
    /// </summary>
    private const float RoomExitTime = 60f;
    private const int waitingTime = 20;
    /// <summary>
    /// UpdateActionLog compares this against TotalMilliseconds, so queued action logs are applied
    /// at least 150 ms apart.
    /// </summary>
    private const float GachaShowTime = 150f;
    /// <summary>
    /// Cleared the first time the automatic exit fires, so it is tried once per scene.
    /// </summary>
    private bool _checkAutoExit = true;
    
    /// <summary>
    /// Time.time of the last heartbeat or successful connect; UpdateRequestState sends a Heartbeat
    /// once more than 14 s have passed since then.
    /// </summary>
    private float _lastSendPingTime;
    private GameObject _effectResource;

    private readonly RequestStateInfo _webSocketRequestState = new RequestStateInfo();
    /// <summary>
    /// ConnectWebSocket and the 10 second disconnect timeout in CheckWebSocket both act only while
    /// this is true.
    /// </summary>
    private bool _requestProcessValid = true;

    /// <summary>
    /// The most recent card effect instance. The next card effect destroys it, and the intro
    /// coroutine stops waiting once this no longer points at its own effect.
    /// </summary>
    private GameObject _previousEffect;
    
    /// <summary>
    /// Zero means connected, or no disconnect seen yet; otherwise it holds the Time.time at which
    /// the disconnect was first noticed.
    /// </summary>
    private float _webSocketDisconnectedTime;

    /// <summary>
    /// Revealed cards in room order, so entry i is card i of the room. It is handed to the result
    /// screen and then cleared.
    /// </summary>
    private readonly List<UserCardInfo> _gacha11ResultList = new List<UserCardInfo>();

    /// <summary>
    /// Holds the connection state for CheckWebSocket. Once State is Fixed, the setter ignores every
    /// later assignment, so Fixed is final for the life of the scene.
    /// </summary>
    internal class RequestStateInfo
    {
        private RequestState _state;

        public RequestState State
        {
            get { return _state; }
            set
            {
                if (_state != RequestState.Fixed)
                {
                    _state = value;
                }
            }
        }

        /// <summary>
        /// Done and Fixed count as valid; every other state means a connection is being checked,
        /// requested or set up.
        /// </summary>
        public bool IsValid()
        {
            return _state == RequestState.Done || _state == RequestState.Fixed;
        }
    }

    public GachaShowScene() { }

    public override bool IsScreenlock()
    {
        return true;
    }

    /// <summary>
    /// After the base handling, refreshes only the label for the stat that changed. For CubeTicket,
    /// both ticket counts are read from the item list: with a gold ticket the label uses a
    /// formatted message carrying both numbers, otherwise it shows the plain normal count, so 3
    /// normal and 0 gold shows just 3.
    /// </summary>
    public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
    {
        base.OnStatModified(statType, isInitial, value, modifiedAmount);
        switch (statType)
        {
            case StatType.Cash:
            case StatType.FreeCash:
                PersistentScene.Static.SetCashUiLabel(CubeRoomObjects.CashValueLabel);
                break;
            case StatType.Fp:
                UIHelper.SetUiLabelText(CubeRoomObjects.FpValueLabel, PersistentScene.Static.AccountInfo.Fp);
                break;
            case StatType.CubeTicket:
                int normalTicket = PersistentScene.Static.UserItemInfoList.GetItemCount((int)ItemIconEnum.TicketGacha);
                int goldTicket = PersistentScene.Static.UserItemInfoList.GetItemCount((int)ItemIconEnum.TicketGoldGacha);
                if (goldTicket > 0)
                {
                    string str = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_TICKET_COUNT_WITH_GOLD, "normal", normalTicket, "gold", goldTicket);
                    UIHelper.SetUiLabelText(CubeRoomObjects.CubeTicketValueLabel, str);
                }
                else
                {
                    UIHelper.SetUiLabelText(CubeRoomObjects.CubeTicketValueLabel, normalTicket);
                }
                break;
        }
    }

    /// <summary>
    /// Sets the first card count and VP bar using index 0 of the VP progress list, registers all
    /// button handlers, starts loading the effect and picks the owner or observer layout before any
    /// socket message arrives.
    /// </summary>
    void Awake()
    {
        BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        RefreshCardCount(0);
        RefreshVpSlider(GetProcessVpValue(0));

        UIHelper.RegisterUIButtonHandler(CubeRoomObjects.StartButton, gameObject, OnClickStart);
        UIHelper.RegisterUIButtonHandler(CubeRoomObjects.BackButton, gameObject, OnClickBack);
        UIHelper.RegisterUIButtonHandler(CubeRoomObjects.EmotionExclaimButton, gameObject, OnClickExclaim);
        UIHelper.RegisterUIButtonHandler(CubeRoomObjects.EmotionUmmButton, gameObject, OnClickMmm);
        UIHelper.RegisterUIButtonHandler(CubeRoomObjects.EmotionRandomButton, gameObject, OnClickQuestion);
        UIHelper.RegisterUIButtonHandler(CubeRoomObjects.NextPanel, gameObject, OnClickNextCard);

        StartCoroutine(PrepareGachaEffect());

        // SetOwnerView must run before SetWaitingView, because SetWaitingView reads _isOwner to
        // decide whether the start button may appear.
        bool isOwner = PersistentScene.Static.GachaDataManager.IsOwner();
        SetOwnerView(isOwner);
        // Starts in the waiting state: start button hidden and announcement shown, until a Ready
        // action log calls SetWaitingView(false).
        SetWaitingView(true);

        // 역할 보여주기
        if (PersistentScene.Static.GachaDataManager.GachaRoomInfo != null)
        {
            var roomInfo = PersistentScene.Static.GachaDataManager.GachaRoomInfo;
            // The container shows only when a role is set, and at most one of the three icons is
            // shown; SRPlus shows none of the icons and uses the separate SRP label instead.
            UIHelper.EnableGameObject(CubeRoomObjects.GachaRoleContainer, roomInfo.GachaRoleType != GachaRoleType.None);
            UIHelper.EnableGameObject(CubeRoomObjects.GachaRoleHealerObject, roomInfo.GachaRoleType == GachaRoleType.Healer);
            UIHelper.EnableGameObject(CubeRoomObjects.GachaRoleDealerObject, roomInfo.GachaRoleType == GachaRoleType.Dealer);
            UIHelper.EnableGameObject(CubeRoomObjects.GachaRoleTankerObject, roomInfo.GachaRoleType == GachaRoleType.Tanker);
            UILabel roleLabel;
            switch (roomInfo.GachaRoleType)
            {
                case GachaRoleType.SRPlus:
                    roleLabel = CubeRoomObjects.GachaRoleTextSRP;
                    UIHelper.EnableGameObject(CubeRoomObjects.GachaRoleText, false);
                    UIHelper.EnableGameObject(CubeRoomObjects.GachaRoleTextSRP, true);
                    break;
                default:
                    roleLabel = CubeRoomObjects.GachaRoleText;
                    UIHelper.EnableGameObject(CubeRoomObjects.GachaRoleTextSRP, false);
                    UIHelper.EnableGameObject(CubeRoomObjects.GachaRoleText, true);
                    break;
            }
            
            // Stays empty for None and for any type not listed, so the role label is cleared in
            // that case.
            string roleString = string.Empty;
            switch (roomInfo.GachaRoleType)
            {
                case GachaRoleType.Healer:
                    roleString = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_ROLE_HEALER);
                    break;
                case GachaRoleType.Dealer:
                    roleString = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_ROLE_DEALER);
                    break;
                case GachaRoleType.Tanker:
                    roleString = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_ROLE_TANKER);
                    break;
                case GachaRoleType.SRPlus:
                    roleString = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_ROLE_SRPLUS);
                    break;
            }
            UIHelper.SetUiLabelText(roleLabel, roleString);
        }

        // The two templates exist only to be cloned by AddObserver and AddEmotionLog, and the FP
        // label stays hidden until FadeOutAddFpValue shows it.
        UIHelper.EnableGameObject(CubeRoomObjects.FriendEmotionTemplate, false);
        UIHelper.EnableGameObject(CubeRoomObjects.FriendListTemplate, false);
        UIHelper.EnableGameObject(CubeRoomObjects.AddFpValueLabel, false);

        _minPos = CubeRoomObjects.EmotionArea.transform.localPosition - (CubeRoomObjects.EmotionArea.transform.localScale / 2);
        _maxPos = CubeRoomObjects.EmotionArea.transform.localPosition + (CubeRoomObjects.EmotionArea.transform.localScale / 2);
    }

    void Start()
    {
    }

    public override bool IsSceneReady()
    {
        return _isConnectedToGachaRoom && _allResourceLoaded;
    }

    public static string GetWebSocketHost()
    {
        string requestUrl = PersistentScene.WebSocketServerRequestUrl;

        Uri uri = new Uri(requestUrl);
        string host = uri.Host;

        string gachaRoomWebSocketHost = "ws://" + host + ":" + PersistentScene.WebSocketServerPort;
        return gachaRoomWebSocketHost;
    }

    /// <summary>
    /// Closes the room connection when the scene object is destroyed, so the socket does not
    /// outlive the scene.
    /// </summary>
    void OnDestroy()
    {
        if (PersistentScene.Static.WebSocketManager != null)
        {
            PersistentScene.Static.WebSocketManager.CloseWebSocket();
        }
    }

    /// <summary>
    /// Observers may leave at any time; the owner may leave only after the End log has set _ended.
    /// </summary>
    public bool CanLeave()
    {
        return (!IsOwner()) || IsFinished();
    }

    public bool IsOwner()
    {
        return _isOwner;
    }

    public bool IsFinished()
    {
        return _ended;
    }

    /// <summary>
    /// The connection state is stepped first each frame; queued action logs are applied last, after
    /// the UI timers have updated.
    /// </summary>
    void Update()
    {
        UpdateRequestState();
        UpdateEmotionText();
        UpdateButtonState();
        UpdateEnd();
        UpdateCamera3DForStatUi();
        UpdateActionLog();
    }

    public override void OnMoved()
    {
        BaseMenuTemplateComponent.UpdateHudState();
    }

    /// <summary>
    /// For the owner, CardCount is set at join time to the size of the card list, and addValue is
    /// the number of cards revealed so far. With CardCount 40, the ShowCard log for index 2 shows
    /// 43. Observers see their own current card list count.
    /// </summary>
    void RefreshCardCount(int addValue)
    {
        if (PersistentScene.Static.GachaDataManager.IsOwner())
        {
            UIHelper.SetUiLabelText(CubeRoomObjects.CardCountLabel, PersistentScene.Static.GachaDataManager.CardCount + addValue);
        }
        else
        {
            UIHelper.SetUiLabelText(CubeRoomObjects.CardCountLabel, PersistentScene.Static.UserCardInfoList.GetInfoCount());
        }
    }

    /// <summary>
    /// Drives a two-stage mileage bar from Mileage_Cost and Mileage_Max. With Cost 100 and Max 200:
    /// a value of 50 gives first 0.5 and second 0; 130 gives first 1, second 0.3 and the flasher
    /// on; 200 or more gives both bars full.
    /// </summary>
    void RefreshVpSlider(int processValue)
    {
        float firstSliderValue = 0.0f;
        float secondSliderValue = 0.0f;
        bool bFlasherEnable = false;

        if (processValue >= PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Max)
        {
            firstSliderValue = 1.0f;
            secondSliderValue = 1.0f;
            bFlasherEnable = true;
        }
        else if (processValue >= PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Cost)
        {
            // 첫번째 보상을 받은 상태에서 다음 보상 까지 모아지는 상태값 보여주기
            int remainder = processValue % PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Cost;
            firstSliderValue = 1.0f;
            secondSliderValue = (float)remainder / PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Cost;
            bFlasherEnable = true;
        }
        else
        {
            // 첫번째 보상을 받지 못한 상태값 보여주기
            float processValueFloat = processValue;
            firstSliderValue = processValueFloat / PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Cost;
            secondSliderValue = 0.0f;
        }
        UIHelper.SetUiSliderValue(CubeRoomObjects.VpFirstSlider, firstSliderValue);
        UIHelper.SetUiSliderValue(CubeRoomObjects.VpSecondSlider, secondSliderValue);
        UIHelper.EnableGameObject(CubeRoomObjects.VpFlasher, bFlasherEnable);
    }

    /// <summary>
    /// Once the room has ended, waits RoomExitTime seconds and then behaves as if Back was pressed.
    /// That opens the results for the owner and leaves the room for an observer.
    /// </summary>
    void UpdateEnd()
    {
        if (_ended && _checkAutoExit)
        {
            float time = Time.time;
            float spendTime = time - _endedTime;

            if (spendTime > RoomExitTime)
            {
                _endedTime = Time.time + RoomExitTime;
                _checkAutoExit = false; // 한번만 시도하도록
                OnClickBack();
            }
        }
    }

    /// <summary>
    /// Steps the connection through CheckWebSocket every frame and sends a heartbeat only when it
    /// reports a usable connection.
    /// </summary>
    private void UpdateRequestState()
    {
        bool isConnected = CheckWebSocket();
        if (isConnected == false)
        {
            return;
        }

        float currentTime = Time.time;
        float elapsedTime = currentTime - _lastSendPingTime;

        // Example: with the last ping at 100.0 s, the next Heartbeat goes out on the first frame
        // after 114.0 s.
        if (elapsedTime > 14.0f)
        {
            // 진행 중에 연결이 끊어지면 다시 살리기
            _lastSendPingTime = currentTime;
            Heartbeat ping = new Heartbeat();
            PersistentScene.Static.WebSocketManager.SendWebSocket(ping);
        }
    }

    /// <summary>
    /// Returns true when the connection is usable. Check moves to Done if connected and to Request
    /// if not; Request starts a connect, which moves to Processing; Processing waits; Done stays
    /// true while connected and drops back to Request on a disconnect. A disconnect lasting over 10
    /// s sets Fixed, shows a popup that leads home, and from then on this returns true at once, so
    /// the popup appears once.
    /// </summary>
    private bool CheckWebSocket()
    {
        if (_webSocketRequestState.State == RequestState.Fixed)
        {
            return true;
        }

        bool isConnected = PersistentScene.Static.WebSocketManager.IsConnected();
        if (isConnected == true)
        {
            _webSocketDisconnectedTime = 0;
        }
        else
        {
            // Zero is treated as not yet recorded, so only the first disconnected frame stores the
            // time; for example a drop at 100 s triggers the timeout on the first frame after 110
            // s.
            if (Mathf.Approximately(_webSocketDisconnectedTime, 0) == true)
            {
                _webSocketDisconnectedTime = Time.time;
            }
        }

        if (_webSocketDisconnectedTime > 0 && _requestProcessValid == true)
        {
            float elapsedTime = Time.time - _webSocketDisconnectedTime;
            if (elapsedTime > 10.0f)
            {
                _webSocketRequestState.State = RequestState.Fixed;
                string errorMessage = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.WEBSOCKET_DISCONNECTED);
                PersistentScene.Static.ShowGeneralPopup(errorMessage, () =>
                {
                    PersistentScene.Static.SceneMoveManager.MoveToHomeScene(false);
                });
                return false;
            }
        }

        // A drop while Done switches to Request and returns false; the reconnect itself starts on
        // the next frame's pass through the Request case.
        switch (_webSocketRequestState.State)
        {
            case RequestState.Done:
                if (isConnected == false)
                {
                    _webSocketRequestState.State = RequestState.Request;
                }
                else
                {
                    return true;
                }
                break;
            case RequestState.Check:
                if (isConnected == false)
                {
                    _webSocketRequestState.State = RequestState.Request;
                }
                else
                {
                    _webSocketRequestState.State = RequestState.Done;
                }
                break;
            case RequestState.Request:
                ConnectWebSocket();
                break;
            case RequestState.Processing:
                // wait
                break;
        }

        return false;
    }

    /// <summary>
    /// Only the Request state may start a connect, so repeated calls during Processing do not start
    /// a second coroutine.
    /// </summary>
    private void ConnectWebSocket()
    {
        if (_webSocketRequestState.State != RequestState.Request)
        {
            return;
        }

        if (_requestProcessValid == false)
        {
            return;
        }


        StartCoroutine(ConnectWebSocketCoroutine());
    }


    /// <summary>
    /// Marks the state Processing, builds the host and waits for the connect callback, whatever its
    /// outcome. On success it registers the room log handler, resets the heartbeat clock, marks
    /// Done and binds the socket to the owner's room. On failure it waits 300 ms and sets Check, so
    /// CheckWebSocket retries through Request on a later frame.
    /// </summary>
    private IEnumerator ConnectWebSocketCoroutine()
    {
        if (PersistentScene.Static.WebSocketManager.IsConnected() == true)
        {
            yield break;
        }

        if (_webSocketRequestState.State != RequestState.Request)
        {
            yield break;
        }

        _webSocketRequestState.State = RequestState.Processing;

        // With no nickname, RemoveObserver removes only the first entry of the observer list.
        RemoveObserver();

        bool finished = false;
        string gachaRoomWebSocketHost = GetWebSocketHost();
        DebugWrapper.Log(gachaRoomWebSocketHost);
        PersistentScene.Static.WebSocketManager.Connect(gachaRoomWebSocketHost, (bool connected) =>
        {
            finished = true;
        });

        while (finished == false)
        {
            yield return null;
        }

        // Set on failure too, so a failed connect does not keep IsSceneReady false.
        _isConnectedToGachaRoom = true;

        if (PersistentScene.Static.WebSocketManager.IsConnected() == true)
        {
            // Room messages from the server are routed to ProcessGachaRoomLog from here on.
            PersistentScene.Static.WebSocketManager.AddHandler<GachaRoomLog>((o, data) =>
            {
                ProcessGachaRoomLog(data);
            });

            _lastSendPingTime = Time.time;
            _webSocketRequestState.State = RequestState.Done;

            // Tells the server which owner's room this connection belongs to; the reply is not
            // handled.
            UseWebSocket.Request webSocketRequest = new UseWebSocket.Request();
            webSocketRequest.OwnerId = PersistentScene.Static.GachaDataManager.GachaRoomInfo.OwnerId;
            PersistentScene.RequestToWebSocketServer<UseWebSocket.Request, UseWebSocket.Response>(webSocketRequest, null, null, PersistentScene.RequestToServerArgs.None);
        }
        else
        {
            DebugWrapper.Log("ConnectWebSocketCoroutine Failed : " + 300);
            CoroutineProcessor processor = new CoroutineProcessor();
            yield return StartCoroutine(processor.WaitMs(300));

            _webSocketRequestState.State = RequestState.Check;
        }
    }

    /// <summary>
    /// Plays the erase tweens for bubbles inside their erase window and destroys bubbles whose time
    /// is up. Expired entries are collected first and removed after the loop, because removing from
    /// a List during foreach throws InvalidOperationException.
    /// </summary>
    private void UpdateEmotionText()
    {
        List<EmotionTextInfo> removeList = new List<EmotionTextInfo>();
        foreach (EmotionTextInfo info in _emotionTextList)
        {
            float endTime = info.AddTime + CubeRoomObjects.EmotionExpireTime;
            float remainTime = endTime - Time.time;
            if (remainTime <= CubeRoomObjects.EmoticonEraseDuration)
            {
                UITweener[] components = info.GameObject.GetComponentsInChildren<UITweener>();
                foreach (UITweener component in components)
                {
                    if (component.tweenGroup == CubeRoomObjects.EmotionEraseTweenGroup)
                    {
                        component.Play(true);
                    }
                }
            }
            if (remainTime <= 0)
            {
                removeList.Add(info);
            }
        }

        foreach (EmotionTextInfo info in removeList)
        {
            _emotionTextList.Remove(info);
            Destroy(info.GameObject);
        }
    }

    /// <summary>
    /// Counts the cooldown down by frame time, and once it reaches zero restores the enabled tint
    /// on all three emotion buttons every frame.
    /// </summary>
    private void UpdateButtonState()
    {
        if (_coolTime > 0)
        {
            _coolTime -= Time.deltaTime;
        }
        else
        {
            EnableButton(CubeRoomObjects.EmotionExclaimButton, true);
            EnableButton(CubeRoomObjects.EmotionUmmButton, true);
            EnableButton(CubeRoomObjects.EmotionRandomButton, true);
        }
    }

    /// <summary>
    /// Recolors the button's UISprite with the enable or disable color and does nothing if the
    /// button or sprite is missing.
    /// </summary>
    private void EnableButton(GameObject button, bool on)
    {
        if (button == null)
        {
            return;
        }

        UISprite sprite = button.GetComponent<UISprite>();
        if (sprite == null)
        {
            return;
        }

        sprite.color = on ? CubeRoomObjects.EmotionEnableColor : CubeRoomObjects.EmotionDisableColor;
    }

    public void SetOwnerView(bool whoami)
    {
        _isOwner = whoami;
        SetView();
    }

    /// <summary>
    /// Only hides objects, and only for observers; the owner path changes nothing, so switching
    /// back to owner does not restore anything hidden earlier.
    /// </summary>
    public void SetView()
    {
        if (!_isOwner)
        {
            if (CubeRoomObjects.DisableObjectsIfObserver != null)
            {
                foreach (GameObject go in CubeRoomObjects.DisableObjectsIfObserver)
                {
                    UIHelper.EnableGameObject(go, false);
                }
            }
        }
    }

    /// <summary>
    /// The start button appears only when not waiting, for the owner, and before the Start log. The
    /// announce label shows the constant waitingTime in both states.
    /// </summary>
    public void SetWaitingView(bool isWaiting)
    {
        bool startButtonEnable = !isWaiting && _isOwner && !_started;
        UIHelper.EnableGameObject(CubeRoomObjects.StartButton, startButtonEnable);
        UIHelper.EnableGameObject(CubeRoomObjects.AnnounceObject, isWaiting);
        UIHelper.SetUiLabelText(CubeRoomObjects.AnnounceLabel, GachaShowScene.waitingTime);
    }

    /// <summary>
    /// Owner before the end gets an error popup and stays; owner after the end goes to the result
    /// screen; observers send Leave and go back.
    /// </summary>
    public override void OnClickBack()
    {
        DebugWrapper.Log("isOwner: " + _isOwner + ", _ended: " + _ended);
        if (_isOwner)
        {
            if (!_ended)
            {
                string text = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.GACHA_ROOM_OWNER_OUT);
                PersistentScene.Static.ShowErrorPopup(text);
            }
            else
            {
                BuildGachaResultComponent();
            }
        }
        else
        {
            MoveToPrevScene();
        }
    }
    
    /// <summary>
    /// Moves to the previous scene on both success and failure of the Leave request, so a failed
    /// request never keeps the user in the room.
    /// </summary>
    private void MoveToPrevScene()
    {
        SendGachaRoomEvent(GachaActionType.Leave, EmotionLogType.None, null, ()=>
        {
            PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
        }, (response)=>
            {
                PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
            });
    }

    /// <summary>
    /// Hides the start controls at once; _started is set only when the server's Start log is
    /// applied in ProcessActionLog.
    /// </summary>
    private void OnClickStart()
    {
        UIHelper.EnableGameObject(CubeRoomObjects.StartButton, false);
        UIHelper.EnableGameObject(CubeRoomObjects.AnnounceObject, false);

        SendGachaRoomEvent(GachaActionType.Start, EmotionLogType.None, null, null, (response) =>
        {
            string text = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.NETWORK_UNABLE);
            PersistentScene.Static.ShowErrorPopup(text);
        });
    }

    /// <summary>
    /// Contravariant in T, so a handler written for a base response type can be passed where a more
    /// derived response is expected.
    /// </summary>
    public delegate void OnResponseFail<in T>(T response) where T : BaseSocketItem.BaseResponse;

    private void OnClickQuestion()
    {
        OnClickEmotion(EmotionLogType.Question);
    }

    private void OnClickExclaim()
    {
        OnClickEmotion(EmotionLogType.Exclamation);
    }

    private void OnClickMmm()
    {
        OnClickEmotion(EmotionLogType.Consideration);
    }

    /// <summary>
    /// Checks the socket's IsAlive directly first and sends the user home if it is dead. Then it
    /// either requests the next card, or, for the owner after the end, opens the results.
    /// </summary>
    private void OnClickNextCard()
    {
        if (PersistentScene.Static.WebSocketManager.WebSocket.IsAlive == false)
        {
            string errorMessage = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.NETWORK_UNABLE);
            PersistentScene.Static.ShowErrorPopup(errorMessage,
                () =>
                {
                    PersistentScene.Static.SceneMoveManager.MoveToHomeScene(true);
                });
            return;
        }

        // A NoExistGachaRoom error marks the room as ended, so the owner's next click on this
        // panel goes to the result screen instead.
        if (_skipAvailable && !_ended)
        {
            SendGachaRoomEvent(GachaActionType.SkipCard, EmotionLogType.None, null, null, (response) =>
            {
                if (response.ErrorCode == ErrorCode.NoExistGachaRoom)
                {
                    _ended = true;
                }
                string text = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.NETWORK_UNABLE);
                PersistentScene.Static.ShowErrorPopup(text);
            });
        }
        else if (_isOwner && _ended)
        {
            BuildGachaResultComponent();
        }
    }

    /// <summary>
    /// Clones the template row into the friend grid and tracks it in _observerList for numbering
    /// and removal.
    /// </summary>
    public void AddObserver(string loginId, string nickName, bool isFpReceived)
    {
        DebugWrapper.Log("AddObserver : " + nickName);
        if (CubeRoomObjects.FriendListTemplate == null)
        {
            DebugWrapper.LogWarning("Friend list template == null");
            return;
        }

        PartyMemberTemplateComponent component = UIHelper.AddListObject<PartyMemberTemplateComponent>(CubeRoomObjects.FriendListTemplate, CubeRoomObjects.FriendListGrid);
        if (component == null)
        {
            DebugWrapper.LogWarning("PartyMemberTemplateComponent null" + nickName);
            return;
        }
        _observerList.Add(component);
        component.NickName = nickName;
        UIHelper.SetUiLabelText(component.NameLabel, nickName);

        // When the FP was already received, only the row is added. Otherwise the FP animation goes
        // on the local label for the user's own join, or on the friend's row when this client is
        // the owner.
        if (isFpReceived)
        {
            return;
        }

        if (loginId == PersistentScene.Static.AccountInfo.LoginId)
        {
            // 본인일 경우 FP 획득 표시
            StartCoroutine(FadeOutAddFpValue());
        }
        else if (IsOwner())
        {
            StartCoroutine(FadeOutAddFriendFpValue(component));
        }
    }

    // 운영자가 아닌 사용자 입장에서의 FP 증가 표시
    private IEnumerator FadeOutAddFpValue()
    {
        // The owner is shown the room-creation amount and observers the room-entry amount.
        // Timeline: 0.5 s delay, 1 s hold, then a 3 s fade.
        int addedFp = IsOwner() ? PersistentScene.Static.CommonDataManager.CommonTableData.Friend_Fp_GachaCreateRoom : PersistentScene.Static.CommonDataManager.CommonTableData.Friend_Fp_GachaEnterRoom;

        ClientNormalTimeManager timeManager = new ClientNormalTimeManager();

        // delay
        int delayTimeMs = 500;
        timeManager.SetEndTimeMs(delayTimeMs);
        while (timeManager.CheckProcessNotEnd())
        {
            yield return null;
        }

        UIHelper.SetUiLabelText(CubeRoomObjects.AddFpValueLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_ADD_FP, "fp", addedFp));
        UIHelper.EnableGameObject(CubeRoomObjects.AddFpValueLabel);

        // wait
        int waitTimeMs = 1000;
        timeManager.SetEndTimeMs(waitTimeMs);
        while (timeManager.CheckProcessNotEnd())
        {
            yield return null;
        }

        // fadeout
        int fadeTimeMs = 3000;
        timeManager.SetEndTimeMs(fadeTimeMs);
        // During the fade, alpha is (3000 - d) / 3000 with d from GetDeltaTimeMs, and the label
        // rises by (1 - alpha) * 30. At d = 1500 that is alpha 0.5 and a 15 unit rise; the
        // position is put back afterwards.
        Vector3 originalPos = CubeRoomObjects.AddFpValueLabel.transform.localPosition;
        while (timeManager.CheckProcessNotEnd())
        {
            int elapsedTimeMs = timeManager.GetDeltaTimeMs();
            CubeRoomObjects.AddFpValueLabel.alpha = ((float)(fadeTimeMs - elapsedTimeMs)) / fadeTimeMs;
            CubeRoomObjects.AddFpValueLabel.transform.localPosition = new Vector3(originalPos.x, originalPos.y + (1 - CubeRoomObjects.AddFpValueLabel.alpha) * EmotionTextHeight, originalPos.z);
            yield return null;
        }

        CubeRoomObjects.AddFpValueLabel.transform.localPosition = originalPos;
    }

    // 운영자 입장에서의 누군가 들어왔을때 FP 증가 표시
    private IEnumerator FadeOutAddFriendFpValue(PartyMemberTemplateComponent partyMemberComponent)
    {
        // Adds the owner's FP to the local stat right away, then animates the friend row's label
        // for 4 seconds.
        int addedFp = PersistentScene.Static.CommonDataManager.CommonTableData.Friend_Fp_GachaEnterToMyRoom;
        PersistentScene.Static.SetStat(StatType.Fp, (PersistentScene.Static.AccountInfo.Fp + addedFp));

        UIHelper.SetUiLabelText(partyMemberComponent.AddedFpLabel, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_ADD_FP, "fp", addedFp));
        UIHelper.EnableGameObject(partyMemberComponent.AddedFpLabel);

        // fadeout
        float fadeTime = 4.0f;
        ClientNormalTimeManager timeManager = new ClientNormalTimeManager(fadeTime);
        while (timeManager.CheckProcessNotEnd())
        {
            // Alpha is GetDeltaTime(false) divided by 4, so a value of 2 gives 0.5.
            partyMemberComponent.AddedFpLabel.alpha = timeManager.GetDeltaTime(false) / fadeTime;
            yield return null;
        }
    }

    /// <summary>
    /// Numbers rows by their order in _observerList as two digits, so the first row shows 01 and
    /// the twelfth shows 12.
    /// </summary>
    public void RefreshObserverNumbering()
    {
        for (int i = 0; i < _observerList.Count; ++i)
        {
            PartyMemberTemplateComponent member = _observerList[i];
            UIHelper.SetUiLabelText(member.NumberLabel, (i + 1).ToString("D2"));
        }
    }

    /// <summary>
    /// Removes the first row whose nickname matches, or the first row of all when nickname is null.
    /// Only one row is removed even if nicknames repeat.
    /// </summary>
    public void RemoveObserver(string nickName = null)
    {
        foreach (PartyMemberTemplateComponent component in _observerList)
        {
            if (nickName != null && component.NickName != nickName)
            {
                continue;
            }

            // The break right after Remove is required, because continuing a foreach over a List
            // that was changed throws InvalidOperationException.
            _observerList.Remove(component);
            Destroy(component.gameObject);
            break;
        }
    }

    public void RefreshObserverList()
    {
    }

    /// <summary>
    /// Needs room info and an expired cooldown. The bubble itself appears only when the server
    /// echoes the message back as an EmotionLog.
    /// </summary>
    private void OnClickEmotion(EmotionLogType type)
    {
        DebugWrapper.Log("OnClickEmotion : " + type);

        if (PersistentScene.Static.GachaDataManager.GachaRoomInfo == null)
        {
            return;
        }

        if (_coolTime > 0)
        {
            return;
        }

        // The cooldown starts before the request is sent, so a failed send still uses it up.
        _coolTime = CubeRoomObjects.EmotionButtonCoolTime;
        EnableButton(CubeRoomObjects.EmotionExclaimButton, false);
        EnableButton(CubeRoomObjects.EmotionUmmButton, false);
        EnableButton(CubeRoomObjects.EmotionRandomButton, false);

        // The message sent is a text key picked by EmotionTextManager for this emotion type and
        // role.
        string key = PersistentScene.Static.EmotionTextManager.GetRandomText(type, _isOwner);
        SendGachaRoomEvent(GachaActionType.None, type, key, null, null);
    }

    /// <summary>
    /// Builds a room request carrying the owner id plus only the fields that differ from their
    /// defaults: the action, the emotion and a non-empty message. Both callbacks are optional and
    /// are skipped when null.
    /// </summary>
    private void SendGachaRoomEvent(GachaActionType actionType, EmotionLogType emotionType, string message, Action onSuccess, OnResponseFail<Response> onResponseFail)
    {
        Request request = new Request();
        request.OwnerId = PersistentScene.Static.GachaDataManager.GachaRoomInfo.OwnerId;
        if (actionType != GachaActionType.None)
        {
            request.GachaActionType = actionType;
        }

        if (emotionType != EmotionLogType.None)
        {
            request.EmotionLogType = emotionType;
        }

        if (string.IsNullOrEmpty(message) == false)
        {
            request.Message = message;
        }

        PersistentScene.RequestToWebSocketServer<Request, Response>(request, (response) =>
        {
            if (onSuccess != null)
            {
                onSuccess();
            }
        }, (response) =>
        {
            if (onResponseFail != null)
            {
                onResponseFail(response);
            }

        }, PersistentScene.RequestToServerArgs.None);
    }

    /// <summary>
    /// One room message may carry an action log, an emotion log or both; actions are queued for
    /// paced replay, while emotions are shown at once.
    /// </summary>
    private void ProcessGachaRoomLog(GachaRoomLog gachaRoomLog)
    {
        GachaActionLog actionLog = gachaRoomLog.ActionLog;
        if (actionLog != null && _actionLogQueue != null)
        {
            _actionLogQueue.Enqueue(actionLog);
        }

        EmotionLog emotionLog = gachaRoomLog.EmotionLog;
        if (emotionLog != null)
        {
            ProcessEmoticonLog(emotionLog.SenderId, emotionLog);
        }
    }

    /// <summary>
    /// On pause the state is set to Check so that, after resume, the next CheckWebSocket checks the
    /// link again. A connect still in Processing is left alone, and a Fixed state ignores the
    /// assignment.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (paused == true)
        {
            if (_webSocketRequestState.State != RequestState.Processing) // 요청바람
            {
                _webSocketRequestState.State = RequestState.Check;
            }
        }
    }

    void OnGUI()
    {
    }

    /// <summary>
    /// Applies one server action log to the UI and to the shared joined-user dictionary.
    /// </summary>
    private void ProcessActionLog(GachaActionLog actionLog)
    {
        DebugWrapper.Log(" ACTION LOG " + actionLog.SenderId + "(" + actionLog.SenderNick + ") : " + actionLog.LogType + " " + actionLog.Value);

        switch (actionLog.LogType)
        {
            case GachaActionType.Ready:
                SetWaitingView(false);
                break;
            // _started is set here, so SetWaitingView can no longer show the start button; the
            // intro effect then sends the first SkipCard itself.
            case GachaActionType.Start:
                UIHelper.EnableGameObject(CubeRoomObjects.StartButton, false);
                UIHelper.EnableGameObject(CubeRoomObjects.AnnounceObject, false);
                _started = true;
                PersistentScene.Static.AudioManager.FadeBgmFromCurrentVolumeTo(0.2f, 0.5f);
                StartCoroutine(BuildGachaIntroEffect());
                break;
            // Starts the RoomExitTime countdown in UpdateEnd and restores the music volume that
            // the Start case lowered.
            case GachaActionType.End:
                _ended = true;
                _endedTime = Time.time;
                PersistentScene.Static.AudioManager.FadeBgmFromCurrentToRelativeOriginalVolume(1.0f);
                break;
            // The existing entry is removed first so Add cannot throw ArgumentException for a
            // sender who joins twice; the newest nickname and card replace the old ones.
            case GachaActionType.Join:
                if (PersistentScene.Static.GachaDataManager.JoinedUserDic.ContainsKey(actionLog.SenderId))
                {
                    PersistentScene.Static.GachaDataManager.JoinedUserDic.Remove(actionLog.SenderId);
                }
                PersistentScene.Static.GachaDataManager.JoinedUserDic.Add(actionLog.SenderId, new GachaJoinedUser { LoginId = actionLog.SenderId, NickName = actionLog.SenderNick, CardInfo = actionLog.CardInfo });
                if (actionLog.SenderId == PersistentScene.Static.AccountInfo.LoginId)
                {
                    if (IsOwner())
                    {
                        // 방 만들때하고 한번만
                        StartCoroutine(FadeOutAddFpValue());
                    }
                    else
                    {
                        // 방 들어올 때는 이미 FP 있는지 확인 한 후에
                        if (!actionLog.IsFpReceived())
                        {
                            StartCoroutine(FadeOutAddFpValue());
                        }
                    }
                }
                else
                {
                    // 아랫줄이 없으면 누군가 들어왔을때 자기방에선 FP가 업데이트 되지 않음.
                    AddObserver(actionLog.SenderId, actionLog.SenderNick, actionLog.IsFpReceived());
                    UIHelper.RefreshDrag(CubeRoomObjects.FriendListGrid);
                    RefreshObserverNumbering();
                }
                break;
            // The dictionary is keyed by login id, but the row is removed by nickname through
            // RemoveObserver.
            case GachaActionType.Leave:
                PersistentScene.Static.GachaDataManager.JoinedUserDic.Remove(actionLog.SenderId);
                RemoveObserver(actionLog.SenderNick);
                UIHelper.RefreshDrag(CubeRoomObjects.FriendListGrid);
                RefreshObserverNumbering();
                break;
            // Indexes past the room's card array are ignored. Each valid index shows its card and
            // refreshes the count and VP bar for index + 1 cards.
            case GachaActionType.ShowCard:
                if (actionLog.Value < (PersistentScene.Static.GachaDataManager.GachaRoomInfo.CardInfos.Length))
                {
                    UIHelper.EnableGameObject(CubeRoomObjects.StartButton, false);
                    UIHelper.EnableGameObject(CubeRoomObjects.AnnounceObject, false);
                    GachaRoomCardInfo cardInfo = PersistentScene.Static.GachaDataManager.GachaRoomInfo.CardInfos[actionLog.Value];

                    // A card is appended only when its index equals the list length, so a repeated
                    // log for a card already stored adds nothing. With 2 stored, index 2 is added
                    // and a second index 2 is skipped. The index also goes into CreatedTimeMs and
                    // SlotIndex as the card's order.
                    if (_gacha11ResultList.Count == actionLog.Value)
                    {
                        UserCardInfo userCardInfo = new UserCardInfo(cardInfo);
                        userCardInfo.CreatedTimeMs = actionLog.Value;
                        userCardInfo.SlotIndex = actionLog.Value;
                        _gacha11ResultList.Add(userCardInfo);
                    }

                    ShowCard(cardInfo, PersistentScene.Static.GachaDataManager.GachaRoomInfo, actionLog.Value);
                    RefreshCardCount(actionLog.Value + 1);
                    
                    if (PersistentScene.Static.GachaDataManager.ProcessVpValue != null)
                    {
                        RefreshVpSlider(GetProcessVpValue(actionLog.Value + 1));
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Marks the bubble as the user's own when the sender id equals the account login id, which
    /// selects MyEmotionColor for the name label.
    /// </summary>
    private void ProcessEmoticonLog(string loginId, EmotionLog emoticonLog)
    {
        DebugWrapper.Log(" EMOTION LOG " + emoticonLog.SenderId + " : " + emoticonLog.LogType + " : " + emoticonLog.Message);
        string text = emoticonLog.Message;
        string nickName = emoticonLog.SenderNick;
        int eliteGrade = emoticonLog.SenderEliteGrade;
        AddEmotionLog(loginId, nickName, eliteGrade, text, (emoticonLog.SenderId == PersistentScene.Static.AccountInfo.LoginId));
    }

    /// <summary>
    /// Clones the bubble template under EmotionRoot, fills its thumbnail, text and name color,
    /// picks a position, and registers it for expiry.
    /// </summary>
    private void AddEmotionLog(string loginId, string nickName, int eliteGrade, string text, bool isMine)
    {
        DebugWrapper.Log("ADD EMOTION LOG : " + text);

        GameObject emotionObject = Instantiate(CubeRoomObjects.FriendEmotionTemplate) as GameObject;
        if (emotionObject == null)
        {
            return;
        }
        
        UIHelper.EnableGameObject(emotionObject);
        // Setting transform.parent keeps the world transform by default, so the local scale is
        // reset to the template's afterwards.
        emotionObject.transform.parent = CubeRoomObjects.EmotionRoot.transform;
        emotionObject.transform.localScale = CubeRoomObjects.FriendEmotionTemplate.transform.localScale;

        PartyMemberTemplateComponent memberComponent = emotionObject.GetComponent<PartyMemberTemplateComponent>();
        memberComponent.NickName = nickName;
        GachaJoinedUser joinedUser;
        // Only senders present in JoinedUserDic get a card thumbnail; others get a bubble without
        // one.
        if (PersistentScene.Static.GachaDataManager.JoinedUserDic.TryGetValue(loginId, out joinedUser))
        {
            CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(joinedUser.CardInfo.Number);
            if (cardData != null)
            {
                Vector3 scale = new Vector3(memberComponent.ThumbnailSize, memberComponent.ThumbnailSize, 1);
                BuildCardInfo buildInfo = new BuildCardInfo(joinedUser.CardInfo, cardData, scale, memberComponent.ThumbnailPosition.transform);
                PersistentScene.Static.BuildCardThumbnailImage(buildInfo);
            }
        }

        UIHelper.SetUiLabelText(memberComponent.AttackLabel, text);
        memberComponent.AdjustLabelBackground(memberComponent.AttackLabel);

        if (memberComponent.NameLabel != null)
        {
            memberComponent.NameLabel.color = isMine ? CubeRoomObjects.MyEmotionColor : CubeRoomObjects.DefaultEmotionColor;
        }

        // Tries up to two random positions and stops at the first that overlaps no existing
        // bubble; if both collide, the second position is kept anyway.
        Vector3 pos = Vector3.zero;
        int tryCount = 2;
        for (int i = 0; i < tryCount; ++i)
        {
            pos = new Vector3(UnityEngine.Random.Range(_minPos.x, _maxPos.x), UnityEngine.Random.Range(_minPos.y, _maxPos.y), 0.0f);
            emotionObject.transform.localPosition = pos;
            Vector4 collisionArea = memberComponent.GetCollisionArea();

            bool collision = false;
            foreach (EmotionTextInfo info in _emotionTextList)
            {
                PartyMemberTemplateComponent token = info.GameObject.GetComponent<PartyMemberTemplateComponent>();
                if (token != null && token.CheckCollision(collisionArea))
                {
                    collision = true;
                    break;
                }
            }

            if (!collision)
            {
                break; // Found an empty space
            }
        }

        // Setting both ends of the TweenPosition to the chosen point keeps any position tween from
        // moving the bubble away from it.
        TweenPosition tween = emotionObject.GetComponentInChildren<TweenPosition>();
        tween.from = pos;
        tween.to = pos;

        EmotionTextInfo textInfo = new EmotionTextInfo();
        textInfo.LoginId = nickName;
        textInfo.AddTime = Time.time;
        textInfo.Text = text;
        textInfo.GameObject = emotionObject;
        _emotionTextList.Add(textInfo);
    }

    /// <summary>
    /// Skips cards with no info or unknown card data; otherwise the effect coroutine runs on its
    /// own, and this returns at once.
    /// </summary>
    private void ShowCard(GachaRoomCardInfo cardInfo, GachaRoomInfo roomInfo, int cardIndex)
    {
        if (cardInfo == null)
        {
            return;
        }

        CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(cardInfo.Number);
        if (cardData == null)
        {
            return;
        }

        DebugWrapper.Log("CARD ID = " + cardInfo.Number);
        StartCoroutine(BuildGachaEffect(cardInfo, cardData, roomInfo, cardIndex));
    }

    /// <summary>
    /// The effect path carries the current localization suffix. A load error is logged but still
    /// marks loading as complete, so the scene can become ready with _effectResource left unset.
    /// </summary>
    private IEnumerator PrepareGachaEffect()
    {
        bool bLoadComplete = false;
        FXLoader.LoadFX("FX/Rz_CardGet_dice" + PersistentScene.Static.LocalizeOptionManager.GetCurrentLocalizeSuffix(), (fxResource, e) =>
        {
            if (string.IsNullOrEmpty(e) == false)
            {
                DebugWrapper.LogError(e);
            }

            // When this is null, both effect builders fall back to an empty GameObject.
            _effectResource = fxResource;
            bLoadComplete = true;
        });

        while (bLoadComplete == false)
        {
            yield return null;
        }

        _allResourceLoaded = true;
    }

    /// <summary>
    /// Shows one revealed card: it replaces the previous effect, attaches the card image to the
    /// effect and fades it in over CardShowTime. It then allows skipping and keeps watching, for up
    /// to 999 s, for the cover object so the effect can be dropped.
    /// </summary>
    private IEnumerator BuildGachaEffect(GachaRoomCardInfo cardInfo, CardData cardData, GachaRoomInfo roomInfo, int cardIndex)
    {
        float timeToFirstEffectSecond = 2f;
        float timeToShowCardSecond = 1f;

        // Skipping stays blocked until the card is fully shown.
        _skipAvailable = false;

        // When the result UI already covers the screen, the old effect is removed and no new one
        // is built.
        if (IsUiCoveredAll() == true)
        {
            Destroy(_previousEffect);
            yield break;
        }


        GameObject cardGetEffect = null;
        if (_effectResource != null)
        {
            cardGetEffect = Instantiate(_effectResource) as GameObject;
        }

        if (cardGetEffect == null)
        {
            cardGetEffect = new GameObject("DummyCardGetEffect");
        }

        // The 2 s and 1 s defaults are replaced by the effect's own timings when it carries an
        // FxCardGetComponent.
        FxCardGetComponent fxComponent = cardGetEffect.GetComponent<FxCardGetComponent>();
        if (fxComponent != null)
        {
            timeToFirstEffectSecond = fxComponent.EffectDuration;
            timeToShowCardSecond = fxComponent.CardShowTime;
        }

        // The previous effect is destroyed only after the new one exists, so there is always an
        // instance to replace.
        Destroy(_previousEffect);

        cardGetEffect.transform.parent = CubeRoomObjects.CardGetPosition.transform;
        cardGetEffect.transform.localPosition = new Vector3(0, 0, 50);
        cardGetEffect.transform.localScale = Vector3.one * 100;
        cardGetEffect.SetActive(true);

        _previousEffect = cardGetEffect;

        DressRoomCameraComponent dressRoomCameraComponent = cardGetEffect.GetComponentInChildren<DressRoomCameraComponent>();
        if (dressRoomCameraComponent != null)
        {
            dressRoomCameraComponent.Camera = CubeRoomObjects.Camera3D;
            if (CubeRoomObjects.Camera3D != null)
            {
                CubeRoomObjects.Camera3D.gameObject.SetActive(true);
                dressRoomCameraComponent.SetCamera();
            }
        }

        UserCardInfo userCardInfo = new UserCardInfo(cardInfo);

        ClientNormalTimeManager timeManager = new ClientNormalTimeManager();
        if (fxComponent != null)
        {
            timeManager.SetEndTime(timeToFirstEffectSecond);

            BuildCardInfo buildCardInfo = new BuildCardInfo(userCardInfo, cardData, Vector3.one, fxComponent.CardImagePanel.transform);
            buildCardInfo.BoostValueShowType = BoostValueShowType.Flash;

            GameObject card = PersistentScene.Static.BuildCardSmallImage(buildCardInfo);
            UIHelper.ChangeLayerRecursive(card, fxComponent.CardImagePanel.gameObject.layer);

            // SuperRare and higher cards get the special effect and the rare sound; lower rarities
            // use the normal sound.
            fxComponent.EnableSpecialGetFx(cardData.Rarity >= (int)CardRarity.SuperRare);

            AudioSource getSound = null;
            CardTemplateComponent cardComp = card.GetComponent<CardTemplateComponent>();
            if (cardComp != null)
            {
                cardComp.Use3DStatUi(false);
                getSound = cardData.Rarity >= (int)CardRarity.SuperRare ? cardComp.GetRareAudioSource : cardComp.GetNormalAudioSource;
            }

            UIHelper.EnableGameObject(fxComponent.CardImagePanel, false);
            UIAnimationHelper.JumpSequenceTo(cardGetEffect, timeToFirstEffectSecond);
            fxComponent.ShowSpecialGachaFx(cardIndex, roomInfo.MileageIndex, roomInfo.LastBonusIndex, roomInfo.GachaRoleType, cardData.Rarity);
            UIHelper.EnableGameObject(fxComponent.CardImagePanel, true);

            SoundHelper.SetVolume(getSound, OptionScene.OptionData.SfxVolume);
            SoundHelper.Play(getSound);

            // 시작할때 알파 리셋
            SetAlpha(fxComponent.CardImagePanel.gameObject, 0, 1);
            
            timeManager.SetEndTime(timeToShowCardSecond);
            while (timeManager.CheckProcessNotEnd())
            {
                if (fxComponent.CardImagePanel == null)
                {
                    yield break;
                }

                // GetDeltaTime(true) feeds SetAlpha, which maps it against CardShowTime to a 0 to
                // 1 fade.
                float elapsedTime = timeManager.GetDeltaTime(true);
                SetAlpha(fxComponent.CardImagePanel.gameObject, elapsedTime, timeToShowCardSecond);
                yield return null;
            }

            // Forces full visibility at the end, in case the last frame stopped short of the full
            // duration.
            SetAlpha(fxComponent.CardImagePanel.gameObject, 1, 1);
            _skipAvailable = true;

            // 앞서 열렸던 팝업, 씬 전환 등으로 효과가 남아있을 필요가 없을경우에 삭제 시키기 위한 코드
            ClientNormalTimeManager idleTimeManager = new ClientNormalTimeManager();
            // Keeps the coroutine alive so the effect can be removed once the cover UI appears.
            idleTimeManager.SetEndTime(999);
            while (idleTimeManager.CheckProcessNotEnd())
            {
                if (IsUiCoveredAll() == true)
                {
                    Destroy(cardGetEffect);
                    yield break;
                }
                yield return null;
            }
        }
    }

    /// <summary>
    /// True only while the cover object exists and is active in the hierarchy, so a cover whose
    /// parent is hidden does not count.
    /// </summary>
    private bool IsUiCoveredAll()
    {
        return CubeRoomObjects.CoverAllUiObject != null
               && CubeRoomObjects.CoverAllUiObject.activeInHierarchy;
    }

    /// <summary>
    /// Plays the intro animation when the draw starts, then sends SkipCard from every client that
    /// applies the Start log, so nobody has to click past the intro.
    /// </summary>
    private IEnumerator BuildGachaIntroEffect()
    {
        float timeToFirstEffectSecond = 2f;
        float timeToShowCardSecond = 1f;

        // Skipping is allowed during the intro, so a NextPanel click can request the first card
        // early.
        _skipAvailable = true;

        GameObject cardGetEffect = null;
        if (_effectResource != null)
        {
            cardGetEffect = Instantiate(_effectResource) as GameObject;
        }

        if (cardGetEffect == null)
        {
            cardGetEffect = new GameObject("DummyCardGetEffect");
        }
        
        _previousEffect = cardGetEffect;

        FxCardGetComponent fxComponent = cardGetEffect.GetComponent<FxCardGetComponent>();
        if (fxComponent != null)
        {
            timeToFirstEffectSecond = fxComponent.EffectDuration;
            timeToShowCardSecond = fxComponent.CardShowTime;
        }

        cardGetEffect.transform.parent = CubeRoomObjects.CardGetPosition.transform;
        cardGetEffect.transform.localPosition = new Vector3(0, 0, 50);
        cardGetEffect.transform.localScale = Vector3.one * 100;
        cardGetEffect.SetActive(true);

        bool useCustomCamera = false;
        DressRoomCameraComponent dressRoomCameraComponent = cardGetEffect.GetComponentInChildren<DressRoomCameraComponent>();
        if (dressRoomCameraComponent != null)
        {
            dressRoomCameraComponent.Camera = CubeRoomObjects.Camera3D;
            if (CubeRoomObjects.Camera3D != null)
            {
                CubeRoomObjects.Camera3D.gameObject.SetActive(true);
                useCustomCamera = true;
                dressRoomCameraComponent.SetCamera();
            }
        }

        ClientNormalTimeManager timeManager = new ClientNormalTimeManager();

        if (fxComponent != null)
        {
            SoundHelper.SetVolume(cardGetEffect, OptionScene.OptionData.SfxVolume);
            SoundHelper.Play(cardGetEffect);

            timeManager.SetEndTime(timeToFirstEffectSecond);

            UIHelper.EnableGameObject(fxComponent.CardImagePanel, false);

            // The wait happens only when a 3D camera was attached. The coroutine returns without
            // sending if a newer effect has replaced this one in the meantime.
            if (useCustomCamera)
            {
                timeManager.SetEndTime(timeToFirstEffectSecond);
                while (timeManager.CheckProcessNotEnd())
                {
                    if (_previousEffect != cardGetEffect)
                    {
                        yield break;
                    }
                    yield return null;
                }
            }
        }
        
        // The failure popup has an empty close action, so the user stays in the room.
        SendGachaRoomEvent(GachaActionType.SkipCard, EmotionLogType.None, null, null, (response) =>
        {
            string text = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.NETWORK_UNABLE);
            PersistentScene.Static.ShowErrorPopup(text, () =>
            {
            });
        });
    }

    /// <summary>
    /// Keeps the stat-UI camera at Camera3D's position, rotation and field of view, so whatever it
    /// renders lines up with the 3D card effect.
    /// </summary>
    private void UpdateCamera3DForStatUi()
    {
        if (CubeRoomObjects.Camera3D != null && CubeRoomObjects.Camera3DForStatUi != null)
        {
            CubeRoomObjects.Camera3DForStatUi.transform.position = CubeRoomObjects.Camera3D.transform.position;
            CubeRoomObjects.Camera3DForStatUi.transform.rotation = CubeRoomObjects.Camera3D.transform.rotation;
            CubeRoomObjects.Camera3DForStatUi.camera.fov = CubeRoomObjects.Camera3D.camera.fov;
        }
    }

    /// <summary>
    /// Applies at most one queued log per frame, and only when at least GachaShowTime milliseconds
    /// of wall-clock time have passed since the last one.
    /// </summary>
    private void UpdateActionLog()
    {
        if (_actionLogQueue.Count < 1)
        {
            return;
        }

        // Example: three logs queued at once are applied at roughly 0, 150 and 300 ms, each on a
        // later frame.
        if (_lastActionLogTime == DateTime.MinValue || (DateTime.Now - _lastActionLogTime).TotalMilliseconds > GachaShowTime)
        {
            GachaActionLog actionLog = _actionLogQueue.Dequeue();
            ProcessActionLog(actionLog);

            _lastActionLogTime = DateTime.Now;
        }
    }

    /// <summary>
    /// Sets the alpha of every UIWidget under the object to deltaTime / totalTimeMs, clamped to
    /// 0..1; both arguments must use the same unit. Widgets on layers drawn by Camera3DForStatUi
    /// stay hidden for the first half and fade in over the second half, so a ratio of 0.75 gives
    /// them 0.5.
    /// </summary>
    private void SetAlpha(GameObject parentObject, float deltaTime, float totalTimeMs)
    {
        if (totalTimeMs <= 0)
        {
            return;
        }

        if (parentObject == null)
        {
            return;
        }

        float alphaValue = Mathf.Clamp(deltaTime / totalTimeMs, 0, 1);

        UIWidget[] components = parentObject.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget component in components)
        {
            if (component == null)
            {
                continue;
            }

            // Builds the layer bit for the widget and tests it against the camera's culling mask.
            // The camera check relies on Unity's bool conversion, which is false for a missing or
            // destroyed object.
            int objectLayer = (1 << component.gameObject.layer);
            bool requireChangeAlphaOnly = (CubeRoomObjects.Camera3DForStatUi && ((objectLayer & CubeRoomObjects.Camera3DForStatUi.camera.cullingMask) != 0));
            if (requireChangeAlphaOnly)
            {
                if (alphaValue > 0.5f)
                {
                    component.alpha = ((alphaValue - 0.5f) * 2);
                }
                else
                {
                    component.alpha = 0.0f;
                }
            }
            else
            {
                component.alpha = alphaValue;
            }
        }
    }

    /// <summary>
    /// Returns the VP value after the given number of cards, clamped to the last entry, or 0 when
    /// the list is empty. For entries [10, 20, 30], index 5 returns 30.
    /// </summary>
    private int GetProcessVpValue(int index)
    {
        if (PersistentScene.Static.GachaDataManager.ProcessVpValue.Count <= 0)
        {
            return 0;
        }

        index = Math.Min(index, PersistentScene.Static.GachaDataManager.ProcessVpValue.Count - 1);
        return PersistentScene.Static.GachaDataManager.ProcessVpValue[index];
    }

    public delegate void OnReceiveGachaRoomHost(string error);

    public delegate void OnJoinGachaRoomHost(string error);

    /// <summary>
    /// Stores the returned host as the global request URL that GetWebSocketHost reads. The callback
    /// gets null on success and a localized error message on failure.
    /// </summary>
    public static void QueryGachaRoomHost(string ownerId, OnReceiveGachaRoomHost onReceiveGachaRoomHost)
    {
        QueryHost.Request request = new QueryHost.Request();
        request.OwnerId = ownerId;

        PersistentScene.RequestToServer<QueryHost.Request, QueryHost.Response>(request, (response) =>
        {
            PersistentScene.WebSocketServerRequestUrl = response.Host;
            if (onReceiveGachaRoomHost != null)
            {
                onReceiveGachaRoomHost(null);
            }
        }, (response) =>
        {
            if (onReceiveGachaRoomHost != null)
            {
                string error = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                onReceiveGachaRoomHost(error);
            }
        }, PersistentScene.RequestToServerArgs.None);
    }

    /// <summary>
    /// Resolves the room host first and sends the Join request only when that succeeds. A host
    /// error is passed to the callback, while a Join failure shows a popup and never calls the
    /// callback.
    /// </summary>
    public static void RequestJoinGachaRoom(string ownerId, OnJoinGachaRoomHost onJoinGachaRoomHost, bool showLoadingPanel = true)
    {
        QueryGachaRoomHost(ownerId, hostError =>
        {
            if (!String.IsNullOrEmpty(hostError))
            {
                if (onJoinGachaRoomHost != null)
                {
                    onJoinGachaRoomHost(hostError);
                }
            }
            else
            {
                Shared.GachaRoom.Join.Request request = new Shared.GachaRoom.Join.Request();
                request.OwnerId = ownerId;
                PersistentScene.RequestToWebSocketServer<Shared.GachaRoom.Join.Request, Shared.GachaRoom.Join.Response>(request, (response) =>
                {
                    PersistentScene.Static.GachaDataManager.GachaRoomInfo = response.GachaRoomInfo;
                    PersistentScene.Static.GachaDataManager.CardCount = PersistentScene.Static.UserCardInfoList.GetInfoCount();

                    // FP is overwritten only with a positive value, so a zero in the response
                    // leaves the current FP as it is.
                    if (response.Fp > 0)
                    {
                        PersistentScene.Static.SetStat(StatType.Fp, response.Fp);
                    }

                    if (onJoinGachaRoomHost != null)
                    {
                        onJoinGachaRoomHost(null);
                    }
                }, (response) =>
                {
                    string error = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(error);
                }, showLoadingPanel == true ? PersistentScene.RequestToServerArgs.None : PersistentScene.RequestToServerArgs.HideLoadingPanel);
            }
        });
    }

    private void BuildGachaResultComponent()
    {
        // With one card or none, no result screen is shown; the list is cleared and the room is
        // left. Owners who drew a single card then get no results screen from here.
        if (_gacha11ResultList.Count <= 1)
        {
            _gacha11ResultList.Clear();
            MoveToPrevScene();
            return;
        }

        // Showing the cover makes any running card effect destroy itself through IsUiCoveredAll
        // while the results are on screen.
        UIHelper.EnableGameObject(CubeRoomObjects.CoverAllUiObject);

        PersistentScene.Static.CommonPrefabUIManager.CreateGachaResultComponent(component =>
        {
            component.OnCloseAction = OnCloseGachaResult;
            component.BuildCardList(_gacha11ResultList);
            _gacha11ResultList.Clear();
        }, OnCloseGachaResult);

        // The socket is closed right after the result UI is requested, without waiting for its
        // creation callback.
        if (PersistentScene.Static.WebSocketManager != null)
        {
            PersistentScene.Static.WebSocketManager.CloseWebSocket();
        }
    }

    /// <summary>
    /// Both the result screen's close action and the creation failure path land here: the shared UI
    /// is destroyed, then Leave is sent and the scene goes back.
    /// </summary>
    private void OnCloseGachaResult()
    {
        PersistentScene.Static.CommonPrefabUIManager.DestroyUi();
        MoveToPrevScene();
    }

    /// <summary>
    /// The connection steps through Check, Request, Processing and Done as CheckWebSocket runs;
    /// Fixed is final and is set only by the disconnect timeout.
    /// </summary>
    public enum RequestState
    {
        Check,
        Request,
        Processing,
        Done,
        Fixed,
    }

    /// <summary>
    /// A plain nested class with no base type, so Unity never calls its Start. It keeps a name and
    /// a counter and mirrors the counter to its label in parentheses, so a count of 3 shows as (3).
    /// </summary>
    public class ObserverComponent
    {
        public UILabel name;
        public UILabel commCount;
        private String loginId;
        private int count;

        void Start()
        {
        }

        public int GetCommCount()
        {
            return count;
        }

        public void SetCommCount(int amount)
        {
            count = amount;
            SetCountLabel();
        }

        public void IncreaseCommCount()
        {
            count++;
            SetCountLabel();
        }

        /// <summary>
        /// Writes the current count to the commCount label, so SetCommCount and IncreaseCommCount
        /// always keep the label in step with the field.
        /// </summary>
        private void SetCountLabel()
        {
            UIHelper.SetUiLabelText(commCount, "(" + count + ")");
        }

        public String GetName()
        {
            return loginId;
        }

        public void SetName(String russian)
        {
            loginId = russian;
            UIHelper.SetUiLabelText(name, loginId);
        }
    }
}
