/*
 * A small-zone list entry that shows a name, an entry cost, a type or time line, an optional
 * piece-card thumbnail and a detail panel that opens and shuts by scaling vertically. Four click
 * targets report to callbacks that receive this component. Data arrives through SetZoneData or
 * SetPrevAreaData, and optionally afterwards through SetTriggerEventData, SetLimitLevelInfo and
 * SetDailyCountInfo. The lock set by SetLimitLevelInfo makes later SetDailyCountInfo calls do
 * nothing. A positive _endTimeMs drives a per-frame countdown in Update, and the static
 * GetSmallZoneName chooses the displayed name from the event type.
 */
using System;
using System.Collections;
using Shared.ClientTextKey;
using Shared.DataClass;
using Shared.Helper;
using UnityEngine;

public class SmallZoneTemplateComponent : MonoBehaviour
{
    /// <summary>
    /// These are the bounds of the detail panel's Y scale. ExtendDetailPanel animates from the
    /// minimum to the maximum, and FoldDetailPanel animates back.
    /// </summary>
    public const float MaxDetailPanelSize = 1.0f;
    public const float MinDetailPanelSize = 0.2f;

    public UILabel AreaNameLabel;
    public Color AreaNameEnabledColor;
    public Color AreaNameDisabledColor;
    public UILabel AreaTypeLabel;
    public UILabel EnterCostLabel;
    public UIButtonController ButtonEnterController;
    /// <summary>
    /// A positive value enables the countdown in Update and the check in IsTimeOver. It is set by
    /// SetTriggerEventData and SetPrevAreaData.
    /// </summary>
    private long _endTimeMs;
    private bool _expired;

    public GameObject MinimizedPanel;
    public GameObject DetailPanel;
    public UITexture PieceCardThumbnail;
    public GameObject PieceCardThumbnailBackground;
    public GameObject ButtonPiece;
    public GameObject PieceArrow;
    public GameObject ButtonZoneInfo;
    public GameObject AlertMark;
    public GameObject LockedMark;
    public UILabel LockedLabel;
    /// <summary>
    /// Set only by SetLimitLevelInfo, and nothing in this class clears it again.
    /// </summary>
    private bool _locked;
    public GameObject DailyCountPanel;
    public UILabel DailyCountLabel;
    /// <summary>
    /// The size most recently requested. A running resize coroutine compares it with its own target
    /// each frame and quits once a newer request has replaced it.
    /// </summary>
    private float _targetDetailPanelSize;
    /// <summary>
    /// When false, Extend and Fold do nothing, and both IsExtended and IsFolded return false.
    /// </summary>
    public bool UseExtend = true;

    public int ZoneNumber { get; set; }
    public EventTriggerByType EventType { get; set; }
    public string EventKey { get; set; }
    public bool IsDetailPanelResizing { get; private set; }
    public SmallZoneData ZoneData { get; private set; }
    public MonsterData BossData { get; private set; }
    public PieceData PieceData { get; private set; }

    public Action<SmallZoneTemplateComponent>OnButtonZone { get; set; }
    public Action<SmallZoneTemplateComponent>OnButtonEnter { get; set; }
    public Action<SmallZoneTemplateComponent>OnButtonZoneInfo { get; set; }
    public Action<SmallZoneTemplateComponent>OnButtonPiece { get; set; }
    public MiddleZoneData MiddleZoneData { get; set; }
    public UserAdventureDataSub UserAdventureData { get; set; }

    public ComicEpisodeData ComicEpisodeData { get; private set; }

    public SmallZoneTemplateComponent()
    {
        EventType = EventTriggerByType.None;

        OnButtonZone = null;
        OnButtonEnter = null;
        OnButtonZoneInfo = null;
        OnButtonPiece = null;
    }

    private void Awake()
    {
        // A click anywhere on the entry reports through OnButtonZone.
        UIHelper.RegisterUIButtonHandler(gameObject, gameObject, OnClickZone);
        UIHelper.RegisterUIButtonHandler(ButtonZoneInfo, gameObject, OnClickZoneInfo);
        UIHelper.RegisterUIButtonHandler(ButtonPiece, gameObject, OnClickPiece);
        // Without an enter controller, the entry object itself is registered as the enter target.
        if (ButtonEnterController != null)
        {
            UIHelper.RegisterUIButtonHandler(ButtonEnterController.ButtonEnable, gameObject, OnClickEnterZone);
        }
        else
        {
            UIHelper.RegisterUIButtonHandler(gameObject, gameObject, OnClickEnterZone);
        }

        // Each entry starts folded, with no alert, lock or daily-count display.
        UIHelper.EnableGameObject(DetailPanel, false);
        UIHelper.EnableGameObject(AlertMark, false);
        UIHelper.EnableGameObject(LockedMark, false);
        UIHelper.EnableGameObject(DailyCountPanel, false);
    }

    private void OnClickZone()
    {
        if (OnButtonZone != null)
            OnButtonZone(this);
    }

    private void OnClickEnterZone()
    {
        if (OnButtonEnter != null)
            OnButtonEnter(this);
    }

    private void OnClickZoneInfo()
    {
        if (OnButtonZoneInfo != null)
            OnButtonZoneInfo(this);
    }

    private void OnClickPiece()
    {
        if (OnButtonPiece != null)
            OnButtonPiece(this);
    }

    public void SetEnableEnterButton(bool enabled)
    {
        if (ButtonEnterController != null)
        {
            ButtonEnterController.SetButtonEnable(enabled);
        }
    }

    public void SetLimitLevelInfo(int limitLevel)
    {
        if (limitLevel <= 0)
        {
            return ;
        }

        var message = UtilityLocalize.GetClientTextMessage(MessageKey.ADVENTURE_SMALLZONE_LEVEL_LIMIT, "level", limitLevel);
        UIHelper.SetUiLabelText(LockedLabel, message);
        UIHelper.EnableGameObject(LockedMark, true);
        // A locked zone cannot be entered, and its daily count is hidden.
        SetEnableEnterButton(false);

        _locked = true;
        UIHelper.EnableGameObject(DailyCountPanel, false);
    }

    public void SetDailyCountInfo(DailyZoneEnterCountInfo countInfo)
    {
        // A locked zone keeps its lock display and ignores daily-count updates.
        if (_locked)
        {
            return ;
        }

        string message;
        // A positive cash cost selects the message that also shows the cost. Otherwise only the
        // remaining count is shown.
        if (countInfo.CashCost > 0)
        {
            message = UtilityLocalize.GetClientTextMessage(MessageKey.ADVENTURE_DAILY_COUNT_CASH, "value", countInfo.LeftCount, "cost", countInfo.CashCost);
        }
        else
        {
            message = UtilityLocalize.GetClientTextMessage(MessageKey.ADVENTURE_DAILY_COUNT_NORMAL, "value", countInfo.LeftCount);
        }

        UIHelper.SetUiLabelText(DailyCountLabel, message);
        UIHelper.EnableGameObject(DailyCountPanel, true);
        UIHelper.EnableGameObject(LockedMark, false);
    }

    public void SetZoneData(SmallZoneData zoneData)
    {
        ZoneNumber = zoneData.ZoneNumber;
        ZoneData = zoneData;

        UIHelper.SetUiLabelText(AreaNameLabel, zoneData.ZoneName);
        UIHelper.SetUiLabelText(EnterCostLabel, zoneData.EnterSp);

        var hasPiece = false;
        // A piece is shown only when the zone lists at least one piece and its percent is
        // positive. Only the first listed piece is used.
        if (zoneData.Event_Piece != null && zoneData.Event_Piece.Length > 0 && zoneData.Percent_Piece > 0)
        {
            var pieceNumber = zoneData.Event_Piece[0];
            PieceData = PersistentScene.Static.PieceDataManager.GetPieceData(pieceNumber);
            if (PieceData != null)
            {
                hasPiece = true;
                SetPieceCard(PieceData.RewardCardId);
            }
        }
        // The piece button is hidden when no piece data was found.
        if (!hasPiece)
        {
            UIHelper.EnableGameObject(ButtonPiece, false);
        }

        // Only the first boss entry is looked up. Without boss info, BossData keeps its previous
        // value.
        if (zoneData.BossInfo != null && zoneData.BossInfo.Length > 0)
        {
            BossData = PersistentScene.Static.MonsterDataManager.GetData(zoneData.BossInfo[0]);
        }

        // The enter button is re-enabled on every call, so SetLimitLevelInfo must come afterwards
        // for a lock to hold.
        SetEnableEnterButton(true);
        // The enter button caption depends on the zone sub type. Any type other than SubScenario
        // and ReplayStory gets the default caption.
        switch ((ZoneSubType)zoneData.ZoneSubType)
        {
            case ZoneSubType.SubScenario:
                ButtonEnterController.SetName(UtilityLocalize.GetClientTextMessage(MessageKey.WORLDMAP_START_SUBSTORY));
                break;
            case ZoneSubType.ReplayStory:
                ButtonEnterController.SetName(UtilityLocalize.GetClientTextMessage(MessageKey.WORLDMAP_START_REPLAYSTORY));
                break;
            default:
                ButtonEnterController.SetName(UtilityLocalize.GetClientTextMessage(MessageKey.WORLDMAP_START_DEFAULT));
                break;
        }
    }

    public void SetTriggerEventData(TriggerEventAdventureData eventData)
    {
        // A null event clears only the key and type. The end time and the labels are left as they
        // were.
        if (eventData == null)
        {
            EventKey = string.Empty;
            EventType = EventTriggerByType.None;
            return;
        }

        EventKey = eventData.EventKey;
        EventType = eventData.Type;
        _endTimeMs = eventData.EndTimeMs;

        // The name is rebuilt from the event and ZoneData, so SetZoneData must be called first.
        // With ZoneData null, the label shows the UNKNOWN text.
        UIHelper.SetUiLabelText(AreaNameLabel, GetSmallZoneName(eventData, ZoneData));
        if (_endTimeMs > 0)
        {
            UIHelper.SetUiLabelText(AreaTypeLabel, string.Empty);
        }
    }

    public void SetZoneInfoMode(bool showZoneInfo)
    {
        // With info mode off and a piece present, the info button takes the place of the piece
        // button and arrow. Otherwise the info button is hidden, and the piece button and arrow
        // appear only if there is a piece.
        if (!showZoneInfo && PieceData != null)
        {
            UIHelper.EnableGameObject(ButtonPiece, false);
            UIHelper.EnableGameObject(PieceArrow, false);
            UIHelper.EnableGameObject(ButtonZoneInfo, true);
        }
        else
        {
            UIHelper.EnableGameObject(ButtonZoneInfo, false);
            UIHelper.EnableGameObject(ButtonPiece, PieceData != null);
            UIHelper.EnableGameObject(PieceArrow, PieceData != null);
        }
    }

    private void SetPieceCard(int cardNumber)
    {
        var cardData = PersistentScene.Static.CardDataManager.GetCardData(cardNumber);
        // Without card data, the card number itself is used as the image index.
        var imageIndex = cardData == null ? cardNumber : cardData.ImageIndex;
        var material = PersistentScene.Static.CreateCardMaterial(CardMaterialSizeType.Thumbnail, imageIndex, CardEvolutionLevel.Normal);
        // If no material was created or no thumbnail widget exists, the thumbnail stays as it was.
        if (material == null)
        {
            return ;
        }

        if (PieceCardThumbnail == null)
        {
            return ;
        }
        PieceCardThumbnail.material = material;
    }

    public void ExtendDetailPanel()
    {
        if (! UseExtend)
        {
            return ;
        }

        // The detail panel is made visible before it grows, so the growth can be seen while the
        // minimized panel is hidden at once.
        UIHelper.EnableGameObject(DetailPanel, true);
        UIHelper.EnableGameObject(MinimizedPanel, false);

        // The target is set before the coroutine starts, so a fold still in progress sees the
        // mismatch and stops.
        _targetDetailPanelSize = MaxDetailPanelSize;
        StartCoroutine(ResizeDetailPanelCoroutine(MinDetailPanelSize, MaxDetailPanelSize, null));
    }

    public void FoldDetailPanel()
    {
        if (! UseExtend)
        {
            return ;
        }

        // The minimized panel appears at once. The detail panel is hidden only by the callback
        // after the shrink finishes.
        UIHelper.EnableGameObject(MinimizedPanel, true);

        _targetDetailPanelSize = MinDetailPanelSize;
        StartCoroutine(ResizeDetailPanelCoroutine(MaxDetailPanelSize, MinDetailPanelSize, () =>
                                                                                          {
                                                                                              UIHelper.EnableGameObject(DetailPanel, false);
                                                                                          }));
    }

    /// <summary>
    /// The result is based on the detail panel's visibility, so this stays true during a fold until
    /// the panel is hidden at the end.
    /// </summary>
    public bool IsExtended()
    {
        var expected = true;
        return UseExtend && (UIHelper.IsUiWidgetVisible(DetailPanel) == expected);
    }

    public bool IsFolded()
    {
        return UseExtend && (UIHelper.IsUiWidgetVisible(DetailPanel) == false);
    }

    private IEnumerator ResizeDetailPanelCoroutine(float startSize, float targetSize, Action onEnd)
    {
        IsDetailPanelResizing = true;

        // The X and Z scale are captured once. Only Y is animated.
        var scale = DetailPanel.transform.localScale;
        var timeManager = new ClientNormalTimeManager(0.05f);
        // The loop runs while the time manager reports time left and no newer request has replaced
        // the target. Each frame it lerps from startSize toward targetSize by the reported ratio.
        while (timeManager.CheckProcessNotEnd() && _targetDetailPanelSize == targetSize)
        {
            var ratio = timeManager.GetDeltaTimeRatio();
            var size = Mathf.Lerp(startSize, targetSize, ratio);
            DetailPanel.transform.localScale = new Vector3(scale.x, size, scale.z);
            yield return null;
        }
        // A superseded run exits without snapping the scale, calling onEnd or clearing
        // IsDetailPanelResizing. The newer run clears the flag when it finishes.
        if (_targetDetailPanelSize != targetSize)
        {
            yield break;
        }

        // This snaps to the exact target, since the last lerp step may stop short of it.
        DetailPanel.transform.localScale = new Vector3(scale.x, targetSize, scale.z);

        if (onEnd != null)
        {
            onEnd();
        }

        // The resizing flag stays true for one more frame after the end.
        yield return null;
        IsDetailPanelResizing = false;
    }

    public void ShowSelectedSprite(bool show)
    {
    }

    /// <summary>
    /// Fills the entry from a previously visited area, showing an entry cost of 0.
    /// </summary>
    public void SetPrevAreaData(SmallZoneData areaData, UserAreaMapData userAreaMapData)
    {
        ZoneNumber = areaData.ZoneNumber;
        ZoneData = areaData;

        UIHelper.SetUiLabelText(AreaNameLabel, GetSmallZoneName(userAreaMapData, areaData));
        UIHelper.SetUiLabelText(EnterCostLabel, 0);

        _expired = false;
        // Without an event, the entry shows the re-enter text and the countdown is turned off.
        if (userAreaMapData == null || userAreaMapData.EventType == EventTriggerByType.None)
        {
            EventKey = string.Empty;
            EventType = EventTriggerByType.None;
            _endTimeMs = 0;
            UIHelper.SetUiLabelText(AreaTypeLabel, UtilityLocalize.GetClientTextMessage(MessageKey.ADVENTURE_ZONE_RE_ENTER));
        }
        else
        {
            EventKey = userAreaMapData.EventKey;
            EventType = userAreaMapData.EventType;
            // Math.Max keeps the end time positive, so Update and IsTimeOver treat the entry as
            // timed even when LimitTimeMs is zero or negative.
            _endTimeMs = Math.Max(userAreaMapData.LimitTimeMs, 1);
            UIHelper.SetUiLabelText(AreaTypeLabel, string.Empty);
        }
    }

    public bool IsTimeOver()
    {
        if (_endTimeMs <= 0)
        {
            return false;
        }
        return PersistentScene.Static.GetOffsetApplyedClientTime(_endTimeMs) < DateTime.Now;
    }

    private void Update()
    {
        if (_endTimeMs > 0)
        {
            var lastRemindTime = PersistentScene.Static.GetOffsetApplyedClientTime(_endTimeMs) - DateTime.Now;
            // The cast truncates toward zero, so expiry is seen only once a full second has passed
            // since the end.
            var lastRemindSec = (int) lastRemindTime.TotalSeconds;

            var bNewExpired = lastRemindSec < 0;
            if (_expired != bNewExpired)
            {
                _expired = bNewExpired;
                if (_expired == false)
                {
                    UIHelper.SetUiWidgetColor(AreaNameLabel, Color.white);
                    UIHelper.SetUiWidgetColor(AreaTypeLabel, Color.white);
                }
                else
                {
                    UIHelper.SetUiWidgetColor(AreaNameLabel, Color.gray);
                    UIHelper.SetUiWidgetColor(AreaTypeLabel, Color.gray);
                    UIHelper.SetUiLabelText(AreaTypeLabel, UtilityLocalize.GetClientTextMessage(MessageKey.TIME_EXPIRED));
                }
            }

            if (_expired == false)
            {
                // Example: 60 seconds shows 1 minute with no seconds part, and 59 seconds shows
                // seconds only.
                var min = lastRemindSec / 60;
                var sec = lastRemindSec % 60;

                var strTime = UtilityLocalize.GetClientTextMessage(MessageKey.TIME_LEFT_TIME) + " ";
                if (min > 0)
                {
                    strTime += string.Format("{0}{1} ", min, UtilityLocalize.GetClientTextMessage(MessageKey.TIME_MINUTE));
                    if (sec > 0)
                    {
                        strTime += string.Format("{0}{1}", sec, UtilityLocalize.GetClientTextMessage(MessageKey.TIME_SECOND));
                    }
                }
                else
                {
                    strTime += string.Format("{0}{1}", sec, UtilityLocalize.GetClientTextMessage(MessageKey.TIME_SECOND));
                }

                UIHelper.SetUiLabelText(AreaTypeLabel, strTime);
            }
        }
    }

    public static string GetSmallZoneName(TriggerEventAdventureData eventData, SmallZoneData smallZoneData)
    {
        // The event is copied into a temporary UserAreaMapData holding the type, number and level,
        // so both overloads use one naming rule. eventData must not be null.
        return GetSmallZoneName(new UserAreaMapData()
                                {
                                    EventType = eventData.Type,
                                    Number = eventData.Number,
                                    Level = eventData.Level
                                },
                                smallZoneData);
    }

    public static string GetSmallZoneName(UserAreaMapData userAreaMapData, SmallZoneData smallZoneData)
    {
        // A missing zone gives the localized UNKNOWN text.
        if (smallZoneData == null)
        {
            return UtilityLocalize.GetClientTextMessage(MessageKey.UNKNOWN);
        }

        var zoneName = smallZoneData.ZoneName;
        if (userAreaMapData != null)
        {
            switch (userAreaMapData.EventType)
            {
                // A SummonDefeat event shows the monster's given name followed by " LV " and the
                // level, for example "Name LV 12". If the monster is not found, the zone name is
                // kept.
                case EventTriggerByType.SummonDefeat:
                    var monsterData =
                        PersistentScene.Static.MonsterDataManager.GetData(userAreaMapData.Number);
                    if (monsterData != null)
                    {
                        zoneName =
                            string.Format("{0} LV {1}", monsterData.GivenName, userAreaMapData.Level);
                    }
                    break;
                case EventTriggerByType.WorldBossDefeat:
                    var bossData =
                        PersistentScene.Static.MonsterDataManager.GetData(userAreaMapData.Number);
                    if (bossData != null)
                    {
                        // A WorldBossDefeat event shows the boss's full name when the boss data is
                        // found.
                        zoneName = bossData.GetFullName();
                    }
                    break;
                default:
                    zoneName = smallZoneData.ZoneName;
                    break;
            }
        }

        // An empty result from any of these branches falls back to the UNKNOWN text.
        if (string.IsNullOrEmpty(zoneName))
        {
            zoneName = UtilityLocalize.GetClientTextMessage(MessageKey.UNKNOWN);
        }

        return zoneName;
    }
}
