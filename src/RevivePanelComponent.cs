using System;
using UnityEngine;

/// <summary>
/// The revive button over a dead player's panel: the cost in items or in cash, and what the player
/// holds of it.
/// </summary>
public class RevivePanelComponent : MonoBehaviour
{
    public UILabel CostLabel;
    public UILabel MaxCountLabel;
    public GameObject CashIcon;
    public GameObject ItemIcon;

    public Action OnClick { get; set; }

    private void Awake()
    {
        UIHelper.RegisterUIButtonHandler(gameObject, gameObject, OnClickButton);
    }

    public void SetReviveMode(bool isCashMode, long cost, long maxCount)
    {
        UIHelper.EnableGameObject(CashIcon, isCashMode);
        UIHelper.EnableGameObject(ItemIcon, !isCashMode);
        UIHelper.SetUiLabelText(CostLabel, cost);
        UIHelper.SetUiLabelText(MaxCountLabel, maxCount);
    }

    private void OnClickButton()
    {
        if (OnClick != null)
        {
            OnClick();
        }
    }
}
