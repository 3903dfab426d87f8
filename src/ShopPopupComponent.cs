using System;
using System.Linq;
using Shared.ClientTextKey;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// The shop popup (Prefab/ShopPopupPanel) on the persistent UI: the cash products from shoplist
/// and the account's cash. A product is bought through the Nortator SDK's billing
/// (NortatorManager.PurchaseItem, on a device only); the SDK's successful reply brings an order id,
/// whose receipt (nortator_order_receipt) the server checks and answers with the account's new cash.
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
            AddProduct(CashProducts, "Cash" + cashData.Index, text, cashData);
        }
    }

    public void SetMenu(MenuType menuType)
    {
        UIHelper.EnableGameObject(CashProducts.Panel, menuType == MenuType.Cash);
    }

    private void AddProduct(ProductListContainer list, string name, string text, ShopCashData cashData)
    {
        UILabel label = UIHelper.AddListObject<UILabel>(list.Template, list.Grid, string.Empty);
        if (label == null)
        {
            return;
        }
        label.gameObject.name = name;
        UIHelper.SetUiLabelText(label, text);
        UIHelper.RegisterUIButtonHandler(label.gameObject, gameObject, () => Purchase(cashData));
    }

    private void Purchase(ShopCashData cashData)
    {
        // The SDK's billing is there only on a device, as the base menu's account button.
        if (PersistentScene.IsMobile())
        {
            PersistentScene.Static.NortatorManager.PurchaseItem(cashData.NortatorCashId, orderId => SendOrderReceipt(orderId, cashData));
        }
    }

    /// <summary>
    /// The paid order's receipt; the reply's cash, money, friend points and rewards go to the
    /// account as the emblem purchase's reward does, with the base menu's cash purchase effect. A
    /// refused receipt shows the server's error and changes nothing.
    /// </summary>
    private void SendOrderReceipt(string orderId, ShopCashData cashData)
    {
        var request = new Shared.NortatorOrderReceipt.Request { OrderId = orderId, ShopCashId = cashData.Index };
        PersistentScene.RequestToServer<Shared.NortatorOrderReceipt.Request, Shared.NortatorOrderReceipt.Response>(request, response =>
        {
            PersistentScene.Static.SetStat(StatType.Cash, response.ResultCash);
            PersistentScene.Static.SetStat(StatType.FreeCash, response.ResultFreeCash);
            PersistentScene.Static.SetStat(StatType.Money, response.ResultMoney);
            PersistentScene.Static.SetStat(StatType.Fp, response.ResultFp);
            if (response.UserRewardInfo != null)
            {
                foreach (RewardItemData itemData in response.UserRewardInfo.AddedItemDatas ?? new RewardItemData[0])
                {
                    PersistentScene.Static.UserItemInfoList.ChangeItemStack(itemData.Number, itemData.Stack);
                }
                if (response.UserRewardInfo.AddedCardInfos != null)
                {
                    foreach (UserCardInfo cardInfo in response.UserRewardInfo.AddedCardInfos)
                    {
                        PersistentScene.Static.UserCardInfoList.AddInfo(cardInfo);
                    }
                    PersistentScene.Static.SetStat(StatType.CardCount, 0);
                }
            }
            BaseMenuTemplateComponent menu = BaseMenuTemplateComponent.FindBaseMenuTemplateComponent();
            if (menu != null)
            {
                menu.PlayCashPurchaseFx();
            }
            PersistentScene.Static.SetCashUiLabel(TopGameObjects.ShopCashLabel, false);
        });
    }
}
