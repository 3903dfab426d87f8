using System;
using UnityEngine;
using Shared.DataClass;

/// <summary>
/// One world boss buff item: its icon, name and cost, and a check mark that a tap toggles.
/// </summary>
public class WorldBossBuffTemplateComponent : MonoBehaviour
{
    public UITexture IconTexture;
    public UILabel NameLabel;
    public UILabel CostLabel;
    public GameObject CheckMark;

    private bool _checked;

    public ItemData BuffItemData { get; private set; }

    /// <summary>
    /// Called with the item and its new checked state after each tap.
    /// </summary>
    public Action<ItemData, bool> OnClickButtonCheckFunc { get; set; }

    public void SetData(ItemData itemData)
    {
        BuffItemData = itemData;
        UIHelper.SetUiLabelText(NameLabel, itemData.Name);
        UIHelper.SetUiLabelText(CostLabel, itemData.Cost);
        if (IconTexture != null)
        {
            IconTexture.material = PersistentScene.Static.ItemIconAssetManager.CreateIconMaterial(itemData.Icon);
        }
        SetCheckedState(false);
    }

    public void SetCheckedState(bool isChecked)
    {
        _checked = isChecked;
        UIHelper.EnableGameObject(CheckMark, isChecked);
    }

    private void OnClick()
    {
        SetCheckedState(!_checked);
        if (OnClickButtonCheckFunc != null)
        {
            OnClickButtonCheckFunc(BuffItemData, _checked);
        }
    }
}
