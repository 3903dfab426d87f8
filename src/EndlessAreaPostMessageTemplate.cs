/*
 * Shows one post message row whose thumbnail, when clicked, opens the poster's user info screen.
 */
using UnityEngine;

public class EndlessAreaPostMessageTemplate : MonoBehaviour
{
    public GameObject ThumbnailPosition;
    public Vector3 ThumbnailScale;
    public string LoginId;
    public UILabel UserNameLabel;
    public UILabel DateTimeLabel;
    public UILabel PostMessageLabel;

    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(ThumbnailPosition, this.gameObject, OnRequestFriendDetail);
    }

    void SetData()
    {
    }

    /// <summary>
    /// LoginId is read at click time, so it must be set before the click, and both info values are
    /// stored on the scene mover before MoveScene is called.
    /// </summary>
    void OnRequestFriendDetail(GameObject senderObject)
    {
        PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.ShowFriendInfo = true;
        PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.LoginId = LoginId;
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeUserInfo, true);
    }
}
