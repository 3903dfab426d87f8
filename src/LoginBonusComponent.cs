using System.Collections;
using UnityEngine;

/// <summary>
/// The daily login bonus panel (Prefab/LoginBonusPanel): the event's name, the day count reached
/// (DayIndex days, today included) and today's reward. Right after the daily check it opens with
/// the received stamp, during which a tap does not close it.
/// </summary>
public class LoginBonusComponent : MonoBehaviour
{
    public GameObject RootPanel;
    public UILabel LoginBonusTitleLabel;
    public UILabel LoginBonusDayLabel;
    public UILabel LoginBonusRewardLabel;
    public GameObject LoginBonusStamp;
    public float StampTime = 0.5f;

    public bool Initialized { get; private set; }
    public bool ProcessExist { get; private set; }

    /// <summary>
    /// Without event data the panel stays uninitialized. With show it opens at once.
    /// </summary>
    public void InitLoginBonus(EventDailyBonusParsedData eventData, int dayIndex, bool show)
    {
        if (eventData == null)
        {
            return;
        }

        Initialized = true;
        UIHelper.SetUiLabelText(LoginBonusTitleLabel, eventData.Data.Name);
        UIHelper.SetUiLabelText(LoginBonusDayLabel, dayIndex);
        string rewardText = string.Empty;
        if (dayIndex >= 1 && dayIndex <= eventData.DayRewards.Count)
        {
            rewardText = EventDailyBonusParsedData.GetRewardText(eventData.DayRewards[dayIndex - 1]);
        }
        UIHelper.SetUiLabelText(LoginBonusRewardLabel, rewardText);
        UIHelper.EnableGameObject(LoginBonusStamp, false);

        if (show)
        {
            UIHelper.EnableGameObject(RootPanel, true);
            StartCoroutine(StampCoroutine());
        }
    }

    private IEnumerator StampCoroutine()
    {
        ProcessExist = true;
        yield return new WaitForSeconds(StampTime);
        UIHelper.EnableGameObject(LoginBonusStamp, true);
        ProcessExist = false;
    }
}
