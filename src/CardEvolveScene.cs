/*
 * Runs the card evolve screen: the player picks a base card and up to 30 material cards, sees a
 * preview of the result, and sends an evolve request to the server. The base and material
 * selection lives in the shared PersistentScene.Static.CardListSetupData, which the card list
 * scene also fills; RefreshOverall reads it, drops cards that are not valid materials, and
 * rebuilds the base image, the material grid and the preview. RefreshDataInfo computes the
 * preview, total cost and confirmation flags from the built material list. Unique base cards send
 * a CardUniqueEmpower request instead of a CardEvolve request. On success the shared card data is
 * updated, a result screen is shown, and its first frame calls RefreshOverall to rebuild the
 * screen.
 */
using System.Collections.Generic;
using Shared;
using Shared.CardEvolve;
using Shared.CardUniqueEmpower;
using Shared.DataClass;
using Shared.Helper;
using UnityEngine;

/// <summary>
/// カード進化画面シーンスクリプト
/// </summary>
public class CardEvolveScene : BaseScene
{
    #region シリアライズ項目

    /// <summary>
    /// Inspector references for the normal evolve layout and all preview widgets; RefreshDataInfo
    /// and UpdateCost drive nearly all of them.
    /// </summary>
    public CardEvolveInfoContainer CardEvolveInfos;
    
    /// <summary>
    /// Objects shown only for a unique base card; RefreshUIMode enables this group and hides
    /// CardEvolveInfos.EnableGameObjects, or the reverse.
    /// </summary>
    public QRareInfoContainer QRareInfos;
    
    #endregion

    #region メンバ変数

    // 素材カードリストのGoThumbListTemplateを保持
    private List<CardThumbListTemplateComponent> _burnCardTemplateList = new List<CardThumbListTemplateComponent>();

    // ベースカード情報
    private UserCardInfo _baseUserCardInfo = null;

    // ベースカードのカードデータ
    private CardData _baseCardData = null;

    // ベースカードが Rare かどうか
    private bool _isUniqueCard = false;

    // ベースカード用画像オブジェクト
    private GameObject _baseCardObject = null;

    // 素材カード追加ボタン
    private UIManualButtonOffset _addButtonOffset = null;

    // 警告メッセージポップアップすっぞ
    private bool _showAlert = false;
    /// <summary>
    /// Highest material Rarity at 3 or above, found by RefreshDataInfo; RequestCardEvolveNormal
    /// passes it to the rarity confirmation text. Stays 0 when no such material exists.
    /// </summary>
    private int _maxCardRarity = 0;
    /// <summary>
    /// True when the base card's EvolveCount already reaches the card data's EvolveCount;
    /// OnClickEvolve then asks for an extra confirmation before the rarity one.
    /// </summary>
    private bool _showAlertEvolveMax = false;

    /// <summary>
    /// Sum of the per-material costs computed in RefreshDataInfo; UpdateCost reads this cached
    /// value, so it stays in step with the material list only if RefreshDataInfo runs after every
    /// list change.
    /// </summary>
    private long _totalCost = 0;
    
    #endregion

    /// <summary>
    /// 所持品数値の更新時によばれる。
    /// </summary>
    public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
    {
        // The base call runs first for every stat; only Money needs extra work on this screen.
        base.OnStatModified(statType, isInitial, value, modifiedAmount);

        switch (statType)
        {
            // The card count stat needs nothing here, so it returns right after the base handling.
            case StatType.CardCount:
                return;

            // A money change can flip whether the cached cost exceeds the balance, so the cost
            // colour and OK button are re-evaluated without recomputing the cost.
            case StatType.Money:
                UIHelper.SetUiLabelText(CardEvolveInfos.MoneyLabel, string.Format("{0:#,##0}", PersistentScene.Static.AccountInfo.Money));
                UpdateCost();
                return;
        }
    }

    /// <summary>
    /// Awake
    /// </summary>
    private void Awake()
    {
        // Stat部UIの登録
        if (BaseStatTemplateComponent != null)
        {
            // Only bound when the stat template exists, so scenes without a stat bar skip this
            // step.
            BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        }

        // Both the empty-state base button and, later, the base card image call OnClickBaseCard,
        // so the base can be changed either way.
        UIHelper.RegisterUIButtonHandler(CardEvolveInfos.BaseCardButton, this.gameObject, OnClickBaseCard);
        UIHelper.RegisterUIButtonHandler(CardEvolveInfos.BurnCardAddButton, this.gameObject, OnClickBurnCardAdd);
        // The handler is attached to the enabled state object of the OK button; UpdateCost
        // switches that state on and off.
        UIHelper.RegisterUIButtonHandler(CardEvolveInfos.OkButton.ButtonEnable, this.gameObject, OnClickEvolve);

        // The two templates stay hidden; they are only copied into the material grid by
        // UIHelper.AddListObject.
        UIHelper.EnableGameObject(CardEvolveInfos.BurnCardTemplate, false);
        UIHelper.EnableGameObject(CardEvolveInfos.AddCardTemplate, false);

        // Builds the whole screen from the shared selection data as soon as the scene wakes.
        RefreshOverall();
    }

    /// <summary>
    /// Start
    /// </summary>
    private void Start()
    {

    }

    /// <summary>
    /// 情報を選択情報から更新
    /// </summary>
    private void RefreshOverall()
    {
        // Revalidates the shared selection before it is read here; the true argument is passed on
        // as is.
        PersistentScene.Static.CardListSetupData.CheckCardValid(true);

        // 必要情報持ってくる
        _baseUserCardInfo = null;
        // Candidate materials; after the filter below it holds only the cards rated Enable for
        // this base.
        List<MixCardData> invalidEvolveCardDataList = new List<MixCardData>();
        // Selection data is only used when the card list was opened for evolve base or material
        // picking; any other type leaves the screen with no base and no materials.
        if (PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.EvolveBase ||
            PersistentScene.Static.CardListSetupData.Type == CardListScene.CardListInfoSubType.EvolveBurn)
        {
            // The base is looked up by slot index, so a slot that no longer holds a card gives a
            // null base and the empty layout.
            if (PersistentScene.Static.CardListSetupData.BaseCard != null)
            {
                // ベースカードの情報
                _baseUserCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(PersistentScene.Static.CardListSetupData.BaseCard.SlotIndex);
            }

            // Materials are read only when a base exists; without a base the material list stays
            // empty.
            if (_baseUserCardInfo != null && PersistentScene.Static.CardListSetupData.SelectedCardList.Count > 0)
            {
                // 選択されている素材カードリスト
                foreach (var data in PersistentScene.Static.CardListSetupData.SelectedCardList)
                {
                    // Selected slots that no longer resolve to a card, for example after cards
                    // were consumed, are skipped rather than failing.
                    UserCardInfo userCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(data.SlotIndex);
                    if (userCardInfo == null)
                    {
                        continue;
                    }

                    // A card without master data cannot be shown or costed, so it is skipped too.
                    CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
                    if (cardData == null)
                    {
                        continue;
                    }

                    // 進化素材リストに追加
                    invalidEvolveCardDataList.Add(new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent));
                }
            }
        }
        // Base card data and the unique flag are derived after the lookup, and both fall back to
        // null and false when there is no base.
        _baseCardData = (_baseUserCardInfo != null) ? PersistentScene.Static.CardDataManager.GetCardData(_baseUserCardInfo.CardNumber) : null;
        // This flag picks the UI layout, the gauge formula and which server request is sent.
        _isUniqueCard = (_baseCardData != null) && _baseCardData.IsUnique();

        // 素材にできないカードが含まれてたら除外する。

        if (_baseUserCardInfo != null)
        {
            // Collects the cards rated anything other than Enable by
            // CardListInfoEvolveBurn.IsValidCard against the current base.
            var evolveCardDataList = new List<MixCardData>();
            foreach (var invalidEvolveCardData in invalidEvolveCardDataList)
            {
                // Each material is checked against the base card and its data; any result other
                // than Enable marks it for removal.
                if (CardListInfoEvolveBurn.IsValidCard(invalidEvolveCardData.UserCardInfo, invalidEvolveCardData.CardData, _baseUserCardInfo, _baseCardData) !=
                    CardListInfoSubBase.ValidType.Enable)
                {
                    // Removal waits for the second loop because removing from the list while the
                    // foreach walks it would throw.
                    evolveCardDataList.Add(invalidEvolveCardData);
                }
            }

            // 全件比較終わってから UI 弄らないとだめやけえ。もうやだ…。
            foreach (var removeEvolveCardData in evolveCardDataList)
            {
                // After this loop only Enable materials remain in the list passed to
                // BuildBurnCardImage.
                invalidEvolveCardDataList.Remove(removeEvolveCardData);
            }
        }

        // レアの場合とそうでない場合のUIを切り替え
        RefreshUIMode();

        // 画像を作成
        BuildBaseCardImage();

        // 素材カード達を作る
        BuildBurnCardImage(invalidEvolveCardDataList);

        // 上に表示するレベル等表示
        RefreshDataInfo();
    }

    /// <summary>
    /// OnDestroy
    /// </summary>
    private void OnDestroy()
    {

    }

    /// <summary>
    /// 表示モードを変更
    /// </summary>
    private void RefreshUIMode()
    {
        // The normal and unique groups are always set to opposite states, so exactly one layout
        // group shows.
        if (_isUniqueCard)
        {
            foreach (var enableGameObject in CardEvolveInfos.EnableGameObjects)
            {
                UIHelper.EnableGameObject(enableGameObject, false);
            }

            foreach (var enableGameObject in QRareInfos.EnableGameObjects)
            {
                UIHelper.EnableGameObject(enableGameObject, true);
            }
        }
        else
        {
            foreach (var enableGameObject in CardEvolveInfos.EnableGameObjects)
            {
                UIHelper.EnableGameObject(enableGameObject, true);
            }

            foreach (var enableGameObject in QRareInfos.EnableGameObjects)
            {
                UIHelper.EnableGameObject(enableGameObject, false);
            }
        }
    }

    /// <summary>
    /// ベースカードが選択された時
    /// </summary>
    private void OnClickBaseCard()
    {
        // Marks the card list as picking the base and passes the current base so it can start from
        // it; RefreshOverall reads the same shared data when this screen is built again.
        PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.EvolveBase;
        PersistentScene.Static.CardListSetupData.BaseCard = new CardSlotInfo(_baseUserCardInfo);

        // Leaves this scene; nothing here is saved beyond the shared setup data written above.
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardList);
    }

    /// <summary>
    /// 素材カードが追加された時
    /// </summary>
    private void OnClickBurnCardAdd()
    {
        // Materials cannot be chosen until a base exists.
        if (_baseUserCardInfo == null)
        {
            return;
        }

        PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.EvolveBurn;

        // The shared selection is rebuilt from the grid that is shown now, so cards removed by
        // OnClickBurnCard or dropped by the validity filter are not sent back to the card list.
        PersistentScene.Static.CardListSetupData.SelectedCardList.Clear();
        // とりあえず対象になっているカードをつめてみる
        foreach (var template in _burnCardTemplateList)
        {
            PersistentScene.Static.CardListSetupData.SelectedCardList.Add(new CardSlotInfo(template.UserCardInfo));
        }

        // ここにUserCardInfoをベースにした絞り込みに飛ぶようなデータセットする。
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardList);
    }

    /// <summary>
    /// 素材カードがクリックされた時
    /// </summary>
    private void OnClickBurnCard(GameObject templateGameObject)
    {
        // Both the template row and its thumbnail image are registered with this handler, so
        // either GameObject can arrive here.
        if (templateGameObject == null)
        {
            return;
        }

        // -1 means no slot was found; valid slot indexes are at least 0, which the check below
        // relies on.
        int cardSlotIndex = -1;
        // A click on the row carries a CardThumbListTemplateComponent; a click on the thumbnail
        // carries a ThumbnailTemplateComponent, tried second.
        CardThumbListTemplateComponent cardThumbListTemplateComponent = templateGameObject.GetComponent<CardThumbListTemplateComponent>();
        if (cardThumbListTemplateComponent != null)
        {
            cardSlotIndex = cardThumbListTemplateComponent.UserCardInfo.SlotIndex;
        }
        else
        {
            ThumbnailTemplateComponent thumbnailTemplateComponent = templateGameObject.GetComponent<ThumbnailTemplateComponent>();
            if (thumbnailTemplateComponent != null)
            {
                cardSlotIndex = thumbnailTemplateComponent.UserCardInfo.SlotIndex;
            }
        }

        // Neither component was found, so there is nothing to remove.
        if (cardSlotIndex < 0)
        {
            return;
        }

        // The grid entry, the cached template list and the shared selection are all cleared for
        // this slot, so the next OnClickBurnCardAdd and RefreshDataInfo agree with the grid.
        if (UIHelper.RemoveListObject<CardThumbListTemplateComponent>(CardEvolveInfos.BurnCardListGrid, (component) => component.UserCardInfo.SlotIndex == cardSlotIndex))
        {
            _burnCardTemplateList.RemoveAll((template) => template.UserCardInfo.SlotIndex == cardSlotIndex);

            // The shared selection may not contain the slot, so a null result is allowed and
            // skipped.
            CardSlotInfo cardSlotInfo = PersistentScene.Static.CardListSetupData.SelectedCardList.Find((data) => { return data.SlotIndex == cardSlotIndex; });
            if (cardSlotInfo != null)
            {
                PersistentScene.Static.CardListSetupData.SelectedCardList.Remove(cardSlotInfo);
            }

            // Removing an entry means the list is below 30, so the add entry is ensured in the
            // grid again and its position reset.
            AddBurnCardAddBUtton();

            // GridがResetされると、当然スクロール位置がかわるので、ボタンの位置を設定した後に設定しなおす。
            foreach (var template in _burnCardTemplateList)
            {
                // Each remaining row's button offset is reset after the grid changes, since the
                // rows may have moved.
                template.ButtonOffset.ResetPosition();
            }
        }
        // Runs even when nothing was removed, so cost, preview and OK button always match the
        // current list.
        RefreshDataInfo();
    }

    /// <summary>
    /// 進化ボタンが押された時
    /// </summary>
    private void OnClickEvolve()
    {
        // Guards the request builders, which dereference the base card.
        if (_baseUserCardInfo == null)
        {
            return;
        }

        // Confirmation order: the max-evolve prompt comes first, then RequestCardEvolveNormal may
        // add the rarity prompt, and only then is the request sent.
        if (_showAlertEvolveMax)
        {
            var message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_EVOLVE_MAX_LEVEL_CONFIRM);
            // Cancelling this popup stops the chain; only the confirm callback continues.
            PersistentScene.Static.ShowConfirmPopup(message, () => { RequestCardEvolveNormal(); });
        }
        else
        {
            RequestCardEvolveNormal();
        }
    }

    /// <summary>
    /// 通常カード進化の要求を送信(Rare警告確認後)
    /// </summary>
    private void RequestCardEvolveNormal()
    {
        // Set by RefreshDataInfo when any material has Rarity 3 or more; the message names the
        // highest such rarity.
        if (_showAlert)
        {
            // _maxCardRarity is stored as int and cast back to CardRarity for the text builder.
            var rarity = BurnCardRarityTextBuilder.GetBurnCardRarityText((CardRarity)_maxCardRarity);
            var message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.CARD_EVOLVE_RARE_CONFIRM, "value", rarity);
            // The request is passed as the confirm callback, so it is sent only after the player
            // accepts.
            PersistentScene.Static.ShowConfirmPopup(message, RequestCardEvolve);
        }
        else
        {
            // No high-rarity material, so the request goes out without a prompt.
            RequestCardEvolve();
        }
    }

    /// <summary>
    /// カード進化の要求を送信
    /// </summary>
    private void RequestCardEvolve()
    {
        // Unique cards use the empower request, which shares the same success handler.
        if (_isUniqueCard)
        {
            RequestCardEvolveUnique();
            return;
        }

        // Slot and key arrays are filled in the same loop, so index i of each array always refers
        // to the same material, in grid order.
        List<int> cardSlotIndexList = new List<int>();
        var burnCardKeys = new List<string>();
        foreach (var template in _burnCardTemplateList)
        {
            cardSlotIndexList.Add(template.UserCardInfo.SlotIndex);
            // Each slot is sent with a key built from its card info, next to the slot index, for
            // the server to match against.
            burnCardKeys.Add(Shared.Helper.UserCardInfoKeyBuilder.BuildUserCardInfoKey(template.UserCardInfo));
        }

        // The base is sent as slot plus key in the same way as the materials.
        var request = new Shared.CardEvolve.Request()
        {
            BaseCardSlot = _baseUserCardInfo.SlotIndex,
            BaseCardKey = Shared.Helper.UserCardInfoKeyBuilder.BuildUserCardInfoKey(_baseUserCardInfo),
            BurnCardSlot = cardSlotIndexList.ToArray(),
            BurnCardKey = burnCardKeys.ToArray()
        };

        // On success HandleEvolveSuccessResponse updates local state; failures go to the lambda
        // below.
        PersistentScene.RequestToServer<Shared.CardEvolve.Request, Shared.CardEvolve.Response>
        (
            request,
            HandleEvolveSuccessResponse,
            (Shared.CardEvolve.Response response) =>
            {
                // InvalidKey and Refresh errors mean local card data no longer matches the server:
                // a card list refresh is flagged and the player is sent home after the popup.
                if (Shared.CardEvolve.ErrorCode.InvalidKey == response.ErrorCode ||
                    Shared.CardEvolve.ErrorCode.Refresh == response.ErrorCode)
                {
                    PersistentScene.Static.SceneMoveManager.UserCardListRefreshRequest = true;

                    var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(errorMessage, () => { PersistentScene.Static.SceneMoveManager.MoveToHomeScene(); });
                }
                else
                {
                    // Other errors show the message and leave the screen as it was, so the player
                    // can retry.
                    var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(errorMessage);
                }
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel
        );
    }

    /// <summary>
    /// カード再誓いの要求を送信
    /// </summary>
    private void RequestCardEvolveUnique()
    {
        // Same slot and key pairing as RequestCardEvolve, kept in grid order.
        List<int> cardSlotIndexList = new List<int>();
        var burnCardKeys = new List<string>();
        foreach (var template in _burnCardTemplateList)
        {
            cardSlotIndexList.Add(template.UserCardInfo.SlotIndex);
            burnCardKeys.Add(Shared.Helper.UserCardInfoKeyBuilder.BuildUserCardInfoKey(template.UserCardInfo));
        }

        // Only the request type differs from the normal path; the response and error handling are
        // the same.
        var request = new Shared.CardUniqueEmpower.Request()
        {
            BaseCardSlot = _baseUserCardInfo.SlotIndex,
            BaseCardKey = Shared.Helper.UserCardInfoKeyBuilder.BuildUserCardInfoKey(_baseUserCardInfo),
            BurnCardSlot = cardSlotIndexList.ToArray(),
            BurnCardKey = burnCardKeys.ToArray()
        };

        // The response type is Shared.CardEvolve.Response, which lets both request paths share
        // HandleEvolveSuccessResponse.
        PersistentScene.RequestToServer<Shared.CardUniqueEmpower.Request, Shared.CardEvolve.Response>
        (
            request,
            HandleEvolveSuccessResponse,
            (Shared.CardEvolve.Response response) =>
            {
                // Same error split as the normal path: stale data sends the player home with a
                // refresh flag, other errors only show a popup.
                if (Shared.CardEvolve.ErrorCode.InvalidKey == response.ErrorCode ||
                    Shared.CardEvolve.ErrorCode.Refresh == response.ErrorCode)
                {
                    PersistentScene.Static.SceneMoveManager.UserCardListRefreshRequest = true;

                    var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(errorMessage, () => { PersistentScene.Static.SceneMoveManager.MoveToHomeScene(); });
                }
                else
                {
                    var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                    PersistentScene.Static.ShowErrorPopup(errorMessage);
                }
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel
        );
    }

    /// <summary>
    /// 進化の結果が帰ってきた時
    /// </summary>
    public void HandleEvolveSuccessResponse(Shared.CardEvolve.Response response)
    {
        // 所持金を反映
        if (PersistentScene.Static.TutorialProcessor == null || !PersistentScene.Static.TutorialProcessor.IsInTutorial)
        {
            // Money is not overwritten while a tutorial is running; outside it the server's
            // resulting balance replaces the local value.
            PersistentScene.Static.SetStat(StatType.Money, response.ResultMoney);
        }

        // 消したやつら反映
        foreach (var slot in response.BurnCardSlot)
        {
            // Every consumed slot the server reports is removed from local ownership, so the next
            // RefreshOverall skips these slots when it reads the shared selection.
            PersistentScene.Static.RemoveUserCard(slot);
        }

        // あとカード数をいったんリセット
        PersistentScene.Static.SetStat(StatType.CardCount, 0);

        // カード情報反映
        if (response.ResultInfo != null && response.ResultInfo.CardInfo != null)
        {
            // The returned info is the updated base card.
            UserCardInfo userCardInfo = response.ResultInfo.CardInfo;

            // 一応デッキの情報
            if (response.ResultInfo.ResultDeckSlot >= 0)
            {
                // A slot of 0 or more means the server changed the current deck; both the deck
                // number and active slot are applied.
                PersistentScene.Static.AccountInfo.CurrentDeckNo = response.ResultInfo.ResultDeckNo;
                PersistentScene.Static.UserCardDeckManager.SetActiveCardSlotIndex(response.ResultInfo.ResultDeckNo,  new[] { response.ResultInfo.ResultDeckSlot });
            }

            float prevGaugeValue = 0.0f;
            float finalGaugeValue = 0.0f;

            // The previous state is cloned before UpdateInfo replaces it; the result screen needs
            // the before values, so this order must stay.
            UserCardInfo prevUserCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(userCardInfo.SlotIndex).GetClone();

            // 反映
            PersistentScene.Static.UserCardInfoList.UpdateInfo(userCardInfo);

            // 画像更新
            if (_baseCardObject != null)
            {
                // The base image is redrawn in place with the new info rather than being rebuilt.
                CardTemplateComponent cardTemplateComponent = _baseCardObject.GetComponent<CardTemplateComponent>();
                if (cardTemplateComponent != null)
                {
                    cardTemplateComponent.UserCardInfo = userCardInfo;
                    cardTemplateComponent.Refresh();
                }
            }

            // リザルト用情報まとめ
            if (_isUniqueCard)
            {
                // The unique gauge is a share of the total empower exp to reach the card's max
                // evolve count, not of one step. For example, max 1000, before 250, after 600
                // gives 0.25 then 0.6.
                long reqMaxExp = PersistentScene.Static.CardExpDataManager.GetTotalEmpowerExp(_baseCardData.EvolveCount, 0);
                long prevExp = PersistentScene.Static.CardExpDataManager.GetTotalEmpowerExp(prevUserCardInfo.EvolveCount, prevUserCardInfo.EvolveExp);
                long postExp = PersistentScene.Static.CardExpDataManager.GetTotalEmpowerExp(userCardInfo.EvolveCount, userCardInfo.EvolveExp);

                // When no exp is needed both gauges stay 0, which also avoids dividing by zero.
                if (reqMaxExp > 0)
                {
                    prevGaugeValue = Mathf.Clamp01((float)prevExp / (float)reqMaxExp);
                    finalGaugeValue = Mathf.Clamp01((float)postExp / (float)reqMaxExp);
                }

                // Unique cards never report an illustration change on the result screen.
                BuildBattleResultComponent(prevUserCardInfo, userCardInfo.Level, false, prevGaugeValue, finalGaugeValue);
            }
            else
            {
                // Any change in evolve count means the card evolved, which shows the new
                // illustration and fills the gauge.
                bool changeIllust = (prevUserCardInfo.EvolveCount != userCardInfo.EvolveCount);

                // 始動式再誓い分もリザルトに表示されてたから別枠扱いでここに。
                TapjoyManager.TrackEvent(PersistentScene.EventCategory.Action.ToString(), PersistentScene.EventAction.CardEvolve.ToString(),
                    prevUserCardInfo.CardNumber);

                CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
                if (cardData != null)
                {
                    // The step requirement is taken from the previous evolve count. For example,
                    // 200 needed and 50 before gives a start value of 0.25.
                    int evolveExp = cardData.EvolveReqPoint[prevUserCardInfo.EvolveCount];
                    prevGaugeValue = Mathf.Clamp01((float)prevUserCardInfo.EvolveExp / evolveExp);
                    if (changeIllust)
                    {
                        // After an evolve the bar ends full rather than showing the leftover exp
                        // of the next step.
                        finalGaugeValue = 1.0f;
                    }
                    else
                    {
                        // No evolve happened: 120 of 200 ends at 0.6. Both values are clamped to
                        // 0..1.
                        finalGaugeValue = Mathf.Clamp01((float)userCardInfo.EvolveExp / evolveExp);
                    }
                }

                // The level after the evolve comes straight from the server info.
                BuildBattleResultComponent(prevUserCardInfo, userCardInfo.Level, changeIllust, prevGaugeValue, finalGaugeValue);
            }
        }
    }

    #region 画像作成へのショートカットちなショートカット

    /// <summary>
    /// ベースカードの画像を作成する
    /// </summary>
    private void BuildBaseCardImage()
    {
        // Any previous base image is destroyed first so repeated refreshes do not stack images.
        Destroy(_baseCardObject);

        // Without a base, only the old image is removed and the empty-state base button remains.
        if (_baseUserCardInfo == null || _baseCardData == null)
        {
            return;
        }

        BuildCardInfo buildCardInfo = new BuildCardInfo
            (
                _baseUserCardInfo,
                _baseCardData,
                CardEvolveInfos.CardSize,
                CardEvolveInfos.BaseCardPosition.transform
            );

        // Builds the small card image under BaseCardPosition at CardEvolveInfos.CardSize.
        _baseCardObject = PersistentScene.Static.BuildCardSmallImage(buildCardInfo);
        // Tapping the image reopens the base picker, the same as the empty-state button.
        UIHelper.RegisterUIButtonHandler(_baseCardObject, this.gameObject, OnClickBaseCard);
    }

    /// <summary>
    /// 素材カードの画像を並べて作る筒
    /// </summary>
    /// <param name="evolveCardDataList">The burn card data list.</param>
    private void BuildBurnCardImage(IEnumerable<MixCardData> evolveCardDataList)
    {
        // The grid and the cached list are both cleared, so the list always mirrors what the grid
        // shows.
        UIHelper.ClearListObjectComponent(CardEvolveInfos.BurnCardListGrid);
        _burnCardTemplateList.Clear();

        // Materials are only drawn when a base exists; their cost depends on the base's evolve
        // count.
        if (_baseUserCardInfo == null || _baseCardData == null)
        {
            return;
        }

        foreach (var evolveCardData in evolveCardDataList)
        {
            // Each material gets a copy of the hidden BurnCardTemplate added to the grid.
            var burnCardTemplateComponent = UIHelper.AddListObject<CardThumbListTemplateComponent>
            (
                CardEvolveInfos.BurnCardTemplate,
                CardEvolveInfos.BurnCardListGrid,
                string.Empty
            );
            // A failed copy is skipped, so the list may hold fewer entries than the input.
            if (burnCardTemplateComponent == null)
            {
                continue;
            }

            // The template keeps its card info and data; RefreshDataInfo, OnClickBurnCard and the
            // request builders read them from here.
            burnCardTemplateComponent.UserCardInfo = evolveCardData.UserCardInfo;
            burnCardTemplateComponent.CardData = evolveCardData.CardData;

            // カード画像
            BuildCardInfo burnCardInfo = new BuildCardInfo
                (
                    evolveCardData.UserCardInfo,
                    evolveCardData.CardData,
                    burnCardTemplateComponent.ThumbScale,
                    burnCardTemplateComponent.ThumbnailPosition.transform
                );
            // The thumbnail image is built under the template's ThumbnailPosition at its
            // ThumbScale.
            GameObject burnCardObject = PersistentScene.Static.BuildCardThumbnailImage(burnCardInfo);

            // レベル、名前、G
            UIHelper.SetUiLabelText(burnCardTemplateComponent.NameLabel, evolveCardData.CardData.GetFullName());
            UIHelper.SetUiLabelText(burnCardTemplateComponent.LevelLabel, evolveCardData.UserCardInfo.Level);
            // The price shown is the material's own cost: its level against the base's evolve
            // count, the same formula RefreshDataInfo sums into _totalCost.
            UIHelper.SetUiLabelText(burnCardTemplateComponent.PriceLabel, Shared.Helper.MoneyCalculator.GetEvolveExpCost(burnCardTemplateComponent.UserCardInfo.Level,
                _baseUserCardInfo.EvolveCount,
                PersistentScene.Static.CommonDataManager.CommonTableData));

            // Both the row and its thumbnail can be tapped to remove the material.
            UIHelper.RegisterUIButtonHandler(burnCardTemplateComponent.gameObject, this.gameObject, OnClickBurnCard);
            UIHelper.RegisterUIButtonHandler(burnCardObject, this.gameObject, OnClickBurnCard);

            // Rows start unselected.
            burnCardTemplateComponent.Select(false);
            _burnCardTemplateList.Add(burnCardTemplateComponent);
        }

        // The add entry inside the grid appears only with 1 to 29 materials; with none,
        // RefreshDataInfo shows the separate BurnCardAddButton instead, and at 30 the grid is
        // full.
        if (_burnCardTemplateList.Count > 0)
        {
            if (_burnCardTemplateList.Count < 30)
            {
                AddBurnCardAddBUtton();
            }
        }

        // Button offsets are reset once the grid is filled so each button sits on its row.
        foreach (var template in _burnCardTemplateList)
        {
            template.ButtonOffset.ResetPosition();
        }
    }

    /// <summary>
    /// 素材カード加算を作る
    /// </summary>
    private void AddBurnCardAddBUtton()
    {
        // The add entry is created once and reused; later calls only reset its position.
        if (_addButtonOffset == null)
        {
            _addButtonOffset = UIHelper.AddListObject<UIManualButtonOffset>(CardEvolveInfos.AddCardTemplate, CardEvolveInfos.BurnCardListGrid, string.Empty);
            // The entry opens the material picker, the same as BurnCardAddButton.
            UIHelper.RegisterUIButtonHandler(_addButtonOffset.gameObject, this.gameObject, OnClickBurnCardAdd);
        }
        _addButtonOffset.ResetPosition();
    }

    /// <summary>
    /// 進化等情報の表示を更新
    /// </summary>
    private void RefreshDataInfo()
    {
        // Cost and both alert flags are cleared first so each call recomputes them from the
        // current material list; returning early leaves them at these defaults.
        _totalCost = 0;
        _showAlert = false;
        _maxCardRarity = 0;
        _showAlertEvolveMax = false;

        // 情報がそろってなかったら初期値を反映して抜ける
        if (_baseUserCardInfo == null || _baseCardData == null)
        {
            // With no base, every value shows the localized disabled text and the count shows
            // "text / 30".
            var disabledValue = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DISABLED_VALUE);

            UIHelper.SetUiLabelText(CardEvolveInfos.CurEvolveCountLabel, string.Format("{0} / {1}", disabledValue, disabledValue));
            UIHelper.SetUiLabelText(CardEvolveInfos.EvolvePointLabel, disabledValue);
            UIHelper.SetUiSliderValue(CardEvolveInfos.EvolveGaugeSlider, 0);
            // The 30 here matches the grid limit used in BuildBurnCardImage.
            UIHelper.SetUiLabelText(CardEvolveInfos.BurnCardCountLabel, string.Format("{0} / {1}", disabledValue, 30));

            UIHelper.EnableGameObject(CardEvolveInfos.BurnCardListPanel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.BurnCardAddButton, false);
            // Only the base button is left active, so the player can only pick a base.
            UIHelper.EnableGameObject(CardEvolveInfos.BaseCardButton, true);

            // The OK button is disabled directly because this branch returns before UpdateCost
            // runs.
            CardEvolveInfos.OkButton.SetButtonEnable(false);

            UIHelper.EnableGameObject(CardEvolveInfos.CostLabel, false);

            UIHelper.EnableGameObject(CardEvolveInfos.CurLevelLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.CurLevelArrow, false);
            UIHelper.EnableGameObject(CardEvolveInfos.NextLevelLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.CurMaxLevelLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.LevelArrow, false);
            UIHelper.EnableGameObject(CardEvolveInfos.NextMaxLevelLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.LevelMaxPanel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.CurLevelGaugeResultSliderPostAtTop, false);
            UIHelper.EnableGameObject(CardEvolveInfos.CurLevelGaugeResultSliderPostAtBottom, false);
            UIHelper.EnableGameObject(CardEvolveInfos.CurLevelGaugeResultSliderPrev, false);
            UIHelper.EnableGameObject(CardEvolveInfos.CurEvolveLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.EvoloeArrow, false);
            UIHelper.EnableGameObject(CardEvolveInfos.NextEvolveLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.CurEvolveExpLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.EvolveExpArrow, false);
            UIHelper.EnableGameObject(CardEvolveInfos.NextEvolveExpLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.EvolveGaugeResultSliderPrev, false);
            UIHelper.EnableGameObject(CardEvolveInfos.EvolveGaugeResultSliderPostAtTop, false);
            UIHelper.EnableGameObject(CardEvolveInfos.EvolveGaugeResultSliderPostAtBottom, false);

            // Nothing below runs without both the base info and its card data.
            return;
        }

        // 情報が揃っている場合。

        // 進化の最大値
        int evolveCountMax = System.Math.Max(_baseUserCardInfo.EvolveCount, _baseCardData.EvolveCount);

        // Exp
        long reqExp = 0;
        float currentProgress = 0.0f;
        if (_isUniqueCard)
        {
            // Unique cards use the empower exp table; normal cards use the card's own evolve
            // requirement.
            reqExp = PersistentScene.Static.CardExpDataManager.GetNextEmpowerExp(_baseUserCardInfo.EvolveCount);
        }
        else
        {
            reqExp = Shared.Helper.CardExpCalculator.GetEvolveReqExp(_baseUserCardInfo.EvolveCount, _baseCardData);
        }

        // A requirement of 0 leaves progress at 0. For example, 30 of 120 gives 0.25, shown as
        // "25.00%".
        if (reqExp > 0)
        {
            currentProgress = System.Math.Min((float)_baseUserCardInfo.EvolveExp / reqExp, 1.0f);
        }

        // 現在の進化状態
        UIHelper.SetUiLabelText(CardEvolveInfos.CurEvolveCountLabel, string.Format("{0} / {1}", _baseUserCardInfo.EvolveCount, evolveCountMax));
        // N2 gives two decimals; this text is reused for the current evolve exp label below.
        var evolvePointLabel = (currentProgress * 100.0f).ToString("N2") + "%";
        UIHelper.SetUiLabelText(CardEvolveInfos.EvolvePointLabel, evolvePointLabel);
        UIHelper.SetUiSliderValue(CardEvolveInfos.EvolveGaugeSlider, currentProgress);

        // Unique cards show "current / max" for evolve count and max level; normal cards show only
        // current values.
        if (_isUniqueCard)
        {
            UIHelper.SetUiLabelText(CardEvolveInfos.CurEvolveLabel, string.Format("{0} / {1}", _baseUserCardInfo.EvolveCount, _baseCardData.EvolveCount));
            UIHelper.SetUiLabelText(CardEvolveInfos.CurMaxLevelLabel, string.Format("{0} / {1}", _baseCardData.GetMaxLevel(_baseUserCardInfo.EvolveCount), _baseCardData.GetMaxLevel(_baseCardData.EvolveCount)));
        }
        else
        {
            UIHelper.SetUiLabelText(CardEvolveInfos.CurEvolveLabel, _baseUserCardInfo.EvolveCount);
            UIHelper.SetUiLabelText(CardEvolveInfos.CurMaxLevelLabel, _baseCardData.GetMaxLevel(_baseUserCardInfo.EvolveCount));
        }

        UIHelper.SetUiLabelText(CardEvolveInfos.CurEvolveExpLabel, evolvePointLabel);
        UIHelper.SetUiLabelText(CardEvolveInfos.CurLevelLabel, _baseUserCardInfo.Level);

        UIHelper.SetUiSliderValue(CardEvolveInfos.EvolveGaugeResultSliderPrev, currentProgress);

        float currentLevelProgress = 0.0f;

        // Current level progress is Exp over the exp needed for the next level, 0 when that is 0;
        // unlike the evolve value it is not capped at 1.
        long currentLevelExp = PersistentScene.Static.CardExpDataManager.GetNextLevelExp(_baseUserCardInfo.Level);
        if (currentLevelExp > 0)
        {
            currentLevelProgress = (float)_baseUserCardInfo.Exp / (float)currentLevelExp;
        }

        // The before level gauge is set even without materials, so the current state is always
        // shown.
        UIHelper.SetUiSliderValue(CardEvolveInfos.CurLevelGaugeResultSliderPrev, currentLevelProgress);

        bool hasBurnCard = (_burnCardTemplateList.Count > 0);
        // With no materials only current values show: the add button appears and all "next"
        // widgets and the OK button are hidden.
        if (!hasBurnCard)
        {
            // 素材カード無し
            UIHelper.EnableGameObject(CardEvolveInfos.BurnCardAddButton, true);
            UIHelper.EnableGameObject(CardEvolveInfos.BurnCardListPanel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.BaseCardButton, false);

            CardEvolveInfos.OkButton.SetButtonEnable(false);

            UIHelper.EnableGameObject(CardEvolveInfos.CostLabel, false);

            UIHelper.EnableGameObject(CardEvolveInfos.CurLevelArrow, false);
            UIHelper.EnableGameObject(CardEvolveInfos.NextLevelLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.LevelArrow, false);
            UIHelper.EnableGameObject(CardEvolveInfos.NextMaxLevelLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.LevelMaxPanel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.CurLevelGaugeResultSliderPostAtTop, false);
            UIHelper.EnableGameObject(CardEvolveInfos.CurLevelGaugeResultSliderPostAtBottom, false);
            UIHelper.EnableGameObject(CardEvolveInfos.EvoloeArrow, false);
            UIHelper.EnableGameObject(CardEvolveInfos.NextEvolveLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.EvolveExpArrow, false);
            UIHelper.EnableGameObject(CardEvolveInfos.NextEvolveExpLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.EvolveGaugeResultSliderPostAtTop, false);
            UIHelper.EnableGameObject(CardEvolveInfos.EvolveGaugeResultSliderPostAtBottom, false);

            // Returns before UpdateCost, so the cost label stays hidden and _totalCost stays 0.
            return;
        }

        // 素材カード有り
        UIHelper.EnableGameObject(CardEvolveInfos.BurnCardAddButton, false);
        // With materials, the list panel replaces the add button; the add entry in the grid takes
        // its role.
        UIHelper.EnableGameObject(CardEvolveInfos.BurnCardListPanel, true);
        UIHelper.EnableGameObject(CardEvolveInfos.BaseCardButton, false);

        // Expの加算をしていく

        // 今の値足して
        long resultTotalExp = _baseUserCardInfo.EvolveExp;
        long resultTotalLevel = 0;
        long resultTotalPoint = 0;

        // 素材カードぶん足す
        foreach (CardThumbListTemplateComponent burnCardTemplate in _burnCardTemplateList)
        {
            // Evolve exp is added only when the material has evolve exp and the base is below its
            // max evolve count; cost, level exp and empower points are added for every material.
            if (burnCardTemplate.CardData.CheckEvolveExpExist()
                && (_baseUserCardInfo.EvolveCount < _baseCardData.EvolveCount))
            {
                // An event buff multiplier is looked up per material card number and applied
                // inside GetEvolveExp.
                double buffMagnification = PersistentScene.Static.EventBuffInfoList.GetBuffValueForEvolveExp(burnCardTemplate.CardData.Number);

                // The result is cast to int before being added to the long total.
                resultTotalExp += (int)Shared.Helper.CardExpCalculator.GetEvolveExp(burnCardTemplate.UserCardInfo, PersistentScene.Static.CommonDataManager.CommonTableData, buffMagnification, burnCardTemplate.CardData, PersistentScene.Static.CardExpDataManager.GetData);
            }

            // 自分自身(ベース)へのOverLimitBonusはない
            _totalCost += Shared.Helper.MoneyCalculator.GetEvolveExpCost(burnCardTemplate.UserCardInfo.Level, _baseUserCardInfo.EvolveCount, PersistentScene.Static.CommonDataManager.CommonTableData);
            // Level exp and empower points are summed separately; level exp feeds GetExpUpResult
            // and points feed GetEmpowerResult below.
            resultTotalLevel += Shared.Helper.CardExpCalculator.GetEvolveExpAdd(burnCardTemplate.UserCardInfo, burnCardTemplate.CardData, PersistentScene.Static.CommonDataManager.CommonTableData, PersistentScene.Static.CardExpDataManager.GetData);
            resultTotalPoint += Shared.Helper.CardExpCalculator.GetEmpowerExp(burnCardTemplate.UserCardInfo, burnCardTemplate.CardData, PersistentScene.Static.CommonDataManager.CommonTableData);
            // Any material with Rarity 3 or more turns on the rarity confirmation, and the highest
            // such rarity is kept for its message.
            if (burnCardTemplate.CardData.Rarity >= 3)
            {
                _showAlert = true;
                if (_maxCardRarity < burnCardTemplate.CardData.Rarity)
                {
                    _maxCardRarity = burnCardTemplate.CardData.Rarity;
                }
            }
        }

        // 進化とレベル数
        int evolveCount = _baseUserCardInfo.EvolveCount;
        // Predicted evolve progress; stays 0 unless set by the branch below.
        float resultProgress = 0.0f;

        if (_isUniqueCard)
        {
            // 上限に足りない分は排出

            Shared.Helper.CardExpCalculator.GetEmpowerResult(_baseUserCardInfo.EvolveCount, _baseUserCardInfo.EvolveExp, ref resultTotalPoint, out evolveCount, out resultTotalExp, PersistentScene.Static.CardExpDataManager.GetData);

            // 上限を超えていた場合は調整する
            int maxEvolveCount = _baseCardData.EvolveCount;
            // A prediction at or over the card's max is pinned to the max with no leftover exp.
            if (evolveCount >= maxEvolveCount)
            {
                evolveCount = maxEvolveCount;
                resultTotalExp = 0;
            }

            // The requirement for the predicted count is used, so a multi-step prediction shows
            // progress into the new step.
            reqExp = PersistentScene.Static.CardExpDataManager.GetNextEmpowerExp(evolveCount);

            if (reqExp > 0)
            {
                resultProgress = System.Math.Min((float)resultTotalExp / reqExp, 1.0f);
            }

            // 事前に計算する必要あり
            if (evolveCount != _baseUserCardInfo.EvolveCount)
            {
                UIHelper.SetUiLabelText(CardEvolveInfos.NextEvolveLabel,
                    string.Format("{0} / {1}", evolveCount, _baseCardData.EvolveCount));
                UIHelper.SetUiLabelText(CardEvolveInfos.NextMaxLevelLabel,
                    string.Format("{0} / {1}", _baseCardData.GetMaxLevel(evolveCount), _baseCardData.GetMaxLevel(_baseCardData.EvolveCount)));
            }

            // ダメな場合は消す。
            else
            {
                UIHelper.EnableGameObject(CardEvolveInfos.LevelArrow, false);
                UIHelper.EnableGameObject(CardEvolveInfos.NextMaxLevelLabel, false);
                UIHelper.EnableGameObject(CardEvolveInfos.EvoloeArrow, false);
                UIHelper.EnableGameObject(CardEvolveInfos.NextEvolveLabel, false);
            }
        }
        else
        {
            // Normal evolve exp is capped at the current step's requirement, so at most one evolve
            // is predicted. For example, 60 of 100 plus 70 becomes 130, capped to 100.
            resultTotalExp = System.Math.Min(resultTotalExp, reqExp);

            // Progress is shown only while the base is below the max; at the max it stays 0.
            if (reqExp > 0 && (_baseUserCardInfo.EvolveCount < evolveCountMax))
            {
                resultProgress = System.Math.Min((float)resultTotalExp / reqExp, 1.0f);
            }

            // 事前に計算する必要あり
            if (resultTotalExp >= reqExp && reqExp > 0)
            {
                evolveCount = _baseUserCardInfo.EvolveCount + 1;
                UIHelper.SetUiLabelText(CardEvolveInfos.NextMaxLevelLabel, _baseCardData.GetMaxLevel(evolveCount));
                UIHelper.SetUiLabelText(CardEvolveInfos.NextEvolveLabel, evolveCount);
            }
            // ダメな場合は消す。
            else
            {
                UIHelper.EnableGameObject(CardEvolveInfos.LevelArrow, false);
                UIHelper.EnableGameObject(CardEvolveInfos.NextMaxLevelLabel, false);
                UIHelper.EnableGameObject(CardEvolveInfos.EvoloeArrow, false);
                UIHelper.EnableGameObject(CardEvolveInfos.NextEvolveLabel, false);
            }
        }

        // これ以降でのUI更新
        UIHelper.SetUiLabelText(CardEvolveInfos.NextEvolveExpLabel, ((resultProgress * 100.0f).ToString("N2") + "%"));
        UIHelper.SetUiLabelText(CardEvolveInfos.BurnCardCountLabel,
            string.Format("{0} / {1}", _burnCardTemplateList.Count, 30));

        // 途中で前のゲージを隠したり見せたり
        if (currentProgress > resultProgress)
        {
            UIHelper.EnableGameObject(CardEvolveInfos.EvolveGaugeResultSliderPostAtBottom, false);
            UIHelper.SetUiSliderValue(CardEvolveInfos.EvolveGaugeResultSliderPostAtTop, resultProgress);
        }
        else
        {
            UIHelper.EnableGameObject(CardEvolveInfos.EvolveGaugeResultSliderPostAtTop, false);
            UIHelper.SetUiSliderValue(CardEvolveInfos.EvolveGaugeResultSliderPostAtBottom, resultProgress);
        }

        // レベル
        // 最大レベルを再計算する。
        int resultMaxLevel = _baseCardData.GetMaxLevel(evolveCount);

        int resultLevel;
        long resultExp;
        // Applies the summed level exp to the current level and exp; resultTotalLevel is passed by
        // ref, so the helper may change it.
        Shared.Helper.CardExpCalculator.GetExpUpResult
        (
            _baseUserCardInfo.Level,
            _baseUserCardInfo.Exp,
            ref resultTotalLevel,
            out resultLevel,
            out resultExp,
            PersistentScene.Static.CardExpDataManager.GetData
        );

        // 上限を超えていた場合は調整する
        if (resultLevel >= resultMaxLevel)
        {
            resultLevel = resultMaxLevel;
            resultExp = 0;
        }

        float resultLevelProgress = 0.0f;

        // Level progress uses the exp needed from the predicted level, 0 when that is 0.
        long nextLevelExp = PersistentScene.Static.CardExpDataManager.GetNextLevelExp(resultLevel);
        if (nextLevelExp > 0)
        {
            resultLevelProgress = (float)resultExp / (float)nextLevelExp;
        }

        // The next level label and arrow are shown only when the level would change.
        if (resultLevel != _baseUserCardInfo.Level)
        {
            UIHelper.SetUiLabelText(CardEvolveInfos.NextLevelLabel, resultLevel);
            bool maxLevel = resultLevel >= resultMaxLevel;
            UIHelper.EnableGameObject(CardEvolveInfos.LevelMaxPanel, maxLevel);
        }
        else
        {
            UIHelper.EnableGameObject(CardEvolveInfos.CurLevelArrow, false);
            UIHelper.EnableGameObject(CardEvolveInfos.NextLevelLabel, false);
            UIHelper.EnableGameObject(CardEvolveInfos.LevelMaxPanel, false);
        }

        // 途中で前のゲージを隠したり見せたり
        if (currentLevelProgress > resultLevelProgress)
        {
            UIHelper.EnableGameObject(CardEvolveInfos.CurLevelGaugeResultSliderPostAtBottom, false);
            UIHelper.SetUiSliderValue(CardEvolveInfos.CurLevelGaugeResultSliderPostAtTop, resultLevelProgress);
        }
        else
        {
            UIHelper.EnableGameObject(CardEvolveInfos.CurLevelGaugeResultSliderPostAtTop, false);
            UIHelper.SetUiSliderValue(CardEvolveInfos.CurLevelGaugeResultSliderPostAtBottom, resultLevelProgress);
        }

        // Runs after _totalCost is complete, so the cost label and OK button use this call's
        // total.
        UpdateCost();

        // Set after the preview, so it only marks bases already at their max evolve count, not
        // ones that would reach it.
        if (_baseUserCardInfo.EvolveCount >= _baseCardData.EvolveCount)
        {
            _showAlertEvolveMax = true;
        }
    }

    /// <summary>
    /// Shows _totalCost and enables OK only when at least one material is listed and a positive
    /// cost is not above the player's money. RefreshDataInfo calls it after each recount and
    /// OnStatModified calls it on money changes.
    /// </summary>
    private void UpdateCost()
    {
        UIHelper.SetUiLabelText(CardEvolveInfos.CostLabel, (_totalCost < 0) ? string.Format("- {0:#,##0}", _totalCost) : string.Format("{0:#,##0}", _totalCost));
        // A cost of 0 or less never counts as exceeding, whatever the balance.
        bool costExceed = _totalCost > 0 && _totalCost > PersistentScene.Static.AccountInfo.Money;
        UIHelper.SetUiWidgetColor(CardEvolveInfos.CostLabel, costExceed ? CardEvolveInfos.CostColorExceed : CardEvolveInfos.CostColorNormal);

        // The list check also keeps OK disabled when a money change calls this with no materials.
        bool okActive = !costExceed && _burnCardTemplateList.Count > 0;
        CardEvolveInfos.OkButton.SetButtonEnable(okActive);
    }

    #endregion

    /// <summary>
    /// バトルリザルトコンポーネント(進化リザルト版)を生成
    /// </summary>
    public void BuildBattleResultComponent(UserCardInfo prevUserCardInfo, int postLevel, bool changeIllust, float startGaugeValue, float finalGaugeValue)
    {
        // Nothing is shown without the before state.
        if (prevUserCardInfo == null)
        {
            return;
        }

        PersistentScene.Static.CommonPrefabUIManager.CreateBattleResultComponent
        (
            (BattleResultComponent component) =>
            {
                // Screen input is turned off and the main anchor is added to the component's
                // disabled list while the result is open.
                PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;
                component.DisabledUiAnchorList.Add(PersistentScene.Static.UIAnchor);

                // Passes the before info, new level, illustration flag and gauge start and end
                // values from HandleEvolveSuccessResponse.
                component.AddEvolveScene(prevUserCardInfo, postLevel, changeIllust, startGaugeValue, finalGaugeValue);

                component.OnClickCloseFunc = OnClickBattleResult;
                // The first-frame callback rebuilds this screen behind the result, so it reflects
                // the server's changes.
                component.FirstFrameFunc = OnBattleResultFirstFrame;

                // Started is set last, after all callbacks are assigned.
                component.Started = true;
            },
            OnClickBattleResult
        );
    }

    /// <summary>
    /// リザルト画面が閉じられる時
    /// </summary>
    private void OnClickBattleResult()
    {
        // Closing the result destroys the common UI the manager created for it.
        PersistentScene.Static.CommonPrefabUIManager.DestroyUi();
    }

    /// <summary>
    /// リザルト画面がFirstStep終わった時
    /// </summary>
    private void OnBattleResultFirstFrame()
    {
        // リザルトできたらシーン情報を再取得する
        RefreshOverall();
    }


    #region 構造体

    /// <summary>
    /// Serializable so Unity shows the fields in the inspector as a group.
    /// </summary>
    [System.Serializable]
    public class CardEvolveInfoContainer
    {
        /// <summary>
        /// Objects shown only in the normal layout; RefreshUIMode hides them for unique cards.
        /// </summary>
        public GameObject[] EnableGameObjects;

        /// <summary>
        /// Hidden template copied once per material into BurnCardListGrid.
        /// </summary>
        public GameObject BurnCardTemplate;
        /// <summary>
        /// Hidden template copied once for the add entry in the grid.
        /// </summary>
        public GameObject AddCardTemplate;

        public UILabel MoneyLabel;
        /// <summary>
        /// Shows the cached total cost; its colour switches between CostColorNormal and
        /// CostColorExceed.
        /// </summary>
        public UILabel CostLabel;

        /// <summary>
        /// Shows "current / max" evolve count, or the disabled text twice when there is no base.
        /// </summary>
        public UILabel CurEvolveCountLabel;
        public UILabel EvolvePointLabel;
        public UISlider EvolveGaugeSlider;

        /// <summary>
        /// Shows "count / 30" materials.
        /// </summary>
        public UILabel BurnCardCountLabel;

        public UILabel CurLevelLabel;
        public GameObject CurLevelArrow;
        public UILabel NextLevelLabel;
        public GameObject LevelMaxPanel;
        /// <summary>
        /// Prev shows current level progress; PostAtTop or PostAtBottom shows the prediction, and
        /// the other of the two is hidden.
        /// </summary>
        public UISlider CurLevelGaugeResultSliderPrev;
        public UISlider CurLevelGaugeResultSliderPostAtTop;
        public UISlider CurLevelGaugeResultSliderPostAtBottom;

        public UILabel CurMaxLevelLabel;
        public GameObject LevelArrow;
        public UILabel NextMaxLevelLabel;

        public UILabel CurEvolveLabel;
        /// <summary>
        /// Arrow between current and next evolve count, hidden when no change is predicted.
        /// </summary>
        public GameObject EvoloeArrow;
        public UILabel NextEvolveLabel;

        public UILabel CurEvolveExpLabel;
        public GameObject EvolveExpArrow;
        public UILabel NextEvolveExpLabel;

        /// <summary>
        /// Same prev and post slider pairing as the level gauge, for evolve progress.
        /// </summary>
        public UISlider EvolveGaugeResultSliderPrev;
        public UISlider EvolveGaugeResultSliderPostAtTop;
        public UISlider EvolveGaugeResultSliderPostAtBottom;

        /// <summary>
        /// Size passed to the base card image builder.
        /// </summary>
        public Vector3 CardSize;
        /// <summary>
        /// Parent transform for the base card image.
        /// </summary>
        public GameObject BaseCardPosition;

        /// <summary>
        /// Base picker shown when there is no base; hidden once a base exists.
        /// </summary>
        public GameObject BaseCardButton;

        /// <summary>
        /// Material picker shown only when a base exists but no materials are listed.
        /// </summary>
        public GameObject BurnCardAddButton;

        public GameObject BurnCardListPanel;
        /// <summary>
        /// Grid holding material rows and the add entry.
        /// </summary>
        public UIGrid BurnCardListGrid;

        /// <summary>
        /// Its enabled state is set by UpdateCost, or directly in the early-return branches of
        /// RefreshDataInfo.
        /// </summary>
        public UIButtonController OkButton;

        public Color CostColorNormal;
        /// <summary>
        /// Used when a positive cost is above the player's money.
        /// </summary>
        public Color CostColorExceed;
    }

    [System.Serializable]
    public class QRareInfoContainer
    {
        /// <summary>
        /// Objects shown only for a unique base card.
        /// </summary>
        public GameObject[] EnableGameObjects;
    }

    #endregion
}
