/*
 * Shows one mission as a list row: its title, description, progress, and reward label with an
 * icon. SetData fills in the reward display and then calls UpdateMissionInfo, which works out a
 * RewardState and uses it to drive button, medal and colour visibility. UpdateMissionInfo can also
 * be called alone later to refresh progress once MissionData is set. GetRewardState is a static
 * rule that can run without a row, and CanReceiveReward uses it. A click on the reward button is
 * passed to OnClickReward, and the subscriber decides what receiving the reward means.
 */
using UnityEngine;
using System;
using Shared.DataClass;
using Shared.ClientTextKey;

public class MissionTemplateComponent : MonoBehaviour 
{

    /// <summary>
    /// Set by GetRewardState. UpdateMissionInfo maps each value to what is shown: Received hides
    /// the button, and only Ready makes it clickable.
    /// </summary>
    public enum RewardState
    {
        Ready,
        NotReady,
        NoProgress,
        Received,
    }

    /// <summary>
    /// Colour pair for one widget, switched by RewardState. Serializable so both colours can be set
    /// in the inspector.
    /// </summary>
    [Serializable]
    public class ToggleColorWidget
    {
        public UIWidget Target;
        public Color EnabledColor;
        public Color DisabledColor;

        /// <summary>
        /// Write-only. Assigning it recolours Target at once; no state is kept.
        /// </summary>
        public bool Enabled { set { Set(value); } }

        private void Set(bool enable)
        {
            // A widget with no Target is a no-op, so unused slots in the arrays are harmless.
            if (Target == null)
                return;

            Target.color = enable ? EnabledColor : DisabledColor;
        }
    }

    /// <summary>
    /// Character budget for reward text in the Card and Item layouts of SetData.
    /// </summary>
    private const int REWARD_NAME_TRIM_LENGTH = 6;
    
    public UILabel TitleLabel;
    public UILabel DescLabel;
    public UILabel ProgressLabel;
    public UILabel MaxProgressLabel;
    public UIButtonController RewardButton;
    public GameObject ReceivedRewardObject;
    public GameObject RewardNotReadyObject;
    public GameObject RewardReadyObject;
    public GameObject ClearMedalObject;
    public UILabel RewardNameLabel;
    public UILabel RewardValueLabel;
    public GameObject RewardIconPosition;
    public float RewardIconScale;

    public ToggleColorWidget ColorWidgetTitle;
    public ToggleColorWidget ColorWidgetDesc;
    /// <summary>
    /// Every element is toggled together in UpdateMissionInfo.
    /// </summary>
    public ToggleColorWidget[] ColorWidgetReward;
    public ToggleColorWidget ColorWidgetCount;
    

    public RewardState State { get; private set; }
    public Action<MissionTemplateComponent> OnClickReward { get; set; }
    public MissionData MissionData { get; private set; }
    public UserMissionInfo UserMissionInfo { get; private set; }
    /// <summary>
    /// Same as ReceiveRewardAble reading Ready, which is set by the last UpdateMissionInfo call.
    /// </summary>
    public bool ReceiveRewardAble { get { return State == RewardState.Ready; } }
    public int MissionIndex
    {
        get
        {
            if (MissionData != null)
            {
                return MissionData.Index;
            }
            // A row with no MissionData reports index 0.
            return 0;
        }
    }
    
    private GameObject _iconObject;

    void Awake()
    {
        // The row registers itself once, so later SetData calls only change which mission
        // OnClickReward receives.
        UIHelper.RegisterUIButtonHandler(RewardButton.ButtonEnable, gameObject, RequestReceiveReward, true, true);
    }

    void RequestReceiveReward()
    {
        if (OnClickReward != null)
        {
            // Passes the row itself so the subscriber can read MissionData, UserMissionInfo and
            // State.
            OnClickReward(this);
        }
    }

    public void SetData(MissionData missionData, UserMissionInfo userMissionInfo)
    {
        // Assigned before the null check, so a null argument clears MissionData. UpdateMissionInfo
        // then does nothing until real data is set.
        MissionData = missionData;
        if (MissionData == null)
        {
            return;
        }
        
        
        // Drops the icon from the previous SetData so reused rows don't stack icons under
        // RewardIconPosition.
        Destroy(_iconObject);
        string rewardName = string.Empty;
        string rewardValue = string.Empty;
        switch (MissionData.RewardType)
        {
            case MissionRewardType.Card:
                // A card, item or piece whose data is missing still gets its type text, but its
                // value stays empty and it gets no icon.
                CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(MissionData.RewardItemID);
                rewardName = UtilityLocalize.GetClientTextMessage(MessageKey.MISSION_REWARDTYPE_CARD);
                if (cardData != null)
                {
                    rewardValue = cardData.GetFullName();
                    BuildCardInfo buildCardInfo = new BuildCardInfo(cardData.Number, Vector3.one * RewardIconScale, 
                        RewardIconPosition.transform, null);
                    _iconObject = PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);
                }
                break;

            case MissionRewardType.Item:
            // Piece shares the item lookup here but falls to the default layout in the second
            // switch, so it shows name and value on separate labels.
            case MissionRewardType.Piece:
                ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(MissionData.RewardItemID);
                rewardName = UtilityLocalize.GetClientTextMessage(MessageKey.MISSION_REWARDTYPE_ITEM);
                if (itemData != null)
                {
                    rewardValue = itemData.Name;
                    _iconObject = PersistentScene.Static.BuildItemImage(itemData,
                        Vector3.one * RewardIconScale, RewardIconPosition.transform);
                }
                break;
        
            case MissionRewardType.Cash:
                rewardName = UtilityLocalize.GetClientTextMessage(MessageKey.MISSION_REWARDTYPE_CASH);
                rewardValue = MissionData.RewardCount.ToString();
                // The currency cases below show the reward count as the value and borrow a fixed
                // item entry only for its icon.
                ItemData cashItemData = PersistentScene.Static.ItemDataManager.GetItemData(12);
                if (cashItemData != null)
                {
                    _iconObject = PersistentScene.Static.BuildItemImage(cashItemData,
                        Vector3.one * RewardIconScale, RewardIconPosition.transform);
                }
                break;
            case MissionRewardType.GachaTicket:
                rewardName = UtilityLocalize.GetClientTextMessage(MessageKey.MISSION_REWARDTYPE_CUBETICKET);
                rewardValue = MissionData.RewardCount.ToString();
                ItemData cubeTicketItemData = PersistentScene.Static.ItemDataManager.GetItemData(14);
                if (cubeTicketItemData != null)
                {
                    _iconObject = PersistentScene.Static.BuildItemImage(cubeTicketItemData,
                        Vector3.one * RewardIconScale, RewardIconPosition.transform);
                }
                break;
            case MissionRewardType.Fp:
                rewardName = UtilityLocalize.GetClientTextMessage(MessageKey.MISSION_REWARDTYPE_FP);
                rewardValue = MissionData.RewardCount.ToString();
                ItemData fpItemData = PersistentScene.Static.ItemDataManager.GetItemData(13);
                if (fpItemData != null)
                {
                    _iconObject = PersistentScene.Static.BuildItemImage(fpItemData,
                        Vector3.one * RewardIconScale, RewardIconPosition.transform);
                }
                break;
            case MissionRewardType.Gold:
                rewardName = UtilityLocalize.GetClientTextMessage(MessageKey.MISSION_REWARDTYPE_MONEY);
                rewardValue = MissionData.RewardCount.ToString();
                ItemData goldItemData = PersistentScene.Static.ItemDataManager.GetItemData(11);
                if (goldItemData != null)
                {
                    _iconObject = PersistentScene.Static.BuildItemImage(goldItemData,
                        Vector3.one * RewardIconScale, RewardIconPosition.transform);
                }
                break;
                
        }

        // The first switch picks the text and icon; this one picks the layout. Card and Item
        // squeeze everything into RewardNameLabel and hide RewardValueLabel.
        switch (missionData.RewardType)
        {
            case MissionRewardType.Card:
                // Card text is "<card name> <type>", and both parts share the budget of 6. For
                // example, a 2-character type leaves room for a 3-character card name plus "..".
                // If the type text alone is 5 characters or longer, no card name is kept and
                // only ".." remains.
                if ((rewardValue.Length + rewardName.Length) >= REWARD_NAME_TRIM_LENGTH)
                {
                    rewardValue = rewardValue.Substring(0, Math.Max(0, (REWARD_NAME_TRIM_LENGTH - 1) - rewardName.Length)).Trim() +
                                  "..";
                }
                UIHelper.SetUiLabelText(RewardNameLabel, string.Format("{0} {1}", rewardValue, rewardName));
                UIHelper.EnableGameObject(RewardValueLabel, false);
                break;
            case MissionRewardType.Item:
                // An item name of 6 or more characters keeps its first 5 characters plus "..". For
                // example, "Potion Large" with count 3 becomes "Potio.. x3".
                if ((rewardValue.Length) >= REWARD_NAME_TRIM_LENGTH)
                {
                    rewardValue = rewardValue.Substring(0, (REWARD_NAME_TRIM_LENGTH) - 1).Trim() + 
                        "..";
                }
                UIHelper.SetUiLabelText(RewardNameLabel, string.Format("{0} x{1}", 
                    rewardValue, missionData.RewardCount));
                UIHelper.EnableGameObject(RewardValueLabel, false);
                break;
            default:
                UIHelper.SetUiLabelText(RewardNameLabel, rewardName);
                UIHelper.SetUiLabelText(RewardValueLabel, rewardValue);
                UIHelper.EnableGameObject(RewardValueLabel, true);
                // Places RewardValueLabel after RewardNameLabel, 8 apart, because the two label
                // widths change with the text.
                UIHelper.ConcateUiLabelPosition(RewardNameLabel, 8, RewardValueLabel);
                break;
        }

        UpdateMissionInfo(userMissionInfo);
    }

	public void UpdateMissionInfo(UserMissionInfo userMissionInfo)
	{
        // Needs MissionData for the condition count and titles, so SetData with real data must
        // come first.
        if (MissionData == null)
        {
            return;
        }

	    if (userMissionInfo == null)
	    {
            // A mission the user has no record for is shown from a new UserMissionInfo that
            // carries only this mission's ID.
            userMissionInfo = new UserMissionInfo();
	        userMissionInfo.MissionId = MissionData.Index;
	    }

        UserMissionInfo = userMissionInfo;

	    // Passes true so the previous-mission chain is checked, which can turn an in-progress
	    // mission into NoProgress.
	    State = GetRewardState(MissionData, userMissionInfo, true);

	    int progress = userMissionInfo.Count;
        int maxProgress = MissionData.ConditionCount;

	    RewardButton.SetButtonEnable(State == RewardState.Ready);
        // The button shows in every state except Received but is clickable only when Ready.
        UIHelper.EnableGameObject(RewardButton, (State == RewardState.NotReady || State == RewardState.NoProgress 
            || State == RewardState.Ready));
        UIHelper.EnableGameObject(ReceivedRewardObject, State == RewardState.Received);
        UIHelper.EnableGameObject(ClearMedalObject, State == RewardState.Received || State == RewardState.Ready);

        // Title and description use the normal colour in all states except NoProgress.
        bool enableNormalColor = State == RewardState.Received || State == RewardState.NotReady || State == RewardState.Ready;
        ColorWidgetTitle.Enabled = enableNormalColor;
        ColorWidgetDesc.Enabled = enableNormalColor;
        
        bool enableReadyColor = State == RewardState.Ready;
        ColorWidgetCount.Enabled = enableReadyColor;

        bool enableRewardNonActiveColor = State == RewardState.NotReady || State == RewardState.Ready;
        foreach (var colorWidget in ColorWidgetReward)
        {
            colorWidget.Enabled = enableRewardNonActiveColor;
        }

	    UIHelper.SetUiLabelText(TitleLabel, MissionData.MissionName);
	    UIHelper.SetUiLabelText(DescLabel, MissionData.ResourceName);

        // Once the reward is received, progress is shown as the full condition count, whatever
        // Count holds.
        if (State == RewardState.Received)
        {
            UIHelper.SetUiLabelText(ProgressLabel, maxProgress);
            UIHelper.SetUiWidgetColor(ProgressLabel, Color.gray);
            UIHelper.SetUiWidgetColor(MaxProgressLabel, Color.gray);
        }
        else
        {
            UIHelper.SetUiLabelText(ProgressLabel, progress);
        }
	    UIHelper.SetUiLabelText(MaxProgressLabel, maxProgress);

        DebugWrapper.Log("rewardState : " + State);
        DebugWrapper.Log(string.Concat("missionId : ", MissionData.Index, " | rewardState : ", State));
	}

	/// <summary>
	/// Passes false for the previous-mission check. This can't change a Ready answer, because Ready
	/// is decided before that check runs.
	/// </summary>
	public static bool CanReceiveReward(UserMissionInfo userMissionInfo)
	{
        MissionData missionData = PersistentScene.Static.MissionDataManager.GetMissionData(userMissionInfo.MissionId);
        return MissionTemplateComponent.GetRewardState(missionData, userMissionInfo, false) == RewardState.Ready;
	}
	
	/// <summary>
	/// Order matters: a rewarded record is Received even when its count meets the condition.
	/// Example with ConditionCount 10: RewardedTime set gives Received; Count 12 gives Ready; Count
	/// 0 gives NoProgress.
	/// </summary>
	public static RewardState GetRewardState(MissionData missionData, UserMissionInfo userMissionInfo,
	    bool checkPrevMissionId)
	{
        if (userMissionInfo == null || missionData == null)
        {
            return RewardState.NoProgress;
        }

        if (userMissionInfo.RewardedTime != 0)
        {
            return RewardState.Received;
        }
        else if (userMissionInfo.Count >= missionData.ConditionCount)
        {
            return RewardState.Ready;
        }
        else if (userMissionInfo.Count > 0)
        {
            // A count above 0 but below the condition is NotReady when no chain check is asked for
            // or there is no previous mission.
            if (!checkPrevMissionId || missionData.PrevMissionID <= 0)
            {
                return RewardState.NotReady;
            }

            var preMissionData =
                PersistentScene.Static.MissionDataManager.GetMissionData(missionData.PrevMissionID);
            var preMissionUserInfo = PersistentScene.Static.UserMissionInfoList.GetInfo(missionData.PrevMissionID);

            // If the previous mission has no data or no user record, the chain can't be judged, so
            // the mission stays NotReady.
            if (preMissionData == null || preMissionUserInfo == null)
            {
                return RewardState.NotReady;
            }

            // Example: mission 7 with PrevMissionID 5 and Count 3 of 10. It is NotReady if mission
            // 5 is rewarded or has reached its own condition; otherwise it falls through to
            // NoProgress.
            if (preMissionUserInfo.RewardedTime != 0 || preMissionUserInfo.Count >= preMissionData.ConditionCount)
                return RewardState.NotReady;
        }

	    return RewardState.NoProgress;
	}
}
