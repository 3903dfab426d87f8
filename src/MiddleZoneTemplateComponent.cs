/*
 * A middle-zone list entry that shows a name, a chapter and an info line, and passes button clicks
 * to OnButtonZone. SetZoneData fills the labels. SetTriggerEventData can then attach a timed
 * event, whose end time makes Update rewrite the info line every frame with the time left. Once
 * that time passes, Update grays the name and info labels and shows an expired message.
 * SetLimitLevelInfo and ClearLimitLevelInfo show or hide the lock mark and its text. _endTimeMs
 * and _expired are shared by SetTriggerEventData, IsTimeOver and Update, and an end time of zero
 * or less means no countdown.
 */
using System;
using Shared.ClientTextKey;
using Shared.DataClass;
using UnityEngine;

public class MiddleZoneTemplateComponent : MonoBehaviour
{
    public UILabel ZoneNameLabel;
    public Color ZoneNameColorEnable;
    public Color ZoneNameColorDisable;
    public UILabel ChapterLabel;
    public UILabel ZoneInfoLabel;
    public GameObject NewMark;
    public GameObject LockedMark;
    public UILabel LockedLabel;
    public GameObject SelectedSprite;
    public GameObject ButtonEnter;

    /// <summary>
    /// Milliseconds value passed through GetOffsetApplyedClientTime before it is compared with
    /// DateTime.Now. A value of zero or less turns off both the countdown and IsTimeOver.
    /// </summary>
    private long _endTimeMs;
    /// <summary>
    /// Tracks whether the labels are currently grayed, so Update changes colors only on a
    /// transition and not every frame.
    /// </summary>
    private bool _expired;

    public MiddleZoneData ZoneData { get; private set; }
    public ZoneButtonType ButtonType { get; set; }
    public EventTriggerByType EventType { get; private set; }
    public string EventKey { get; set; }
    public Action<MiddleZoneTemplateComponent> OnButtonZone { get; set; }

    public MiddleZoneTemplateComponent()
    {
        EventType = EventTriggerByType.None;
    }

    private void Awake()
    {
        UIHelper.RegisterUIButtonHandler(ButtonEnter, gameObject, OnClickZone);
        UIHelper.EnableGameObject(NewMark, false);
        UIHelper.EnableGameObject(LockedMark, false);
    }

    private void OnClickZone()
    {
        if (OnButtonZone != null)
            OnButtonZone(this);
    }

    public void SetZoneData(MiddleZoneData zoneData, ZoneButtonType buttonType)
    {
        ZoneData = zoneData;
        ButtonType = buttonType;
        UIHelper.SetUiLabelText(ZoneNameLabel, zoneData.ZoneName);

        if (!string.IsNullOrEmpty(zoneData.Chapter))
        {
            UIHelper.SetUiLabelText(ChapterLabel, zoneData.Chapter);
        }
        else
        {
            // An empty or null chapter shows "--" instead of a blank label.
            UIHelper.SetUiLabelText(ChapterLabel, "--");
        }

        // The info line starts blank. Update fills it only while an event end time is set.
        UIHelper.SetUiLabelText(ZoneInfoLabel, string.Empty);
    }

    public void SetTriggerEventData(TriggerEventAdventureData eventData)
    {
        // A null event clears the key, type and end time, so any running countdown stops.
        if (eventData == null)
        {
            EventKey = string.Empty;
            EventType = EventTriggerByType.None;
            // The info label is cleared only if a countdown was running, so text that was not
            // written by the countdown is left alone.
            if (_endTimeMs > 0)
                UIHelper.SetUiLabelText(ZoneInfoLabel, string.Empty);
            _endTimeMs = 0;
            // Restores the white colors that Update applied on expiry, so a reused entry does not
            // stay gray.
            if (_expired)
            {
                _expired = false;
                UIHelper.SetUiWidgetColor(ZoneNameLabel, Color.white);
                UIHelper.SetUiWidgetColor(ZoneInfoLabel, Color.white);
            }
            return;
        }

        EventKey = eventData.EventKey;
        EventType = eventData.Type;
        _endTimeMs = eventData.EndTimeMs;

        // The old text is cleared. Update writes the remaining time on the next frame. _expired is
        // not reset here, so Update recolors the labels if the new event's state differs.
        if (_endTimeMs > 0)
        {
            UIHelper.SetUiLabelText(ZoneInfoLabel, string.Empty);
        }
    }

    public void SetLimitLevelInfo(int limitLevel)
    {
        // A limit of zero or less returns without touching the lock display, so an earlier lock
        // stays until ClearLimitLevelInfo is called.
        if (limitLevel <= 0)
        {
            return ;
        }

        var message = UtilityLocalize.GetClientTextMessage(MessageKey.ADVENTURE_SMALLZONE_LEVEL_LIMIT, "level", limitLevel);
        UIHelper.EnableGameObject(LockedLabel, true);
        UIHelper.SetUiLabelText(LockedLabel, message);
        UIHelper.EnableGameObject(LockedMark, true);
    }

    public void ClearLimitLevelInfo()
    {
        UIHelper.EnableGameObject(LockedLabel, false);
        UIHelper.EnableGameObject(LockedMark, false);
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
            // The cast truncates toward zero, so 0.9 seconds past the end gives 0. Expiry is only
            // detected once the result reaches -1, a full second late.
            var lastRemindTime = PersistentScene.Static.GetOffsetApplyedClientTime(_endTimeMs) - DateTime.Now;
            var lastRemindSec = (int) lastRemindTime.TotalSeconds;

            var bNewExpired = lastRemindSec < 0;
            if (_expired != bNewExpired)
            {
                _expired = bNewExpired;
                if (_expired == false)
                {
                    UIHelper.SetUiWidgetColor(ZoneNameLabel, Color.white);
                    UIHelper.SetUiWidgetColor(ZoneInfoLabel, Color.white);
                }
                else
                {
                    UIHelper.SetUiWidgetColor(ZoneNameLabel, Color.gray);
                    UIHelper.SetUiWidgetColor(ZoneInfoLabel, Color.gray);
                    UIHelper.SetUiLabelText(ZoneInfoLabel, UtilityLocalize.GetClientTextMessage(MessageKey.TIME_EXPIRED));
                }
            }

            if (_expired == false)
            {
                // Example: 125 seconds gives min 2 and sec 5, shown as 2 minutes 5 seconds. 120
                // seconds drops the seconds part, and 45 seconds shows seconds only.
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

                UIHelper.SetUiLabelText(ZoneInfoLabel, strTime);
            }
        }
    }

}
