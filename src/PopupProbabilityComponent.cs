using UnityEngine;

/// <summary>
/// The gacha probability popup (Prefab/GachaProbabilityPopup): the rates text of
/// CommonTableData.GaCha_Probability; its close button hides it.
/// </summary>
public class PopupProbabilityComponent : MonoBehaviour
{
    public GameObject PopupRoot;
    public UILabel ProbabilityLabel;
    public GameObject ProbabilityCloseButton;

    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(ProbabilityCloseButton, gameObject, OnClickClose);
    }

    public void ShowPopup(string probabilityText)
    {
        UIHelper.SetUiLabelText(ProbabilityLabel, probabilityText);
        UIHelper.EnableGameObject(PopupRoot, true);
    }

    private void OnClickClose()
    {
        UIHelper.EnableGameObject(PopupRoot, false);
    }
}
