/*
 * Shows or hides a role gacha button and fills its enabled and disabled visual variants from the
 * same GachaSubInfo.
 */
using UnityEngine;
using Shared;
using Shared.DataClass;

public class RoleGachaTemplateComponent : MonoBehaviour
{
    public UIButtonController Button;

    public RoleGachaButtonTemplateComponent EnableComponent;
    public RoleGachaButtonTemplateComponent DisableComponent;


    public void SetRole(GachaSubInfo gachaSubInfo, int cashCost)
    {
        if (gachaSubInfo != null && gachaSubInfo.RoleType != GachaRoleType.None)
        {
            UIHelper.EnableGameObject(Button, true);

            EnableComponent.SetRole(gachaSubInfo, cashCost);
            DisableComponent.SetRole(gachaSubInfo, cashCost);

            // Enabled when CountRole is zero or less, or LeftCountRole is above zero; CountRole 5
            // with LeftCountRole 0 disables it.
            Button.SetButtonEnable(gachaSubInfo.CountRole <= 0 || gachaSubInfo.LeftCountRole > 0);
        }
        else
        {

            UIHelper.EnableGameObject(Button, false);
        }
    }
}
