/*
 * Fills the slot's two labels from a queued notification, shows the slot, and starts a coroutine
 * that hides it after ShowTime seconds. ProgressExist is true from SetNotificationInfo until that
 * coroutine ends, so a caller can tell whether the slot is busy.
 */
using System.Collections;
using System.Collections.Generic;
using Shared.ClientTextKey;
using Shared.PushNotification;
using UnityEngine;

/// <summary>
/// One slot of PopupUIController: shows a queued push notification (its text by push type, with
/// the notification's value) for ShowTime seconds, then hides again and is free for the next.
/// </summary>
public class PopupBattleTemplateComponent : MonoBehaviour
{
    /// <summary>
    /// Push types missing from this map show the notification's value as the whole text; mapped
    /// types insert the value into the localized message under the "value" key.
    /// </summary>
    private static readonly Dictionary<PushType, MessageKey> MessageKeys = new Dictionary<PushType, MessageKey>
    {
        { PushType.Message, MessageKey.PUSH_POPUP_MESSAGE },
        { PushType.BeginAuctionGacha, MessageKey.PUSH_POPUP_AUCTION_GACHA_BEGIN },
        { PushType.EndAuctionGachaRound, MessageKey.PUSH_POPUP_AUCTION_GACHA_ROUND_END },
        { PushType.WbEventBegin, MessageKey.PUSH_POPUP_WORLD_BOSS_START },
        { PushType.WbRankReward, MessageKey.PUSH_POPUP_WORLD_BOSS_RANK_REWARD },
        { PushType.WbEventReward, MessageKey.PUSH_POPUP_WORLD_BOSS_EVENT_REWARD },
        { PushType.EventPointReward, MessageKey.PUSH_POPUP_EVENT_POINT_REWARD },
        { PushType.WbLoopPointReward, MessageKey.PUSH_POPUP_WORLD_BOSS_POINT_REWARD },
        { PushType.RecoveryCompleted, MessageKey.PUSH_POPUP_RECOVERY_COMPLETE },
        { PushType.TriggerZoneOpenSummon, MessageKey.PUSH_POPUP_TRIGGER_ZONE_OPENED },
        { PushType.MissionComplete, MessageKey.PUSH_POPUP_MISSION_COMPLETE },
        { PushType.DailyReward, MessageKey.PUSH_POPUP_DAILY_REWARD },
    };

    public UILabel PushSenderLabel;
    public UILabel PushMessageLabel;
    public float ShowTime = 3.0f;

    public bool ProgressExist { get; private set; }

    public void SetNotificationInfo(NotificationContainer.QueuedNotification notification)
    {
        MessageKey messageKey;
        // A null value becomes empty, so both the localized text and the raw fallback get a
        // string.
        string value = notification.Value ?? string.Empty;
        string text = MessageKeys.TryGetValue(notification.Type, out messageKey) ? UtilityLocalize.GetClientTextMessage(messageKey, "value", value) : value;
        // The sender label always reads as the system sender, whatever the push type.
        UIHelper.SetUiLabelText(PushSenderLabel, UtilityLocalize.GetClientTextMessage(MessageKey.PUSH_POPUP_SENDER_SYSTEM));
        UIHelper.SetUiLabelText(PushMessageLabel, text);

        ProgressExist = true;
        // Activated before StartCoroutine because Unity cannot start a coroutine on an inactive
        // GameObject.
        gameObject.SetActive(true);
        StartCoroutine(ShowCoroutine());
    }

    private IEnumerator ShowCoroutine()
    {
        // WaitForSeconds runs on scaled time, so a changed Time.timeScale stretches or shortens
        // how long the slot shows.
        yield return new WaitForSeconds(ShowTime);
        ProgressExist = false;
        gameObject.SetActive(false);
    }
}
