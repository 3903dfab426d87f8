using System;
using System.Linq;
using Shared.ClientTextKey;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// The shop popup (Prefab/ShopPopupPanel) on the persistent UI: the cash products from shoplist
/// and the account's cash. A product is bought through the Nortator SDK's
/// billing (NortatorSDK.PurchaseByItemID); only the SDK's reply could complete it, so without the
/// SDK nothing is paid.
/// </summary>
public class ShopPopupComponent : MonoBehaviour
{
    public enum MenuType
    {
        Cash,
    }

    [Serializable]
    public class TopGameObjectContainer
    {
        public UILabel WelcomeTextLabel;
        public UILabel ShopCashLabel;
        public GameObject ShopCloseButton;
    }

    [Serializable]
    public class ProductListContainer
    {
        public GameObject Panel;
        public UIGrid Grid;
        public GameObject Template;
    }

    public TopGameObjectContainer TopGameObjects;
    public ProductListContainer CashProducts;

    void Awake()
    {
        UIHelper.RegisterUIButtonHandler(TopGameObjects.ShopCloseButton, gameObject, Close);
        UIHelper.EnableGameObject(CashProducts.Template, false);
    }

    public bool IsPopupOn()
    {
        return gameObject.activeSelf;
    }

    public void Close()
    {
        PersistentScene.Static.HideShopPopup();
    }

    public void RequestShopList(Action<Shared.ShopList.Response> onSuccess)
    {
        PersistentScene.RequestToServer<Shared.ShopList.Request, Shared.ShopList.Response>(new Shared.ShopList.Request(), response => onSuccess(response));
    }

    /// <summary>
    /// The tutorial shows the shop without asking the server: an empty product list.
    /// </summary>
    public void SetDummyDataForTutorial()
    {
        RefreshData(new Shared.ShopList.Response());
        SetMenu(MenuType.Cash);
    }

    public void RefreshData(Shared.ShopList.Response response)
    {
        if (response.IsRefreshCash)
        {
            PersistentScene.Static.SetStat(StatType.Cash, response.RefreshCash);
        }
        PersistentScene.Static.SetCashUiLabel(TopGameObjects.ShopCashLabel, false);

        UIHelper.ClearListObjectComponent(CashProducts.Grid);
        foreach (ShopCashData cashData in (response.ShopList ?? new ShopCashData[0]).OrderBy(data => data.Order))
        {
            string text = UtilityLocalize.GetClientTextMessage(MessageKey.SHOP_CASH_AMOUNT, "value", cashData.GetTotalCashAmount());
            AddProduct(CashProducts, "Cash" + cashData.Index, text, cashData.NortatorCashId);
        }
    }

    public void SetMenu(MenuType menuType)
    {
        UIHelper.EnableGameObject(CashProducts.Panel, menuType == MenuType.Cash);
    }

    private void AddProduct(ProductListContainer list, string name, string text, string nortatorCashId)
    {
        UILabel label = UIHelper.AddListObject<UILabel>(list.Template, list.Grid, string.Empty);
        if (label == null)
        {
            return;
        }
        label.gameObject.name = name;
        UIHelper.SetUiLabelText(label, text);
        UIHelper.RegisterUIButtonHandler(label.gameObject, gameObject, () => NortatorSDK.PurchaseByItemID(nortatorCashId));
    }
}
