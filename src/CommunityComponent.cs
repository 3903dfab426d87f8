using UnityEngine;

/// <summary>
/// The community panel of the base menu (BaseMenuTemplateComponent.CommunityPanel): its close
/// button hides it again.
/// </summary>
public class CommunityComponent : MonoBehaviour
{
    public GameObject CommunityCloseButton;

    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(CommunityCloseButton, gameObject, OnClickCloseCommunity);
    }

    public void OnClickCloseCommunity()
    {
        UIHelper.EnableGameObject(gameObject, false);
    }
}
