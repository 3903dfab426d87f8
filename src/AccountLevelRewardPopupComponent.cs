using System;
using Shared.ClientTextKey;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// The level-up reward popup (Prefab/AccountLevelRewardPopupPanel): the level reached and that its
/// reward went to the mail box. Its OK button hides the popup and then runs the caller's action.
/// </summary>
public class AccountLevelRewardPopupComponent : MonoBehaviour
{
    public UILabel LevelRewardMessageLabel;
    public GameObject LevelRewardOkButton;

    private Action _onAction;

    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(LevelRewardOkButton, gameObject, OnClickOk);
    }

    public void SetData(int level, UserRewardInfo userRewardInfo, Action onAction)
    {
        _onAction = onAction;
        UIHelper.SetUiLabelText(LevelRewardMessageLabel, UtilityLocalize.GetClientTextMessage(MessageKey.LEVEL_REWARD_MESSAGE, "value", level));
    }

    private void OnClickOk()
    {
        PersistentScene.Static.HideAccountLevelRewardPopup();
        if (_onAction != null)
        {
            _onAction();
        }
    }
}
