/*
 * Shows the player's cash, Fp and gold once at Start, and on request shows the token item's icon
 * and owned count.
 */
using Shared.DataClass;

using UnityEngine;

public class TopStatusBar : MonoBehaviour
{
    public UILabel CashValueLabel;
    public UILabel FpValueLabel;
    public UILabel GoldValueLabel;

    public GameObject TokenPanel;
    public UILabel    TokenLabel;
    public UITexture  TokenTexture;

    private void Awake()
    {
    }

    private void Start()
    {
        PersistentScene.Static.SetCashUiLabel(CashValueLabel, false);
        // "N0" formats with group separators and no decimals, for example 12345 as 12,345 in an
        // English culture.
        UIHelper.SetUiLabelText(FpValueLabel, PersistentScene.Static.AccountInfo.Fp.ToString("N0"));
        UIHelper.SetUiLabelText(GoldValueLabel, PersistentScene.Static.AccountInfo.Money.ToString("N0"));
    }

    public void RefreshTokenIcon()
    {
        // Only a panel that is already active gets refreshed; an inactive panel stays hidden.
        if (!TokenPanel.activeSelf)
        {
            return;
        }

        ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(PersistentScene.Static.TokenItemNumber);

        if (itemData != null)
        {
            UIHelper.EnableGameObject(TokenPanel, true);
            TokenTexture.material = PersistentScene.Static.ItemIconAssetManager.CreateIconMaterial(itemData.GetMiniIconName());
            if (TokenTexture.mainTexture != null)
            {
                float width = TokenTexture.mainTexture.width;
                float height = TokenTexture.mainTexture.height;
                // The texture is sized to the icon's pixel dimensions.
                TokenTexture.transform.localScale = new Vector3(width, height, 1.0f);
            }
            RefreshTokenLabel();
        }
        else
        {
            // Without item data for the token, the panel is hidden.
            UIHelper.EnableGameObject(TokenPanel, false);
        }
    }

    private void RefreshTokenLabel()
    {
        int tokenCount = PersistentScene.Static.UserItemInfoList.GetItemCount(PersistentScene.Static.TokenItemNumber);
        UIHelper.SetUiLabelText(TokenLabel, tokenCount.ToString("N0"));
    }
}
