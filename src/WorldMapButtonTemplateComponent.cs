/*
 * A world-map button for a middle zone, showing a zone name, a new mark and a time label, with
 * clicks passed to OnButtonZone. SetZoneData names the button after the small zone reached by
 * current progress for scenario types, and hides the new mark and time label. SetButtonEnable
 * tints every widget in the two color lists. When EndTimeMs is set from outside, Update writes the
 * remaining time each frame and grays the name on expiry.
 */
using System;
using Shared.ClientTextKey;
using Shared.DataClass;
using Shared.Helper;
using UnityEngine;

public class WorldMapButtonTemplateComponent : MonoBehaviour
{
    public UILabel ZoneNameLabel;
    public GameObject ButtonEnter;
    public GameObject NewMark;
    public UILabel TimeLabel;
    public UIWidget[] ColorTargetText;
    public UIWidget[] ColorTargetIcon;

    /// <summary>
    /// Default tints for the disabled state. The text gray is slightly lighter than the icon gray.
    /// </summary>
    public Color ColorDisableText = new Color(90.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f);
    public Color ColorDisableIcon = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f);

    /// <summary>
    /// Tracks whether the name is grayed, so Update recolors only when the state changes.
    /// </summary>
    private bool _expired;

    public ZoneSubType ZoneSubType { get; set; }
    public ZoneButtonType ButtonType { get; set; }
    public long EndTimeMs { get; set; }

    public Action<WorldMapButtonTemplateComponent> OnButtonZone { get; set; }

    private void Awake()
    {
        UIHelper.RegisterUIButtonHandler(ButtonEnter, gameObject, OnClickZone);
    }

    private void Update()
    {
        if (EndTimeMs > 0)
        {
            var lastRemindTime = PersistentScene.Static.GetOffsetApplyedClientTime(EndTimeMs) - DateTime.Now;
            var lastRemindSec = (int) lastRemindTime.TotalSeconds;

            // The cast truncates toward zero, so expiry is seen only once a full second has
            // passed.
            var bNewExpired = lastRemindSec < 0;
            if (_expired != bNewExpired)
            {
                _expired = bNewExpired;
                if (_expired == false)
                {
                    UIHelper.SetUiWidgetColor(ZoneNameLabel, Color.white);
                }
                else
                {
                    UIHelper.SetUiWidgetColor(ZoneNameLabel, Color.gray);
                    UIHelper.SetUiLabelText(TimeLabel, UtilityLocalize.GetClientTextMessage(MessageKey.TIME_EXPIRED));
                }
            }

            if (_expired == false)
            {
                UIHelper.SetUiLabelText(TimeLabel, Shared.Helper.Time.FormatString(lastRemindSec));
            }
        }
    }

    private void OnClickZone()
    {
        if (OnButtonZone != null)
            OnButtonZone(this);
    }

    public void SetButtonEnable(bool enable)
    {
        var textColor = enable ? Color.white : ColorDisableText;
        var iconColor = enable ? Color.white : ColorDisableIcon;

        foreach (var widget in ColorTargetText)
        {
            UIHelper.SetUiWidgetColor(widget, textColor);
        }
        foreach (var widget in ColorTargetIcon)
        {
            UIHelper.SetUiWidgetColor(widget, iconColor);
        }

        // Enabling does not show the new mark or the time label again. They keep whatever state
        // earlier calls left them in.
        if (enable == false)
        {
            UIHelper.EnableGameObject(NewMark, false);
            UIHelper.EnableGameObject(TimeLabel, false);
        }
    }

    public void SetZoneData(MiddleZoneData areaData, ZoneButtonType buttonType, int progressValue)
    {
        ZoneSubType = (ZoneSubType)areaData.ZoneSubType;
        ButtonType = buttonType;
        switch (buttonType)
        {
            case ZoneButtonType.Scenario:
            case ZoneButtonType.SubScenario:
            {
                // Progress is counted from the first small zone and capped at the last one. For
                // example, start 100, progress 3 and last 105 give 103, while progress 9 gives
                // 105.
                var currentZoneNumber = Mathf.Min(areaData.SmallzoneStartNumber + progressValue, areaData.GetLastZoneNumber());
                var currentZone = PersistentScene.Static.SmallZoneDataManager.GetAreaData(currentZoneNumber);
                // If that small zone is not found, the middle zone's own name is used.
                if (currentZone != null)
                {
                    UIHelper.SetUiLabelText(ZoneNameLabel, currentZone.ZoneName);
                }
                else
                {
                    UIHelper.SetUiLabelText(ZoneNameLabel, areaData.ZoneName);
                }
                break;
            }
            // Button types not listed here leave the name label unchanged.
            case ZoneButtonType.Tutorial:
            case ZoneButtonType.Daily:
            case ZoneButtonType.Event:
                UIHelper.SetUiLabelText(ZoneNameLabel, areaData.ZoneName);
                break;
        }

        // Both marks start hidden on every call. SetZoneData does not reset EndTimeMs, so Update
        // still writes to the hidden time label.
        UIHelper.EnableGameObject(NewMark, false);
        UIHelper.EnableGameObject(TimeLabel, false);
    }
}
