/// <summary>
/// Settings bag for a message popup: its type, texts and flags, plus optional OK, submit (taking a
/// string), cancel and pre callbacks that are all null by default.
/// </summary>
public class PopupSettingInfo
{
    public PopupMessageComponent.PopupType PopupType;
    public bool IsNegative;
    public string MessageText;
    public string NicknameText;
    public bool IsToAll;
    public string InputText;
    public System.Action OkAction = null;
    public System.Action<string> SubmitAction = null;
    public System.Action CancelAction = null;
    public System.Action PreAction = null;
    public bool RestorePreviousOnCancel = false;
}
