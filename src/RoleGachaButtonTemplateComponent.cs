/*
 * Fills one gacha button's visuals from a GachaSubInfo. It shows the marker object that matches
 * the role type and writes a cost label that pairs the cash amount with the localized cash word.
 * It also shows or hides a remaining-count panel and sets a title and subtitle. Tanker, Healer and
 * Dealer share the normal titles, while SRPlus uses its own.
 */
using UnityEngine;
using Shared;
using Shared.DataClass;

public class RoleGachaButtonTemplateComponent : MonoBehaviour
{
    public GameObject RoleCountPanel;
    public UILabel RoleCountLabel;

    public UILabel RoleCostLabel;

    public GameObject Role11TankerObject;
    public GameObject Role11HealerObject;
    public GameObject Role11DealerObject;
    public GameObject RoleSRPlusObject;

    public UILabel GachaTypeLabel;
    public UILabel GachaTypeSubLabel;

    public void SetRole(GachaSubInfo gachaSubInfo, int cashCost)
    {
        GachaRoleType role = gachaSubInfo.RoleType;

        // With RoleType None nothing is changed, so labels and objects keep whatever state they
        // had before.
        if (role != GachaRoleType.None)
        {
            UIHelper.EnableGameObject(Role11TankerObject, role == GachaRoleType.Tanker);
            UIHelper.EnableGameObject(Role11HealerObject, role == GachaRoleType.Healer);
            UIHelper.EnableGameObject(Role11DealerObject, role == GachaRoleType.Dealer);
            UIHelper.EnableGameObject(RoleSRPlusObject, role == GachaRoleType.SRPlus);

            string cashDescription = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.STAT_CASH);

            // For example, cashCost 300 produces "300 " followed by the localized cash text.
            UIHelper.SetUiLabelText(RoleCostLabel, string.Format("{0} {1}", cashCost, cashDescription));

            // A CountRole of zero or less hides the count panel; otherwise the label shows
            // LeftCountRole through the localized count message.
            if (gachaSubInfo.CountRole <= 0)	
            {
                UIHelper.EnableGameObject(RoleCountPanel, false);
            }
            else
            {
                string count = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.PREMIUM_SALE_COUNT, "count", gachaSubInfo.LeftCountRole);

                UIHelper.SetUiLabelText(RoleCountLabel, count);
                UIHelper.EnableGameObject(RoleCountPanel, true);
            }

            // Role values not listed here leave both title labels unchanged.
            switch (role)
            {
                case GachaRoleType.Tanker:
                case GachaRoleType.Healer:
                case GachaRoleType.Dealer:

                    string nameNormal = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ROLE_GACHA_NORMAL);
                    UIHelper.SetUiLabelText(GachaTypeLabel, nameNormal);

                    string nameNormalSub = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ROLE_GACHA_NORMAL_SUB);
                    UIHelper.SetUiLabelText(GachaTypeSubLabel, nameNormalSub);
                    break;
                case GachaRoleType.SRPlus:

                    string nameSRPLus = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ROLE_GACHA_SRPLUS);
                    UIHelper.SetUiLabelText(GachaTypeLabel, nameSRPLus);

                    string nameSRPlusSub = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ROLE_GACHA_SRPLUS_SUB);
                    UIHelper.SetUiLabelText(GachaTypeSubLabel, nameSRPlusSub);
                    break;
            }
        }
    }
}
