/*
 * Builds modal popups from a prefab loaded by resource path, in either a single-confirm layout or
 * a yes/no layout, with texts given directly or looked up by popup id. A static factory creates
 * the prefab instance and fetches this component. The layout factories then store the callbacks,
 * fill the labels and hide the unused buttons. At Start all three buttons route to one handler,
 * which runs the callback for the pressed button and then destroys the popup.
 */
using UnityEngine;

public class PopupPanelComponent : MonoBehaviour
{
    public enum PopupButtonType
    {
        YesNo,
        Confirm
    }

    public GameObject ConfirmButton;
    public GameObject YesButton;
    public GameObject NoButton;

    public UILabel ConfirmLabel;
    public UILabel YesLabel;
    public UILabel NoLabel;

    public UILabel ContentLabel;

    /// <summary>
    /// Only the static factories set this; this class itself never reads it.
    /// </summary>
    public PopupButtonType ButtonType { get; private set; }

    /// <summary>
    /// The factories assign these callbacks, and any may stay null, in which case pressing that
    /// button only closes the popup.
    /// </summary>
    public System.Action OnConfirm { get; private set; }
    public System.Action OnYes { get; private set; }
    public System.Action OnNo { get; private set; }

    private void Start()
    {
        // All three buttons share OnPressButton, which tells them apart by the sender object;
        // callbacks are read at press time, so values set by the factories right after creation
        // are seen.
        UIHelper.RegisterUIButtonHandler(ConfirmButton, gameObject, OnPressButton, true, true);
        UIHelper.RegisterUIButtonHandler(YesButton, gameObject, OnPressButton, true, true);
        UIHelper.RegisterUIButtonHandler(NoButton, gameObject, OnPressButton, true, true);
    }

    public void Close()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Runs at most one callback, chosen by comparing the sender with the confirm, yes and no
    /// buttons in that order, then closes whether or not any callback matched.
    /// </summary>
    void OnPressButton(GameObject senderObject)
    {
        if (senderObject.Equals(ConfirmButton) && OnConfirm != null)
        {
            OnConfirm();
        }
        else if (senderObject.Equals(YesButton) && OnYes != null)
        {
            OnYes();
        }
        else if (senderObject.Equals(NoButton) && OnNo != null)
        {
            OnNo();
        }
        // Closing comes after the callback, so the callback still runs while this panel and its
        // labels exist.
        Close();
    }

    public void SetContentLabel(string content)
    {
        UIHelper.SetUiLabelText(ContentLabel, content);
    }

    public void SetConfirmLabel(string text)
    {
        UIHelper.SetUiLabelText(ConfirmLabel, text);
    }

    public void SetYesLabel(string text)
    {
        UIHelper.SetUiLabelText(YesLabel, text);
    }

    public void SetNoLabel(string text)
    {
        UIHelper.SetUiLabelText(NoLabel, text);
    }

    /// <summary>
    /// Attaches the popup under another UI object at a local offset with unit scale, and copies the
    /// parent's layer to every child so cameras that select by layer treat the popup like its
    /// parent.
    /// </summary>
    public void SetParent(GameObject parentObject, Vector3 offset)
    {
        transform.parent = parentObject.transform;
        transform.localPosition = offset;
        transform.localScale = Vector3.one;
        UIHelper.ChangeLayerRecursive(gameObject, parentObject.layer);
    }

    /// <summary>
    /// Returns null when no prefab exists at the path, instantiation fails, or the instance has no
    /// PopupPanelComponent; in that last case the new instance is destroyed so no stray object
    /// stays in the scene.
    /// </summary>
    public static PopupPanelComponent CreatePopupPanel(string path)
    {
        GameObject panelObject = Resources.Load(path, typeof(GameObject)) as GameObject;
        if (panelObject == null)
        {
            return null;
        }

        GameObject instance = Instantiate(panelObject) as GameObject;
        if (instance == null)
        {
            return null;
        }

        PopupPanelComponent panelComponent = instance.GetComponent<PopupPanelComponent>();
        if (panelComponent == null)
        {
            Destroy(instance);
            return null;
        }

        return panelComponent;
    }

    /// <summary>
    /// Confirm layout: the yes and no labels are blanked and their buttons disabled, leaving only
    /// the confirm button.
    /// </summary>
    public static PopupPanelComponent CreateConfirmPopupPanel(string path, string content, string confirmText, System.Action onConfirm)
    {
        PopupPanelComponent panelComponent = CreatePopupPanel(path);
        panelComponent.ButtonType = PopupButtonType.Confirm;
        panelComponent.OnConfirm = onConfirm;

        panelComponent.SetContentLabel(content);
        panelComponent.SetConfirmLabel(confirmText);
        panelComponent.SetYesLabel(string.Empty);
        panelComponent.SetNoLabel(string.Empty);
        UIHelper.EnableGameObject(panelComponent.YesButton, false);
        UIHelper.EnableGameObject(panelComponent.NoButton, false);

        return panelComponent;
    }

    /// <summary>
    /// Yes/no layout: the confirm label is blanked and its button disabled, leaving the yes and no
    /// buttons.
    /// </summary>
    public static PopupPanelComponent CreateYesNoPopupPanel(string path, string content, string yesText, string noText, System.Action onYes, System.Action onNo)
    {
        PopupPanelComponent panelComponent = CreatePopupPanel(path);
        panelComponent.ButtonType= PopupButtonType.Confirm;
        panelComponent.OnYes = onYes;
        panelComponent.OnNo = onNo;

        panelComponent.SetContentLabel(content);
        panelComponent.SetConfirmLabel(string.Empty);
        panelComponent.SetYesLabel(yesText);
        panelComponent.SetNoLabel(noText);
        UIHelper.EnableGameObject(panelComponent.ConfirmButton, false);

        return panelComponent;
    }

    /// <summary>
    /// Looks up content and button texts by popup id, with ButtonText1 feeding yes and ButtonText2
    /// feeding no; without data it falls back to placeholders, e.g. id 42 gives content "UNKNOWN :
    /// 42" with YES and NO.
    /// </summary>
    public static PopupPanelComponent CreateYesNoPopupPanel(string path, int popupId, System.Action onYes, System.Action onNo)
    {
        string content = "UNKNOWN : " + popupId;
        string yesText = "YES";
        string noText = "NO";

        var popupData = PersistentScene.Static.PopupDataManager.GetPopupData(popupId);
        if (popupData != null)
        {
            content = popupData.Content;
            yesText = popupData.ButtonText1;
            noText = popupData.ButtonText2;
        }

        return CreateYesNoPopupPanel(path, content, yesText, noText, onYes, onNo);
    }

    /// <summary>
    /// Though named like the yes/no overloads, this builds a confirm popup: content and ButtonText1
    /// come from the popup data, else "UNKNOWN : " plus the id and CONFIRM.
    /// </summary>
    public static PopupPanelComponent CreateYesNoPopupPanel(string path, int popupId, System.Action onConfirm)
    {
        string content = "UNKNOWN : " + popupId;
        string confirmText = "CONFIRM";

        var popupData = PersistentScene.Static.PopupDataManager.GetPopupData(popupId);
        if (popupData != null)
        {
            content = popupData.Content;
            confirmText = popupData.ButtonText1;
        }

        return CreateConfirmPopupPanel(path, content, confirmText, onConfirm);
    }
}
