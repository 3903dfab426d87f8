using Shared.DataClass;
using UnityEngine;

/// <summary>
/// The maintenance (inspect) notice popup (Prefab/InspectPopup) with the notice text of
/// InspectInfoScript; its close button hides it.
/// </summary>
public class PopupInspectComponent : MonoBehaviour
{
    public GameObject PopupRoot;
    public UILabel InspectNoticeLabel;
    public GameObject InspectCloseButton;

    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(InspectCloseButton, gameObject, OnClickClose);
    }

    public bool IsShow()
    {
        return PopupRoot.activeInHierarchy;
    }

    public void SetupInspectPopup(InspectPopupData data)
    {
        UIHelper.SetUiLabelText(InspectNoticeLabel, data != null ? data.InspectNotice : string.Empty);
    }

    public void ShowInspect()
    {
        UIHelper.EnableGameObject(PopupRoot, true);
    }

    private void OnClickClose()
    {
        UIHelper.EnableGameObject(PopupRoot, false);
    }
}
