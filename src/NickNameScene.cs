using Shared.BaseSocketItem;
using Shared.Helper;
using UnityEngine;

/// <summary>
/// The nickname step of a first login (LandScapeNickName). The name submitted in NickNameInput
/// (filled in with the closed-beta name when the login reply carried one) is checked as the
/// profile's rename is and sent with nickname; once the server has taken it the game goes on to
/// Home.
/// </summary>
public class NickNameScene : MonoBehaviour
{
    public static string CBTNickname = null;

    public UIInput NickNameInput;
    public GameObject NickNameOkButton;

    void Awake()
    {
        UIHelper.RegisterUIInputHandler(NickNameInput, gameObject, OnSubmitNickName);
        UIHelper.RegisterUIButtonHandler(NickNameOkButton, gameObject, OnSubmitNickName);
        if (!string.IsNullOrEmpty(CBTNickname))
        {
            NickNameInput.text = CBTNickname;
        }
    }

    private void OnSubmitNickName()
    {
        PersistentScene.Static.OnSubmitUIInput(NickNameInput, () =>
        {
            if (IdValidator.GetNickNameErrorCode(NickNameInput.text) != IdValidator.ErrorCode.Success)
            {
                PersistentScene.Static.ShowErrorPopup(UtilityLocalize.GetErrorMessage(ErrorMessageKey.NICKNAME_INVALID));
                return;
            }

            Shared.NickName.Request request = new Shared.NickName.Request { NickName = NickNameInput.text };
            PersistentScene.RequestToServer<Shared.NickName.Request, Shared.NickName.Response>(request, response =>
            {
                PersistentScene.Static.AccountInfo.NickName = response.NickName;
                PersistentScene.Static.AccountInfo.AccountFlag = response.AccountFlag;
                CBTNickname = null;
                PersistentScene.Static.SceneMoveManager.MoveToHomeScene();
            });
        });
    }
}
