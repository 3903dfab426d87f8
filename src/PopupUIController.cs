/*
 * Feeds queued notifications into a fixed set of battle popup templates. Start refreshes the
 * shared notification container and hides every template. Each frame, every free template takes
 * the next notification not yet shown.
 */
using UnityEngine;

public class PopupUIController : MonoBehaviour
{
    public PopupBattleTemplateComponent[] PopupBattleTemplate;

    // Use this for initialization
    void Start()
    {
        PersistentScene.Static.NotificationContainer.RefreshNotification();

        foreach(PopupBattleTemplateComponent component in PopupBattleTemplate)
        {
            component.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Real time is used so queued notifications still come due while Time.timeScale is zero.
        float currentTime = Time.realtimeSinceStartup;
        UpdatePopupBattleComponent(currentTime);
    }

    /// <summary>
    /// Templates are filled in array order, skipping null ones and those with a popup in progress;
    /// the loop stops as soon as the queue has nothing due at currentTime.
    /// </summary>
    void UpdatePopupBattleComponent(float currentTime)
    {
        foreach (PopupBattleTemplateComponent component in PopupBattleTemplate)
        {
            if (component == null || component.ProgressExist)
            {
                continue;
            }

            NotificationContainer.QueuedNotification popupSetting = PersistentScene.Static.NotificationContainer.GetNotificationNotShowed(currentTime);
            if (popupSetting == null)
            {
                break;
            }

            component.SetNotificationInfo(popupSetting);
        }
    }
}
