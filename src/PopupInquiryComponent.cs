/*
 * Inquiry form popup that registers handlers for its buttons and edit boxes in Awake. The help
 * button opens the help popup through BaseScene.ShowAnnounce. Send passes the typed email, the
 * account nickname, a random integer, a fixed title and the typed content to
 * PersistentLog.SendMail.
 */
using UnityEngine;

public class PopupInquiryComponent : MonoBehaviour {

    #region PublicVariables

    public      GameObject              HelpButton;
    public      GameObject              CallCsCenter;
    public      GameObject              EmailClearButton;
    public      GameObject              CharListButton;
    public      GameObject              CategoryListButton;
    public      GameObject              CheckBoxButton;
    public      GameObject              SendButton;
    public      UIInput                 EmailEditBox;
    public      UILabel                 NickName;
    public      UILabel[]               CategoryList;
    public      UIInput                 ContentEditBox;
    
    #endregion
    

    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(HelpButton, this.gameObject, this.OnClickHelp);
        UIHelper.RegisterUIButtonHandler(CallCsCenter, this.gameObject, this.OnClickCallCsCenter);
        UIHelper.RegisterUIButtonHandler(EmailClearButton, this.gameObject, this.OnClickClearEmail);
        UIHelper.RegisterUIButtonHandler(CheckBoxButton, this.gameObject, this.OnClickCheck);
        UIHelper.RegisterUIButtonHandler(CharListButton, this.gameObject, this.OnClickCharList);
        UIHelper.RegisterUIButtonHandler(CategoryListButton, this.gameObject, this.OnClickCategoryList);
        UIHelper.RegisterUIButtonHandler(SendButton, this.gameObject, this.OnClickSend);
        UIHelper.RegisterUIInputHandler(EmailEditBox, this.gameObject, this.OnInputUserEmail);
        // Both edit boxes route their submit event to OnInputUserEmail.
        UIHelper.RegisterUIInputHandler(ContentEditBox, this.gameObject, this.OnInputUserEmail);
    }

    void OnInputUserEmail()
    {
        // Always submits EmailEditBox, with an empty completion callback, whichever box raised the
        // event.
        PersistentScene.Static.OnSubmitUIInput(EmailEditBox, () =>
        {
        });
    }

    private void OnClickHelp()
    {
        BaseScene.ShowAnnounce(JPBasicPopupPanelManager.UiType.eHelp);
    }

    private void OnClickCallCsCenter()
    {
    }

    private void OnClickClearEmail()
    {
    }

    private void OnClickCharList()
    {
    }

    private void OnClickCategoryList()
    {
    }

    private void OnClickCheck()
    {
    }

    private void OnClickSend()
    {
        // Random.Range with int arguments excludes the upper bound, so the third argument is from
        // 0 to 7.
        PersistentLog.SendMail(this.EmailEditBox.text, PersistentScene.Static.AccountInfo.NickName, Random.Range(0, 8), "Inquiry Test Title", ContentEditBox.text);
    }
}
