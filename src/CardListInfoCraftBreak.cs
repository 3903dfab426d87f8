/*
 * Drives the side panel of the card list's break mode. It adds up the break cost of every selected
 * card, shows the cost for the focused card and lists up to three materials the focused card is
 * expected to yield. Two buttons switch between the material view and the cost view. While the
 * cost view is showing, a focus change is stored and the material list is rebuilt only when the
 * material view returns. OnClickConfirm copies the controller's selection into shared setup data,
 * and GetSelectedCardSlotIndex reads that data back, so it reflects the last confirm. IsValidCard
 * decides whether each list entry can be selected.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.DataClass;
using UnityEngine;
using Shared.Helper;
using Shared.ClientTextKey;

/// <summary>
/// カードリストの解体素材情報パネル
/// </summary>
public class CardListInfoCraftBreak : CardListInfoSubBase
{
    /// <summary>
    /// コスト金額表示用ラベル
    /// </summary>
    public UILabel MoneyLabel;

    /// <summary>
    /// 解体料金表示用ラベル
    /// </summary>
    public UILabel PriceLabel;

    /// <summary>
    /// 合計表示用ラベル
    /// </summary>
    public UILabel TotalPriceLabel;

    /// <summary>
    /// カード数表示用ラベル
    /// </summary>
    public UILabel CardCountLabel;

    /// <summary>
    /// 素材表示用ボタン
    /// </summary>
    public GameObject ShowMaterialButton;

    /// <summary>
    /// 解体料金表示用ボタン
    /// </summary>
    public GameObject ShowCostButton;

    /// <summary>
    /// 解体素材
    /// </summary>
    public GameObject MaterialInfo;

    /// <summary>
    /// 解体料金
    /// </summary>
    public GameObject CostInfo;

    /// <summary>
    /// 解体素材一覧
    /// </summary>
    public GameObject CraftMaterialListRoot;

    /// <summary>
    /// 解体素材のテンプレート
    /// </summary>
    public GameObject CraftMaterialTemplate;

    /// <summary>
    /// 解体素材の表示グリッド
    /// </summary>
    public UIGrid CraftMaterialGrid;

    /// <summary>
    /// Starts true, so Awake opens the panel on the material view; it is the only state that
    /// decides which of MaterialInfo and CostInfo is visible.
    /// </summary>
    private bool _showMaterial = true;
    private UserCardInfo _changedFocusCard = null; // 素材表示に切り替わったときに表示更新するためのキャッシュ

    /// <summary>
    /// 期待値表示用の文字列を設定
    /// </summary>
    /// <param name="userCardInfo"></param>
    /// <param name="label"></param>
    /// <param name="expectInfo"></param>
    private void SetUiLabelExpectString(UserCardInfo userCardInfo, UILabel label, ExpectCraftBreakInfo expectInfo)
    {
        int remainRate = expectInfo.UserCardInfo2RemainRate[userCardInfo];
        // When the table is missing, the empty array ends the level search at once at level 0, so
        // the label shows only the guaranteed count.
        int[] exportRateBase = PersistentScene.Static.CommonDataManager.CommonTableData.Craft_Expect_Rate_Base ?? new int[0];

        string guaranteedStr = string.Empty;
        // When nothing is guaranteed (ExpectMin is 0), guaranteedStr stays empty and an early
        // return leaves the label blank.
        if (expectInfo.ExpectMin > 0)
        {
            guaranteedStr = UtilityLocalize.GetClientTextMessage(MessageKey.CRAFT_BREAK_N_COUNT,
                                                                 "count",
                                                                 expectInfo.ExpectMin.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        // Indices 1 to 3 line up with the levels found by the threshold search below, so index 0
        // is never read.
        string[] rateLevelMessages = { ".", // レベルが０のときはこの文字列からは取得しない
                                       UtilityLocalize.GetClientTextMessage(MessageKey.CRAFT_BREAK_LOW_RATE_PREFIX),
                                       UtilityLocalize.GetClientTextMessage(MessageKey.CRAFT_BREAK_NORMAL_RATE_PREFIX),
                                       UtilityLocalize.GetClientTextMessage(MessageKey.CRAFT_BREAK_HIGH_RATE_PREFIX), };

        // Finds the index of the first threshold at or above remainRate, or the table length if
        // remainRate exceeds every threshold. With thresholds {10, 50, 90}: a rate of 5 gives 0,
        // 60 gives 2 (the normal prefix) and 95 gives 3 (the high prefix).
        int selectedLevel = 0;
        while (selectedLevel < exportRateBase.Length)
        {
            if (remainRate <= exportRateBase[selectedLevel])
            {
                break;
            }
            ++selectedLevel;
        }

        // Reached when the table has more than three thresholds and the rate passes the first
        // four, for example a level of 4 against four messages.
        if (rateLevelMessages.Length <= selectedLevel)
        {
            // 確率データの方が多い場合
            UIHelper.SetUiLabelText(label, guaranteedStr);
            return;
        }

        // The number of drops that might come on top of the guaranteed ones. With ExpectMin 1 and
        // ExpectMax 3 this gives 2.
        int numOfAdditional = expectInfo.ExpectMax - expectInfo.ExpectMin;
        // A rate at or below the lowest threshold, or a range with no spread, shows only the
        // guaranteed part.
        if (selectedLevel == 0 || numOfAdditional == 0)
        {
            UIHelper.SetUiLabelText(label, guaranteedStr);
            return;
        }

        string lotMessage = rateLevelMessages[selectedLevel];
        string additionalStr = UtilityLocalize.GetClientTextMessage(MessageKey.CRAFT_BREAK_N_COUNT, "count", numOfAdditional);

        string beforeConnector = lotMessage + " " + additionalStr;

        string expectString;
        // With no guaranteed count the text is "prefix N suffix". Otherwise the guaranteed text
        // comes first, followed by ". ", and the other suffix key is used.
        if (expectInfo.ExpectMin == 0)
        {
            expectString = beforeConnector
                         + " " + UtilityLocalize.GetClientTextMessage(MessageKey.CRAFT_BREAK_SUFFIX_NOT_EXIST_FIX_COUNT);
        }
        else
        {
            expectString = guaranteedStr + ". "
                        +  beforeConnector
                        + " " + UtilityLocalize.GetClientTextMessage(MessageKey.CRAFT_BREAK_SUFFIX_EXIST_FIX_COUNT);
        }
        UIHelper.SetUiLabelText(label, expectString);
    }

    /// <summary>
    /// 素材一覧の表示ボタンコールバック関数
    /// </summary>
    public void OnClickShowMaterialButton()
    {
        // onlyShow is always true, so MaterialInfo follows _showMaterial and CostInfo always gets
        // the opposite state.
        bool onlyShow = true;
        _showMaterial = onlyShow;
        UIHelper.EnableGameObject(MaterialInfo, _showMaterial == onlyShow);
        UIHelper.EnableGameObject(CostInfo, !_showMaterial);

        // 切り替わったときに情報更新
        if (_changedFocusCard != null)
        {
            // The cache is cleared before the rebuild, so a later switch does not rebuild the list
            // again for the same card.
            var focusCardInfo = _changedFocusCard;
            _changedFocusCard = null;

            RefreshExpectMaterial(focusCardInfo);
        }
    }

    /// <summary>
    /// 料金表示のボタンコールバック関数
    /// </summary>
    public void OnClickShowCostButton()
    {
        // Only sets the view to costs. A focus change from now on is stored by OnFocusCard rather
        // than drawn.
        bool onlyShow = true;
        _showMaterial = !onlyShow;
        UIHelper.EnableGameObject(MaterialInfo, _showMaterial == onlyShow);
        UIHelper.EnableGameObject(CostInfo, !_showMaterial);
    }

    /// <summary>
    /// 素材の押下コールバック関数
    /// </summary>
    /// <param name="senderObject">押下したオブジェクト</param>
    private void OnClickMaterial(GameObject senderObject)
    {
        if (senderObject == null)
        {
            return;
        }

        // Rows built in RefreshExpectMaterial carry this component, and its ItemData field holds
        // the item they show. Other senders are ignored.
        var template = senderObject.GetComponent<CraftMaterialTemplateComponent>();
        if (template == null)
        {
            return;
        }

        PersistentScene.Static.ShowGeneralPopup(template.ItemData.ResultText);
    }

    /// <summary>
    /// 素材一覧を再表示
    /// </summary>
    /// <param name="focusCardInfo">素材量を表示するユーザーカード情報</param>
    private void RefreshExpectMaterial(UserCardInfo focusCardInfo)
    {
        // Old rows are removed first, so focusing card after card does not stack their materials.
        UIHelper.ClearListObjectComponent(CraftMaterialGrid);
        List<ItemData> itemList = PersistentScene.Static.ItemDataManager.GetItemList(ItemType.CraftMaterial);

        // The expectation is worked out for the focused card alone, as a list of one.
        var userCardInfos = new List<UserCardInfo>() { focusCardInfo };
        var itemCount = 0;
        foreach (var item in itemList)
        {
            ExpectCraftBreakInfo expectInfo = Util.ExpectCraftBreak.GetExpectCraftBreakInfo(item, userCardInfos);
            if (expectInfo.ExpectMax == 0)
            {
                // 解体報酬にならないので返す
                continue;
            }
            // The counter counts only items that give a reward, including one whose row fails to
            // build. The first three add rows, and the fourth ends the loop.
            ++itemCount;
            if (itemCount == 4)
            {
                // 表示スペースの都合上３種類とする
                break;
            }

            var template = UIHelper.AddListObject<CraftMaterialTemplateComponent>(CraftMaterialTemplate, CraftMaterialGrid, string.Empty);
            if (template == null)
            {
                continue;
            }
            // OnClickMaterial reads this ItemData when the row is pressed.
            template.ItemData = item;

            UIHelper.RegisterUIButtonHandler(template, gameObject, OnClickMaterial, true);
            UIHelper.SetUiLabelText(template.NameLabel, item.Name);
            SetUiLabelExpectString(focusCardInfo, template.CountLabel, expectInfo);
            UIHelper.EnableGameObject(template.ShadePanel, false);

            // サムネイルは動的生成
            GameObject thumb = PersistentScene.Static.BuildItemImage(item, template.ThumbSize, template.ThumbPosition.transform);
            ItemImageComponent itemImage = thumb.GetComponent<ItemImageComponent>();
            itemImage.EnableBackground(false);
        }
    }

    public void Awake()
    {
        bool onlyShow = true;

        // The view toggles are wired once here, and the starting view comes from _showMaterial.
        UIHelper.RegisterUIButtonHandler(ShowMaterialButton, gameObject, OnClickShowMaterialButton);
        UIHelper.RegisterUIButtonHandler(ShowCostButton, gameObject, OnClickShowCostButton);

        UIHelper.EnableGameObject(MaterialInfo, _showMaterial == onlyShow);
        UIHelper.EnableGameObject(CostInfo, !_showMaterial);

        // テンプレートは非表示
        UIHelper.EnableGameObject(CraftMaterialTemplate, false);
    }

    /// <summary>
    ///  アイテム選択時のコールバック。
    /// </summary>
    /// <param name="cardSlotIndex">カードスロットインデックス</param>
    /// <param name="cardListUIController">カードList全体操作用のコールバック制御</param>
    /// <param name="isInitial">初回選択かどうか</param>
    /// <returns>true が帰ると、UIの選択状態を許可。falseは不許可。</returns>
    public override bool OnSelectCard(int cardSlotIndex, ICardListController cardListUIController, bool isInitial = false)
    {
        // Selection is capped at 30; above the cap nothing is added and false is returned.
        if (cardListUIController.GetSelectedUserCardCount() < 30)
        {
            // The card is added before RefreshInfo, so the total and the count include it.
            cardListUIController.AddUserCardSelected(cardSlotIndex);
            RefreshInfo(cardListUIController);
            return true;
        }
        return false;
    }

    /// <summary>
    /// アイテムの選択解除時コールバック
    /// </summary>
	public override bool OnDeSelectCard(int cardSlotIndex, ICardListController cardListUIController)
    {
        // The card is removed before the refresh, so the totals leave it out.
        cardListUIController.RemoveUserCardSelected(cardSlotIndex);
        RefreshInfo(cardListUIController);
        return true;
    }

    /// <summary>
    /// 解体モードのサブ情報のリセット
    /// </summary>
    public override void Refresh(ICardListController cardListUIController)
    {
        // Totals are recomputed first, then the focus panel is reset.
        RefreshInfo(cardListUIController);
        OnFocusCard(-1 /* 未フォーカスの情報を表示する */, cardListUIController);
    }

    /// <summary>
    /// 現在の情報を再取得して表示更新
    /// </summary>
    private void RefreshInfo(ICardListController cardListUIController)
    {
        var commonTableData = PersistentScene.Static.CommonDataManager.CommonTableData;
        // Kept as a long because it adds up the break costs of as many as 30 cards.
        long totalPrice = 0;
        foreach (int userCardInfoIndex in cardListUIController.GetSelectedUserCardIndices())
        {
            // A card with no user info or no card data is skipped and adds nothing to the total.
            var userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(userCardInfoIndex);
            if (userCardInfo == null)
            {
                continue;
            }

            var cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
            if (cardData == null)
            {
                continue;
            }

            var craftBreakRateData = PersistentScene.Static.CraftBreakRateDataManager.GetData(userCardInfo.Level);

            // Rarity starts at 1 and the cost tables start at 0, so rarity 3 reads entry 2 of both
            // tables.
            int defaultCostIndex = cardData.Rarity - 1;
            long breakCost = CraftCalculator.GetBreakCost(commonTableData.CraftBreak_DefaultCost[defaultCostIndex],
                                                          commonTableData.CraftBreak_LevelConst[defaultCostIndex],
                                                          craftBreakRateData,
                                                          userCardInfo);
            totalPrice += breakCost;
        }
        // The "#,##0" format groups digits, so 1234567 shows as "1,234,567" and 0 shows as "0".
        UIHelper.SetUiLabelText(TotalPriceLabel, string.Format("{0:#,##0}", totalPrice));
        // D2 pads to two digits, so 5 selected cards show as "05 / 30".
        UIHelper.SetUiLabelText(CardCountLabel, string.Format("{0:D2} / {1:D2}", cardListUIController.GetSelectedUserCardCount(), 30));
        UIHelper.SetUiLabelText(MoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money));
    }

    /// <summary>
    /// アイテムにフォーカスが当たった時に呼ばれるコールバック。
    /// </summary>
	public override void OnFocusCard(int cardSlotIndex, ICardListController cardListUIController)
    {
        // With no card at this index, every label keeps its previous text.
        var focusUserCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(cardSlotIndex);
        if (focusUserCardInfo == null)
        {
            return;
        }

        var focusCardData = PersistentScene.Static.CardDataManager.GetCardData(focusUserCardInfo.CardNumber);
        if (focusCardData == null)
        {
            return;
        }

        var commonTableData = PersistentScene.Static.CommonDataManager.CommonTableData;
        var craftBreakRateData = PersistentScene.Static.CraftBreakRateDataManager.GetData(focusUserCardInfo.Level);

        // Uses the same rarity-based table index and the same cost calculation as RefreshInfo, so
        // the single price matches that card's share of the total.
        int defaultCostIndex = focusCardData.Rarity - 1;
        long breakCost = CraftCalculator.GetBreakCost(commonTableData.CraftBreak_DefaultCost[defaultCostIndex],
                                                      commonTableData.CraftBreak_LevelConst[defaultCostIndex],
                                                      craftBreakRateData,
                                                      focusUserCardInfo);

        // 料金はいつも更新
        UIHelper.SetUiLabelText(PriceLabel, string.Format("{0:#,##0}", breakCost));

        // The material list is costly to rebuild, so it is rebuilt only when visible. Otherwise
        // OnClickShowMaterialButton uses the stored card later.
        if (_showMaterial)
        {
            // 素材表示を更新
            RefreshExpectMaterial(focusUserCardInfo);
        }
        else
        {
            // フォーカスが当たった情報をキャッシュしておき、素材を切り替えたら更新
            _changedFocusCard = focusUserCardInfo;
        }
    }

    /// <summary>
    /// 解体モードの選択が終了したときに選択状況をスロットインデックスのリストで返します。
    /// </summary>
    public override List<int> GetSelectedCardSlotIndex()
    {
        return PersistentScene.Static.CardListSetupData.SelectedCardList.Select(cardSlotInfo => cardSlotInfo.SlotIndex).ToList();
    }

    /// <summary>
    /// 選択結果をstaticデータに登録。
    /// cardListUIController.GetSelectedUserCardSlotInfoList() で登録結果取れる
    /// </summary>
    /// <returns>閉じても問題ない状態か</returns>
    public override bool OnClickConfirm(ICardListController cardListUIController)
    {
        // Clearing first makes the confirmed list replace the earlier selection rather than add to
        // it.
        PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
        PersistentScene.Static.CardListSetupData.SelectedCardList.AddRange(cardListUIController.GetSelectedUserCardSlotInfoList());
        return true;
    }

    /// <summary>
    /// リストパネルの状態です。
    /// </summary>
    /// <param name="userCardInfo">リストのパネルの元になっている cardIndex のInfo</param>
    /// <returns>選択可能か</returns>
    public override ValidType IsValidCardOnList(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
    {
        // Forwards to the static check, so other code can judge a card without a panel instance.
        return IsValidCard(userCardInfo, cardData, baseUserCardInfo, baseCardData);
    }

    public static ValidType IsValidCard(UserCardInfo userCardInfo, CardData cardData, UserCardInfo baseUserCardInfo = null, CardData baseCardData = null)
    {
        // The checks run in a fixed order and the first one that fails decides the result. Missing
        // data or a card that yields no material gives None. A Fusion value of 0 or a card that
        // cannot be burned gives Disable. Only a card that passes every check gives Enable.
        if (userCardInfo == null
         || cardData == null)
        {
            return ValidType.None;
        }

        if (cardData.Fusion == 0)
        {
            return ValidType.Disable;
        }

        if (!CardExpCalculator.CheckBreakResult(userCardInfo, cardData))
        { // なに素材も解体できなくなる場合は選択不可
            return ValidType.None;
        }

        if (!UserCardInfoList.IsBurnAbleCard(userCardInfo))
        {
            return ValidType.Disable;
        }

        return ValidType.Enable;
    }
}
