/*
 * Runs the gacha screen. It shows draw prices, ticket counts and mileage gauges, sends draw
 * requests to the server, and plays the result screens. Awake registers the button handlers, seeds
 * prices from local data and builds the first view. Start then asks the server for room, price and
 * auction state, which replaces those defaults. Every draw response goes through
 * HandleGachaResponse. It updates account stats, appends the new cards to _gacha11ResultList and
 * opens the result UI, whose close handlers either show the multi-card summary or tear the UI
 * down. Reward items kept in a static list feed an event-token popup once the results close or the
 * scene is moved back to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.DataClass;
using UnityEngine;
using Gacha = Shared.Gacha;
using Math = System.Math;


public class GachaScene : BaseScene
{
    /// <summary>
    /// Holds the widgets for one mileage gauge; SetVp fills one of these per page type and hides
    /// the other one's Root.
    /// </summary>
    [Serializable]
    public class MileageGaugeObject
    {
        public GameObject Root;
        /// <summary>
        /// Fills up as mileage accumulates toward one Mileage cost; SetVp pins it full once at
        /// least one cost is available.
        /// </summary>
        public UISlider FirstSlider;
        /// <summary>
        /// Shows the remainder above whole costs, as a fraction of one cost.
        /// </summary>
        public UISlider SecondSlider;
        /// <summary>
        /// Shown whenever mileage reaches at least one cost or the maximum.
        /// </summary>
        public GameObject Flasher;
        /// <summary>
        /// Alert markers that SetMileageAlert toggles on when this gauge's mileage covers one cost.
        /// </summary>
        public GameObject[] MileageObjects;
    }

    /// <summary>
    /// Inspector-assigned references to every widget the scene drives; the code assumes the listed
    /// objects are assigned.
    /// </summary>
    [Serializable]
    public class GachaGameObjectContainer
    {
        public GameObject NormalButton;
        public GameObject Normal10Button;
        public GameObject PremiumButton;
        public GameObject Premium11Button;
        public GameObject Premium11OpenRoomButton;

        /// <summary>
        /// Tinted by SetPageIconAs: the icon whose index equals the current page is white, every
        /// other icon uses PageIconDisableColor.
        /// </summary>
        public GameObject[] PageIcons;
        public Color PageIconDisableColor;

        public UIPanel PagePanel;
        public UISimpleDragSnapper PageDragSnapper;
        /// <summary>
        /// Indexed by PageIndex values, so the array order must match the enum order.
        /// </summary>
        public GameObject[] Pages;
        public GameObject[] PageDisablingSprites;

        public MileageGaugeObject MileageNormalObject;
        public MileageGaugeObject MileageAuctionObject;

        public UILabel NormalPriceLabel;
        public UILabel Normal10PriceLabel;
        public UILabel PremiumPriceLabel;
        public UILabel Premium11PriceLabel;

        public float SideButtonOffset960;

        public GameObject EnterRoomButton;
        public UILabel EnterRoomLabel;
        public GameObject RoomThumbPosition;

        public Vector3 RoomThumbScale;

        public UIButtonController AuctionGachaButton;
        public UILabel AuctionGachaLabel;

        public UILabel FpValueLabel;
        public UILabel CashValueLabel;
        public UILabel CubeTicketValueLabel;
        public UILabel AuctionTicketValueLabel;
        public GameObject CubeTicketStatRoot;
        public GameObject AuctionTicketStatRoot;

        public UIButtonController PremiumSaleButton;
        public UILabel EnablePremiumSaleCountLabel;
        public UILabel EnablePremiumSaleCostLabel;
        public UILabel DisablePremiumSaleCountLabel;
        public UILabel DisablePremiumSaleCostLabel;

        public RoleGachaTemplateComponent RoleGachaComponent;
        public RoleGachaTemplateComponent RoleGachaRoomComponent;
        public GameObject ProbabilityButton;

        public GameObject CoverAllUiObject;
    }

    /// <summary>
    /// Its values are used directly as page numbers for the drag snapper and as indices into Pages;
    /// OnMoved places the Premium11 banner on the Room page.
    /// </summary>
    public enum PageIndex
    {
        Auction,
        Premium,
        Room,
        Friend,
        Last,
    }

    /// <summary>
    /// Item numbers and a fallback cost used to look up ticket counts and the premium single-draw
    /// cash price.
    /// </summary>
    const int CubeTicketItemNumber = 14;
    const int AuctionTicketItemNumber = 15;
    const int GoldTicketItemNumber = 21;
    const int CubeCashItemNumber = 214;
    const int DefaultPremiumGachaCashCost = 5;

    //gacha각 타입별 납품정보. 출현횟수만큼 추가됨.
    readonly List<UserCardInfo> _gacha11ResultList = new List<UserCardInfo>();

    /// <summary>
    /// Static, so other code can set it before this scene loads; the first room check snaps to the
    /// Auction page when it is true and then resets it to false.
    /// </summary>
    public static bool _isAuctionGacha = false;

    public GachaGameObjectContainer GachaGameObjects;

    /// <summary>
    /// Copy of the last room list from the server; only the first entry is ever used, by the
    /// enter-room label, the thumbnail and OnClickEnterRoom.
    /// </summary>
    List<GachaRoomData> _friendGachaRoomDataList;
    /// <summary>
    /// Earliest local time for the next auction poll in Update. Starts at MinValue, so the first
    /// poll after progress data arrives happens at once.
    /// </summary>
    DateTime _nextRoomCheckTime = DateTime.MinValue;
    /// <summary>
    /// Auction round state from the server. While it is non-null, Update keeps polling; when a poll
    /// returns null, the auction button is disabled on the next frame.
    /// </summary>
    AuctionGachaProgressData _progressData;
    /// <summary>
    /// Set while a poll request is in flight, so Update never issues overlapping checks.
    /// </summary>
    private bool _isProcessingCheckGacharoom;

    /// <summary>
    /// Cash prices shown on labels and confirm popups. Local defaults are set in Awake, then
    /// replaced by positive values from server responses.
    /// </summary>
    int _premiumGachaPrice;
    int _premium11GachaPrice;
    int _premiumRole11GachaPrice;

    /// <summary>
    /// Discount-sale and role-draw counters from the server; it starts empty and is replaced whole
    /// by each response that carries one.
    /// </summary>
    GachaSubInfo _gachaSubInfo;

    /// <summary>
    /// Static so that rewards from a draw made just before leaving the scene are still there when
    /// OnMoved runs; ShowTokenPopup consumes and nulls it.
    /// </summary>
    static List<RewardItemData> _lastUserRewardItemList;

    public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount)
    {
        // The base handler runs first, then only the labels tied to the changed stat are
        // refreshed.
        base.OnStatModified(statType, isInitial, value, modifiedAmount);

        switch (statType)
        {
            case StatType.Cash:
            case StatType.FreeCash:
                // Cash and FreeCash share one label, so a change to either redraws it.
                PersistentScene.Static.SetCashUiLabel(GachaGameObjects.CashValueLabel, false);
                break;
            case StatType.Fp:
                UIHelper.SetUiLabelText(GachaGameObjects.FpValueLabel, PersistentScene.Static.AccountInfo.Fp);
                break;
            case StatType.CubeTicket:

                // The cube-ticket label also shows the gold count, but only when the user holds
                // gold tickets. Otherwise it shows just the plain count.
                var cubeTicketCount = PersistentScene.Static.UserItemInfoList.GetItemCount(CubeTicketItemNumber);
                var goldTicketCount = PersistentScene.Static.UserItemInfoList.GetItemCount(GoldTicketItemNumber);

                if(goldTicketCount > 0)
                {
                    var ectv = UtilityLocalize.GetClientTextMessage(
                        ClientTextKey.MessageKey.GACHA_TICKET_COUNT_WITH_GOLD, "normal", cubeTicketCount, "gold", goldTicketCount);

                    UIHelper.SetUiLabelText(GachaGameObjects.CubeTicketValueLabel, ectv);
                }
                else
                {
                    UIHelper.SetUiLabelText(GachaGameObjects.CubeTicketValueLabel, cubeTicketCount);
                }

                break;
        }
    }

    public override void OnMoved()
    {
        // Banner URLs are optional; each page keeps its built-in background unless its URL is
        // non-empty.
        var imageBanner = PersistentScene.Static.EventImageBannerInfo;

        if(imageBanner != null)
        {
            if(!string.IsNullOrEmpty(imageBanner.Auction))
            {
                SetGachaBackgroundImage(imageBanner.Auction, GachaGameObjects.Pages[(int)PageIndex.Auction]);
            }

            if(!string.IsNullOrEmpty(imageBanner.Premium))
            {
                SetGachaBackgroundImage(imageBanner.Premium, GachaGameObjects.Pages[(int)PageIndex.Premium]);
            }

            if (!string.IsNullOrEmpty(imageBanner.Premium11))
            {
                SetGachaBackgroundImage(imageBanner.Premium11, GachaGameObjects.Pages[(int)PageIndex.Room]);
            }

            if (!string.IsNullOrEmpty(imageBanner.Friend))
            {
                SetGachaBackgroundImage(imageBanner.Friend, GachaGameObjects.Pages[(int)PageIndex.Friend]);
            }
        }

        // Shows any event-token reward left over from a draw whose result screen was skipped, such
        // as a room draw made before moving scenes.
        ShowTokenPopup(ref _lastUserRewardItemList);
    }

    /// <summary>
    /// Takes the list by reference so that the caller's field, normally the static
    /// _lastUserRewardItemList, is cleared whether or not a token was found.
    /// </summary>
    void ShowTokenPopup(ref List<RewardItemData> rewardItemList)
    {
        if(rewardItemList == null)
        {
            return;
        }

        ItemData itemData = null;
        // The predicate writes to the captured itemData. Find stops at the first match, so after a
        // hit itemData holds the data of that matching reward item.
        var tokenData = rewardItemList.Find(rewardItemData => {
            itemData = PersistentScene.Static.ItemDataManager.GetItemData(rewardItemData.Number);

            if(itemData != null)
            {
                return itemData.ItemType == ItemType.EventToken;
            }

            return false;
        });

        if (tokenData != null)
        { 
            // Only the first event-token reward is announced, with its item name and count.
            var message = UtilityLocalize.GetClientTextMessage(
                Shared.ClientTextKey.MessageKey.GACHA_TOKEN_REWARD,
                "token",
                itemData.Name,
                "count",
                tokenData.Count);

            // The error popup is used as a plain notice here, with no callback.
            PersistentScene.Static.ShowErrorPopup(message, null);
        }

        // Clearing stops the same reward being announced twice, for example by both
        // OnClickBattleResult and a later OnMoved.
        rewardItemList = null;
    }

    private void Awake()
    {
        _friendGachaRoomDataList = new List<GachaRoomData>();
        _gachaSubInfo = new GachaSubInfo();

        // Defaults come from the price of item 214, or 5 if it is missing. The 11-draw prices are
        // ten single prices, e.g. 30 gives 30/300/300, until the server's values arrive in Start.
        _premiumGachaPrice = GetPremiumGachaCashCost();
        _premium11GachaPrice = GetPremiumGachaCashCost() * 10;
        _premiumRole11GachaPrice = GetPremiumGachaCashCost() * 10;

        BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
		
        UIHelper.RegisterUIButtonHandler(GachaGameObjects.NormalButton, gameObject, OnClickNormal);
		UIHelper.RegisterUIButtonHandler(GachaGameObjects.Normal10Button, gameObject, OnClickNormal10);
		
        UIHelper.RegisterUIButtonHandler(GachaGameObjects.PremiumButton, gameObject, OnClickPremium);
        UIHelper.RegisterUIButtonHandler(GachaGameObjects.Premium11Button, gameObject, OnClickPremium11);

        // Role draws hook only the enabled state of each role button, so a disabled button sends
        // nothing.
        UIHelper.RegisterUIButtonHandler(GachaGameObjects.RoleGachaComponent.Button.ButtonEnable, gameObject, OnClickPremiumRole11);
        UIHelper.RegisterUIButtonHandler(GachaGameObjects.RoleGachaRoomComponent.Button.ButtonEnable, gameObject, OnClickOpenPremiumRole11);
        
        UIHelper.RegisterUIButtonHandler(GachaGameObjects.Premium11OpenRoomButton, gameObject, OnClickRoom);
		
        UIHelper.RegisterUIButtonHandler(GachaGameObjects.EnterRoomButton, gameObject, OnClickEnterRoom);
		
        UIHelper.RegisterUIButtonHandler(GachaGameObjects.AuctionGachaButton.ButtonEnable, gameObject, OnClickAuctionGacha);

        // Both states of the sale button share one handler, so tapping a disabled sale still
        // explains why through OnClickPremiumSale's error popup.
        UIHelper.RegisterUIButtonHandler(GachaGameObjects.PremiumSaleButton.ButtonEnable, gameObject, OnClickPremiumSale);
        UIHelper.RegisterUIButtonHandler(GachaGameObjects.PremiumSaleButton.ButtonDisable, gameObject, OnClickPremiumSale);
        
        UIHelper.RegisterUIButtonHandler(GachaGameObjects.ProbabilityButton, gameObject, OnClickOpenProbability);

        // Refreshes the gauge and ticket view when a page change starts, because both depend on
        // whether the Auction page is current.
        GachaGameObjects.PageDragSnapper.OnPageChangeStart = OnPageChange;

        // Price 0 is a placeholder until the server reply calls SetRoleButtons with the real role
        // price.
        GachaGameObjects.RoleGachaComponent.SetRole(_gachaSubInfo, 0);
        GachaGameObjects.RoleGachaRoomComponent.SetRole(_gachaSubInfo, 0);
        
        // Hidden until server data says a sale exists (see SetPremuimSaleButton).
        UIHelper.EnableGameObject(GachaGameObjects.PremiumSaleButton, false);

        SetPriceLabels();
        SetVp();
        RefreshTicketView();
        SetMileageAlert();
        InitPageMode();

        // The result cover starts hidden; BuildBattleResultComponent and BuildGachaResultComponent
        // show it, and the result close paths hide it.
        UIHelper.EnableGameObject(GachaGameObjects.ProbabilityButton, true);

        UIHelper.EnableGameObject(GachaGameObjects.CoverAllUiObject, false);
    }

    private void Start()
    {
        // Opens on the Premium page. The room check below may move it to Auction once the server
        // replies.
        GachaGameObjects.PageDragSnapper.SnapToPage((int)PageIndex.Premium, true);

        CheckRoomExists();
    }

    private void OnDestroy()
    {
    }

    private void Update()
    {
        // Page icons are re-tinted every frame from the snapper's current page.
        UpdatePageMode();

        if(_progressData != null)
        {
            // Polling is throttled in two ways: by the next check time, and by the in-flight flag
            // below.
            if(DateTime.Now < _nextRoomCheckTime)
            {
                return;
            }

            if(_isProcessingCheckGacharoom)
            {
                return;
            }

            _isProcessingCheckGacharoom = true;

            CheckRoomExists(response =>
            {
                _isProcessingCheckGacharoom = false;

                _progressData = response.AuctionGachaData;

                if(_progressData != null)
                {
                    GachaGameObjects.AuctionGachaButton.SetButtonEnable(true);

                    SetRoundText();

                    // Adds three seconds to the round's end time before converting it. The next
                    // poll then lands just after the round should have closed, not exactly at it.
                    _progressData.EndTimeMs += 3000;

                    var endTime = PersistentScene.Static.GetOffsetApplyedClientTime(_progressData.EndTimeMs);
                    var minTime = DateTime.Now.AddMilliseconds(3000);

                    // 너무 많이 체크하는 것을 방지하기 위해...
                    if(endTime < minTime)
                    {
                        // If the adjusted end time is already past or near, the poll still waits
                        // three seconds. A round whose end time is long gone does not cause a
                        // request every frame.
                        _nextRoomCheckTime = minTime;
                    }
                    else
                    {
                        _nextRoomCheckTime = endTime;
                    }
                }
            }, 
            response =>
            {
                _isProcessingCheckGacharoom = false;

                // After a failed poll, the next try waits at least three seconds. A later time
                // that is already scheduled is kept.
                var checkTime = DateTime.Now.AddMilliseconds(3000);

                if (_nextRoomCheckTime < checkTime)
                {
                    _nextRoomCheckTime = checkTime;
                }
            });
        }
        else
        {
            // No progress data means no auction is running, so the button stays disabled.
            GachaGameObjects.AuctionGachaButton.SetButtonEnable(false);
        }
    }

    void SetRoundText()
    {
        if(_progressData != null)
        {
            // The label shows the localized processing text with the current round number.
            var rt = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_PROCESSING, "round", _progressData.Round);

            UIHelper.SetUiLabelText(GachaGameObjects.AuctionGachaLabel, rt);
        }
        else
        {
            UIHelper.SetUiLabelText(GachaGameObjects.AuctionGachaLabel, string.Empty);
        }
    }

    void SetVp()
    {
        // Defaults describe the normal gauge; they are replaced below according to the current
        // page.
        MileageGaugeObject targetObject = GachaGameObjects.MileageNormalObject;
        var vp = PersistentScene.Static.AccountInfo.Vp;
        var max = PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Max;
        var cost = PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Cost;
        
        if (GachaGameObjects.PageDragSnapper.CurrentPage == (int)PageIndex.Auction)
        {
            targetObject = GachaGameObjects.MileageAuctionObject;
            vp = PersistentScene.Static.AccountInfo.AuctionVp;
            max = PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Auction_Max;
			cost = PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Auction_Cost;

            UIHelper.EnableGameObject(GachaGameObjects.MileageNormalObject.Root, false);
            UIHelper.EnableGameObject(GachaGameObjects.MileageAuctionObject.Root, true);
        }
        else
        {
            targetObject = GachaGameObjects.MileageNormalObject;
            vp = PersistentScene.Static.AccountInfo.Vp;
            max = PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Max;
            cost = PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Cost;

            UIHelper.EnableGameObject(GachaGameObjects.MileageAuctionObject.Root, false);
            UIHelper.EnableGameObject(GachaGameObjects.MileageNormalObject.Root, true);
        }

        var firstValue = 0f;
        var secondValue = 0f;
        var showFlasher = false;

        // Example with cost 100 and max 300. Vp 300 or more fills both sliders. Vp 150 sets first
        // full and second 50/100 = 0.5. Vp 60 sets first 0.6 and second empty. The flasher shows
        // from 100 upward.
        if (vp >= max)
        {
            firstValue = 1f;
            secondValue = 1f;
            showFlasher = true;
        }
        else if (vp >= cost)
        {
            // Only the remainder over whole costs is shown, so 250 also gives 0.5 on the second
            // slider.
            var check = vp % cost;
            firstValue = 1f;
            secondValue = (Convert.ToSingle(check)) / (Convert.ToSingle(cost));
            showFlasher = true;
        }
        else
        {
            var check = vp;
            firstValue = (Convert.ToSingle(check)) / (Convert.ToSingle(cost));
            secondValue = 0f;
        }

        UIHelper.SetUiSliderValue(targetObject.FirstSlider, firstValue);
        UIHelper.SetUiSliderValue(targetObject.SecondSlider, secondValue);
        UIHelper.EnableGameObject(targetObject.Flasher, showFlasher);
    }

    void SetMileageAlert()
    {
        // Each gauge's alert markers follow its own mileage against its own cost, whatever page is
        // showing.
        var showMileage1 = PersistentScene.Static.AccountInfo.Vp >= PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Cost;

        foreach (var go in GachaGameObjects.MileageNormalObject.MileageObjects)
        {
            UIHelper.EnableGameObject(go, showMileage1);
        }


        var showMileage2 = PersistentScene.Static.AccountInfo.AuctionVp >= PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Auction_Cost;

        foreach (var go in GachaGameObjects.MileageAuctionObject.MileageObjects)
        {
            UIHelper.EnableGameObject(go, showMileage2);
        }
    }

    void RefreshTicketView()
    {
        // On the Auction page the auction ticket count replaces the cube ticket stat. A zero count
        // shows "-".
        if (GachaGameObjects.PageDragSnapper.CurrentPage == (int)PageIndex.Auction)
        {
            var auctionTicket = PersistentScene.Static.UserItemInfoList.GetItemCount(AuctionTicketItemNumber);

            if(auctionTicket > 0)
            {
                UIHelper.SetUiLabelText(GachaGameObjects.AuctionTicketValueLabel, auctionTicket);
            }
            else
            {
                UIHelper.SetUiLabelText(GachaGameObjects.AuctionTicketValueLabel, "-");
            }

            UIHelper.EnableGameObject(GachaGameObjects.CubeTicketStatRoot, false);
            UIHelper.EnableGameObject(GachaGameObjects.AuctionTicketStatRoot, true);
        }
        else
        {
            UIHelper.EnableGameObject(GachaGameObjects.CubeTicketStatRoot, true);
            UIHelper.EnableGameObject(GachaGameObjects.AuctionTicketStatRoot, false);
        }
    }

    void OnPageChange(int currentPage)
    {
        SetVp();
        RefreshTicketView();
    }

    /// <summary>
    /// Static wrapper that sends the room check with a null request body and forwards either
    /// outcome to the callbacks it was given. A null callback is skipped.
    /// </summary>
    public static void CheckRoomExists(Action<CheckGahaRoom.Response> onGachaRoomInfo, Action<CheckGahaRoom.Response> onGachaRoomFail = null)
    {
        PersistentScene.RequestToServer<
            CheckGahaRoom.Request,
            CheckGahaRoom.Response>(null,
            response =>
            {
                if(onGachaRoomInfo != null)
                {
                    onGachaRoomInfo(response);
                }
            },
            response =>
            {
                if(onGachaRoomFail != null)
                {
                    onGachaRoomFail(response);
                }
            });
    }

    /// <summary>
    /// Start-time room check. It applies server prices, the sub info, the friend room entry and the
    /// auction state, and then picks the opening page.
    /// </summary>
    void CheckRoomExists()
    {
        CheckRoomExists(
            response =>
            {
                if(response == null)
                {
                    return;
                }

                // A price is taken only when positive, so a zero keeps the local default. The role
                // 11-draw price is copied only together with a positive 11-draw price.
                if(response.PremiumGachaPrice > 0)
                {
                    _premiumGachaPrice = response.PremiumGachaPrice;
                }

                if (response.Premium11GachaPrice > 0)
                {
                    _premium11GachaPrice = response.Premium11GachaPrice;
                    _premiumRole11GachaPrice = response.PremiumRole11GachaPrice;
                }

                SetPriceLabels();

                // This replaces the sub info without a null check, and SetRoleButtons and
                // SetPremuimSaleButton read it right away.
                _gachaSubInfo = response.GachaSubInfo;
                SetRoleButtons();
                SetPremuimSaleButton();

                var select = response.GachaRoomDatas.Any();

                if (select)
                {
                    // Only the first room is shown. Its owner's nickname and show card come from
                    // the local friend list.
                    var loginId = response.GachaRoomDatas.First().LoginId;
                    var friendInfo = PersistentScene.Static.FriendInfoList.GetInfo(loginId);

                    UIHelper.SetUiLabelText(GachaGameObjects.EnterRoomLabel, friendInfo.NickName);

                    var cardData = PersistentScene.Static.CardDataManager.GetCardData(friendInfo.ShowCardInfo.Number);

                    if (cardData != null)
                    {
                        var thumbData = new BuildCardInfo(friendInfo.ShowCardInfo,
                            cardData,
                            GachaGameObjects.RoomThumbScale,
                            GachaGameObjects.RoomThumbPosition.transform);
                        PersistentScene.Static.BuildCardThumbnailImage(thumbData);
                    }
                }

                // The enter button is visible exactly when the server listed at least one room.
                UIHelper.EnableGameObject(GachaGameObjects.EnterRoomButton, select);

                _friendGachaRoomDataList.Clear();
                _friendGachaRoomDataList.AddRange(response.GachaRoomDatas);

                _progressData = response.AuctionGachaData;

                if(_progressData != null)
                {
                    GachaGameObjects.AuctionGachaButton.SetButtonEnable(true);

                    SetRoundText();
                }
                else
                {
                    GachaGameObjects.AuctionGachaButton.SetButtonEnable(false);
                }

                // _isAuctionGacha is read once here and then reset, so only the first check after
                // it is set opens on Auction.
                GachaGameObjects.PageDragSnapper.SnapToPage(
                    _isAuctionGacha ? (int) PageIndex.Auction : (int)PageIndex.Premium, true);

                _isAuctionGacha = false;
            });
    }

    void OnClickEnterRoom()
    {
        // There is nothing to join when no room was listed.
        if(_friendGachaRoomDataList.Count <= 0)
        {
            return;
        }

        var loginId = _friendGachaRoomDataList[0].LoginId;

        GachaShowScene.RequestJoinGachaRoom(
            loginId,
            joinError =>
            {
                // An empty or null error string means the join worked, and the scene changes to
                // the draw show.
                if (string.IsNullOrEmpty(joinError))
                {
                    PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeGachaShow, true);
                }
                else
                {
                    PersistentScene.Static.ShowErrorPopup(joinError, null);
                }
            },
            true);
    }

    void OnClickAuctionGacha()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAuctionGacha, true);
    }

    /// <summary>
    /// Sends one draw of the given type. Role and ticket item number are optional, and a ticket
    /// number of 0 sends none. Only the success callback is handled here; after HandleGachaResponse
    /// runs, the draw type is tracked through TapjoyManager.
    /// </summary>
    void RequestGacha(Gacha.GachaType gachaType, GachaRoleType cardRole = GachaRoleType.None, int ticketItemNumber = 0)
    {
        var request = new Gacha.Request()
        {
            Type = gachaType,
            Role = cardRole,
            TicketItemNumber = ticketItemNumber
        };

        PersistentScene.RequestToServer<Gacha.Request, Gacha.Response>(request, response =>
        {
            HandleGachaResponse(response);

            TapjoyManager.TrackEvent(
                PersistentScene.EventCategory.Action.ToString(),
                PersistentScene.EventAction.Gacha.ToString(),
                gachaType.ToString());
        });
    }

    /// <summary>
    /// Applies a draw response to local state. Numeric fields below zero are skipped, and prices
    /// are taken only when positive. buildBattleResultComponent false keeps the reward items for a
    /// later token popup instead of showing results; refreshVp false skips redrawing the gauge.
    /// </summary>
    void HandleGachaResponse(Gacha.Response response, bool buildBattleResultComponent = true, bool refreshVp = true)
    {
        if (response != null)
        {
			if (response.UserRewardInfo != null)
			{
				var addedCards = response.UserRewardInfo.AddedCardInfos;
				
				if (addedCards != null)
				{
					foreach (var addedCard in addedCards)
					{
						// Every added card is queued for the multi-card summary.
						// OnClickBattleResult shows the summary only when more than one card has
						// piled up.
						_gacha11ResultList.Add(addedCard);
						
						PersistentScene.Static.UserCardInfoList.AddInfo(addedCard);
					}
					
					PersistentScene.Static.SetStat(StatType.CardCount);
				}
				
				if (response.UserRewardInfo.AddedItemDatas != null)
				{
					foreach (var item in response.UserRewardInfo.AddedItemDatas)
					{
						PersistentScene.Static.UserItemInfoList.AddInfo(item);
					}
				}
			}

            if (response.Fp >= 0)
            {
                PersistentScene.Static.SetStat(StatType.Fp, response.Fp);
            }

            if (response.Vp >= 0)
            {
                // Vp is written straight into the account info rather than through SetStat, so the
                // gauge is redrawn here only when refreshVp allows.
                PersistentScene.Static.AccountInfo.Vp = response.Vp;
                if(refreshVp) SetVp();
            }

            // Mileage alerts are refreshed on every response, even when Vp was not included.
            SetMileageAlert();

            if (response.Cash >= 0)
            {
                PersistentScene.Static.SetStat(StatType.Cash, response.Cash);
            }

            if (response.FreeCash >= 0)
            {
                PersistentScene.Static.SetStat(StatType.FreeCash, response.FreeCash);
            }

            if (response.TicketItem != null)
            {
                // A returned ticket item is merged into the item list, and the CubeTicket stat
                // refresh then redraws the ticket label through OnStatModified.
                PersistentScene.Static.UserItemInfoList.AddInfo(response.TicketItem);
                PersistentScene.Static.SetStat(StatType.CubeTicket);
            }

            if (response.PremiumGachaPrice > 0)
            {
                _premiumGachaPrice = response.PremiumGachaPrice;
            }

            if (response.Premium11GachaPrice > 0)
            {
                _premium11GachaPrice = response.Premium11GachaPrice;
            }

            if (response.PremiumRole11GachaPrice > 0)
            {
                _premiumRole11GachaPrice = response.PremiumRole11GachaPrice;
            }

            // Prices are relabelled after every response, because ticket counts and mileage may
            // have changed which currency the premium label shows.
            SetPriceLabels();

            if (response.GachaSubInfo != null)
            {
                _gachaSubInfo = response.GachaSubInfo;
                SetRoleButtons();
                SetPremuimSaleButton();
            }

            if (buildBattleResultComponent && response.UserRewardInfo != null)
            {
                BuildBattleResultComponent(response.UserRewardInfo.AddedCardInfos, response.UserRewardInfo.AddedItemDatas,
                    response.Role, response.MileageIndex, response.LastBonusIndex);
            }
            else if(response.UserRewardInfo != null && response.UserRewardInfo.AddedItemDatas != null)
            {
                // When no result screen is built, the items that are RewardItemData are kept for
                // ShowTokenPopup, which OnMoved calls when the scene is moved back to.
                _lastUserRewardItemList = new List<RewardItemData>();

                foreach (var ud in response.UserRewardInfo.AddedItemDatas)
                {
                    var rd = ud as RewardItemData;
                    if (rd != null)
                    {
                        _lastUserRewardItemList.Add(rd);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mileage counts as full once Vp reaches a single Mileage_Cost, not the gauge maximum.
    /// </summary>
    bool IsMileageFull()
    {
        return PersistentScene.Static.AccountInfo.Vp >= PersistentScene.Static.CommonDataManager.CommonTableData.Mileage_Cost;
    }

    /// <summary>
    /// Picks the currency the premium single-draw label shows, in priority order. Mileage comes
    /// first. Gold comes next, only when the GoldTicket content is enabled and the user holds any.
    /// Normal cube tickets come third, and otherwise None.
    /// </summary>
    Gacha.TicketType GetTicketType()
    {
        if (IsMileageFull())
        {
            return Gacha.TicketType.Mileage;
        }


        if (PersistentScene.Static.EnableContentDataManager.GetData().GoldTicket)
        {
            var goldTicketCount = PersistentScene.Static.UserItemInfoList.GetItemCount(GoldTicketItemNumber);

            if (goldTicketCount > 0)
            {
                return Gacha.TicketType.Gold;
            }
        }
        
        var normalTicketCount = PersistentScene.Static.UserItemInfoList.GetItemCount(CubeTicketItemNumber);

        if (normalTicketCount > 0)
        {
            return Gacha.TicketType.Normal;
        }

        return Gacha.TicketType.None;
    }

    void OnClickNormal()
    {
        var popupMessage = string.Empty;
        
        // The confirm text shows the FP cost of one friendship draw; the ×10 variant below shows
        // ten times that, e.g. 200 becomes 2000.
        var fpCost = PersistentScene.Static.CommonDataManager.CommonTableData.Friend_Fp_FriendshipGacha * 1;
        popupMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_FP_CONFIRM, "fp", fpCost);

        PersistentScene.Static.ShowConfirmPopup(popupMessage, () => { RequestGacha(Gacha.GachaType.FriendShip); });
    }

    void OnClickNormal10()
    {
        var popupMessage = string.Empty;

        var fpCost = PersistentScene.Static.CommonDataManager.CommonTableData.Friend_Fp_FriendshipGacha * 10;
        popupMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.GACHA_FP_CONFIRM, "fp", fpCost);

        PersistentScene.Static.ShowConfirmPopup(popupMessage, () => { RequestGacha(Gacha.GachaType.FriendShip10); });
    }

    void OnClickPremium()
    {
        // Starts the premium single-draw chain at the mileage step, with the plain cash draw
        // allowed at the end.
        RequestPremiumNormal(Gacha.TicketType.Mileage, true);
    }

    /// <summary>
    /// Offers each way to pay for one premium draw in turn: mileage, gold ticket, cube ticket, then
    /// cash. Declining a popup re-enters with the next ticket type. processNormalCash decides
    /// whether the cash offer appears when no ticket applies.
    /// </summary>
    void RequestPremiumNormal(Gacha.TicketType ticketType, bool processNormalCash)
    {
        if (ticketType == Gacha.TicketType.Mileage)
        {
            if (IsMileageFull())
            {
                var popupMessage = UtilityLocalize.GetClientTextMessage(
                    ClientTextKey.MessageKey.GACHA_CASH_CONFIRM_WITH_MILEAGE,
                    "cash",
                    _premiumGachaPrice);

                PersistentScene.Static.ShowConfirmPopup(popupMessage, () => { RequestGacha(Gacha.GachaType.Premium); },
                    () =>
                    {
                        // After declining the mileage draw, the chain goes on to tickets but never
                        // offers a plain cash draw.
                        RequestPremiumNormal(Gacha.TicketType.Gold, false);
                    });

                return;
            }

            // Without full mileage, the chain drops to the gold step at once and keeps its cash
            // option.
            ticketType = Gacha.TicketType.Gold;
        }

        if (ticketType == Gacha.TicketType.Gold)
        {
            // This step checks only the gold ticket count. It does not look at the content flag
            // that GetTicketType uses.
            var goldTicket = PersistentScene.Static.UserItemInfoList.GetItemCount(GoldTicketItemNumber);

            if (goldTicket > 0)
            {
                var popupMessage = UtilityLocalize.GetClientTextMessage(
                    ClientTextKey.MessageKey.GACHA_CUBE_GOLD_TICKET_CONFIRM);

                // The draw request names the gold ticket item. Declining moves on to the cube
                // ticket step with the same cash setting.
                PersistentScene.Static.ShowConfirmPopup(popupMessage,
                    () => { RequestGacha(Gacha.GachaType.Premium, GachaRoleType.None, GoldTicketItemNumber); },
                    () =>
                    {
                        RequestPremiumNormal(Gacha.TicketType.Normal, processNormalCash);
                    });

                return;
            }

            ticketType = Gacha.TicketType.Normal;
        }

        if (ticketType == Gacha.TicketType.Normal)
        {
            var normalTicket = PersistentScene.Static.UserItemInfoList.GetItemCount(CubeTicketItemNumber);

            if(normalTicket > 0)
            {
                var popupMessage = UtilityLocalize.GetClientTextMessage(
                    ClientTextKey.MessageKey.GACHA_CUBE_TICKET_CONFIRM);

                // The cube-ticket popup has no decline path, so the chain ends here when the user
                // holds cube tickets.
                PersistentScene.Static.ShowConfirmPopup(popupMessage, () =>
                {
                    RequestGacha(Gacha.GachaType.Premium, GachaRoleType.None, CubeTicketItemNumber);
                });

                return;
            }

            ticketType = Gacha.TicketType.None;
        }

        // Reached only with no usable tickets. It offers the plain cash draw unless the user came
        // here by declining mileage.
        if(ticketType == Gacha.TicketType.None && processNormalCash)
        {
            var popupMessage = UtilityLocalize.GetClientTextMessage(
                    ClientTextKey.MessageKey.GACHA_CASH_CONFIRM,
                    "cash",
                    _premiumGachaPrice);

            PersistentScene.Static.ShowConfirmPopup(popupMessage, () => { RequestGacha(Gacha.GachaType.Premium); });
        }
    }

    void OnClickPremium11()
    {
        var popupMessage = string.Empty;

        // The 11-draw confirm shows the current 11-draw price. The message variant mentions
        // mileage when IsMileageFull is true.
        var cashCost2 = _premium11GachaPrice;

        if (IsMileageFull())
        {
            popupMessage = UtilityLocalize.GetClientTextMessage(
                ClientTextKey.MessageKey.GACHA_CASH_CONFIRM_WITH_MILEAGE,
                "cash",
                cashCost2);
        }
        else
        {
            popupMessage = UtilityLocalize.GetClientTextMessage(
                ClientTextKey.MessageKey.GACHA_CASH_CONFIRM,
                "cash",
                cashCost2);
        }
        
        PersistentScene.Static.ShowConfirmPopup(popupMessage, () => { RequestGacha(Gacha.GachaType.Premium11); });
    }

    /// <summary>
    /// Same price and popup choice as OnClickPremium11. The confirmed action opens a draw room
    /// rather than drawing directly.
    /// </summary>
    void OnClickRoom()
    {
        var popupMessage = string.Empty;

        var cashCost2 = _premium11GachaPrice;

        if (IsMileageFull())
        {
            popupMessage = UtilityLocalize.GetClientTextMessage(
                ClientTextKey.MessageKey.GACHA_CASH_CONFIRM_WITH_MILEAGE,
                "cash",
                cashCost2);
        }
        else
        {
            popupMessage = UtilityLocalize.GetClientTextMessage(
                ClientTextKey.MessageKey.GACHA_CASH_CONFIRM,
                "cash",
                cashCost2);
        }
        
        PersistentScene.Static.ShowConfirmPopup(popupMessage, () => { RequestMakeRoom(); });
    }

    /// <summary>
    /// Creates the user's own draw room and joins it. On success, the show scene's VP list is
    /// prepared first, then the scene moves, and only after that is the draw response applied.
    /// </summary>
    void RequestMakeRoom(GachaRoleType cardRole = GachaRoleType.None)
    {
        var request = new Shared.GachaRoom.Create.Request
        {
            Role = cardRole
        };

        PersistentScene.RequestToServer<Shared.GachaRoom.Create.Request, Shared.GachaRoom.Create.Response>(request,
        response =>
        {
            // 방 생성 처리 -> 방에 들어감 -> 방 나감에 처리되는 로직 수행

            PersistentScene.Static.GachaDataManager.ProcessVpValue.Clear();
            // The show scene reads ProcessVpValue, so it is replaced by the server's list. When
            // the list is empty it holds just the current Vp, leaving at least one entry.
            PersistentScene.Static.GachaDataManager.ProcessVpValue.AddRange(response.GachaResponse.ProcessVpList);

            if(PersistentScene.Static.GachaDataManager.ProcessVpValue.Count <= 0)
            {
                PersistentScene.Static.GachaDataManager.ProcessVpValue.Add(PersistentScene.Static.AccountInfo.Vp);
            }
            
            // The user joins their own room, found by their own login id.
            GachaShowScene.RequestJoinGachaRoom(
                PersistentScene.Static.AccountInfo.LoginId,
                joinError =>
                {
                    if (string.IsNullOrEmpty(joinError))
                    {
                        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeGachaShow, true);
                        // Called after MoveScene with result building and gauge refresh both off.
                        // Cards and stats are still recorded, and reward items wait for the token
                        // popup on return.
                        HandleGachaResponse(
                            response.GachaResponse,
                            false, false);
                    }
                    else
                    {
                        PersistentScene.Static.ShowErrorPopup(joinError, null);
                    }
                },
                true);
        },
        response =>
        {
            // Only the UpdateGacha error is handled here. It applies the attached draw response to
            // refresh prices and sub info without any result screen; other errors get nothing from
            // this handler.
            if(response.ErrorCode == Shared.GachaRoom.Create.ErrorCode.UpdateGacha)
            {
                HandleGachaResponse(response.GachaResponse, false);
                return;
            }
        });
    }

    void OnClickPremiumSale()
    {
        // An error is shown when no sale exists or none is left. Otherwise the confirm names the
        // sale cost and the remaining count.
        if (_gachaSubInfo.Count <= 0 || _gachaSubInfo.LeftCount <= 0)
        {
            var message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.PREMIUM_SALE_NO_COUNT_EXIST);
            PersistentScene.Static.ShowErrorPopup(message, null);
        }
        else
        {
            var messageKey = ClientTextKey.MessageKey.PREMIUM_SALE_CONFIRM;
            if (IsMileageFull())
            {
                messageKey = ClientTextKey.MessageKey.PREMIUM_SALE_CONFIRM_MILEAGE;
            }

            // The count phrase is localized first and then placed inside the confirm message.
            var ectCount = UtilityLocalize.GetClientTextMessage(
                ClientTextKey.MessageKey.PREMIUM_SALE_COUNT,
                "count",
                _gachaSubInfo.LeftCount);

            var popupMessage = UtilityLocalize.GetClientTextMessage(
                messageKey,
                "cost",
                _gachaSubInfo.Cash,
                "count",
                ectCount);

            PersistentScene.Static.ShowConfirmPopup(popupMessage, () => { RequestGacha(Gacha.GachaType.PremiumSale); });
        }
    }

    void OnClickPremiumRole11()
    {
        // Both role entry points share ProcessRoleGacha's checks. One draws directly, the other
        // opens a room, each with the current role type.
        ProcessRoleGacha(() => { RequestGacha(Gacha.GachaType.Premium11, _gachaSubInfo.RoleType); });
    }

    void OnClickOpenPremiumRole11()
    {
        ProcessRoleGacha(() => { RequestMakeRoom(_gachaSubInfo.RoleType); });
    }

    void OnClickOpenProbability()
    {
        var popup = GetProbabiltyComponent();

        if (null == popup)
        {
            return;
        }

        // The popup is given the probability data from the common table; if no component is found,
        // nothing happens.
        popup.ShowPopup(PersistentScene.Static.CommonDataManager.CommonTableData.GaCha_Probability);
    }

    /// <summary>
    /// Chooses the confirm text for a role draw and runs onConfirm if the user accepts. With
    /// CountRole at 0 or less it still offers the draw, using the no-sale messages. With a sale
    /// that has no draws left, it shows an error and stops. The price shown is always the role
    /// 11-draw price.
    /// </summary>
    void ProcessRoleGacha(Action onConfirm)
    {
        ClientTextKey.MessageKey messageKey;
        if (_gachaSubInfo.CountRole <= 0)
        {
            messageKey = IsMileageFull()
                ? ClientTextKey.MessageKey.ROLE_GACHA_COST_CONFIRM_MILEAGE_SALE_DISABLE
                : ClientTextKey.MessageKey.ROLE_GACHA_COST_CONFIRM_SALE_DISABLE;
        }
        else if (_gachaSubInfo.LeftCountRole <= 0)
        {
            var message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.ROLE_GACHA_COUNT_NO_COUNT_EXIST);
            PersistentScene.Static.ShowErrorPopup(message, null);
            return;
        }
        else
        {
            messageKey = IsMileageFull()
                ? ClientTextKey.MessageKey.ROLE_GACHA_COST_CONFIRM_MILEAGE
                : ClientTextKey.MessageKey.ROLE_GACHA_COST_CONFIRM;
        }

        var ectCount = UtilityLocalize.GetClientTextMessage(
            ClientTextKey.MessageKey.PREMIUM_SALE_COUNT,
            "count",
            _gachaSubInfo.LeftCountRole);

        var popupMessage = UtilityLocalize.GetClientTextMessage(
            messageKey,
            "cost",
            _premiumRole11GachaPrice,
            "count",
            ectCount);

        PersistentScene.Static.ShowConfirmPopup(popupMessage, onConfirm);
    }

    void SetPageIconAs(int modeIndex)
    {
        if (GachaGameObjects.PageIcons == null)
        {
            return;
        }

        // Icons without a UIWidget are skipped, not treated as an error.
        for (var i = 0; i < GachaGameObjects.PageIcons.Length; ++i)
        {
            var widget = GachaGameObjects.PageIcons[i].GetComponent<UIWidget>();

            if (widget == null)
            {
                continue;
            }

            widget.color = i == modeIndex ? Color.white : GachaGameObjects.PageIconDisableColor;
        }
    }

    void InitPageMode()
    {
        if (GachaGameObjects.PagePanel == null)
        {
            return;
        }

        if (GachaGameObjects.Pages == null)
        {
            return;
        }

        // The snapper is given pages from the Auction index up to the last page; with four pages
        // that is 0 to 3.
        GachaGameObjects.PageDragSnapper.Init((int)PageIndex.Auction, GachaGameObjects.Pages.Length - 1);

        // The auction button stays disabled until a room check reports progress data.
        GachaGameObjects.AuctionGachaButton.SetButtonEnable(false);
    }

    void UpdatePageMode()
    {
        SetPageIconAs(GachaGameObjects.PageDragSnapper.CurrentPage);
    }

    void SetPriceLabels()
    {
        var ectFp = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.STAT_FP);
        var ectCash = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.STAT_CASH);

        // 단차 * 위치에 따라서 뽑기의 재화가 변경될 수 있다.
        switch (GetTicketType())
        {
            // Ticket draws show "1" plus the ticket name. Mileage and None fall to the default and
            // show the cash price.
            case Gacha.TicketType.Gold:
                var ectGoldTicket = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.STAT_TICKET_GOLD);
                UIHelper.SetUiLabelText(GachaGameObjects.PremiumPriceLabel, string.Format("{0} {1}", 1, ectGoldTicket));
                break;
            case Gacha.TicketType.Normal:
                var ectTicket = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.STAT_TICKET);
                UIHelper.SetUiLabelText(GachaGameObjects.PremiumPriceLabel, string.Format("{0} {1}", 1, ectTicket));
                break;
            default:
                UIHelper.SetUiLabelText(GachaGameObjects.PremiumPriceLabel, string.Format("{0} {1}", _premiumGachaPrice, ectCash));
                break;
        }

        // The 11-draw label always shows cash, whatever tickets are held.
        UIHelper.SetUiLabelText(GachaGameObjects.Premium11PriceLabel, string.Format("{0} {1}", _premium11GachaPrice, ectCash));

        UIHelper.SetUiLabelText(GachaGameObjects.NormalPriceLabel,
            string.Format("{0} {1}",PersistentScene.Static.CommonDataManager.CommonTableData.Friend_Fp_FriendshipGacha, ectFp));

		// The ten-draw FP label is ten single costs, matching OnClickNormal10's confirm text.
		UIHelper.SetUiLabelText(GachaGameObjects.Normal10PriceLabel,
            string.Format("{0} {1}", PersistentScene.Static.CommonDataManager.CommonTableData.Friend_Fp_FriendshipGacha * 10, ectFp));
    }

    void SetRoleButtons()
    {
        // Both role components get the same sub info and role price, so the direct and room
        // variants always show matching values.
        GachaGameObjects.RoleGachaComponent.SetRole(_gachaSubInfo, _premiumRole11GachaPrice);
        GachaGameObjects.RoleGachaRoomComponent.SetRole(_gachaSubInfo, _premiumRole11GachaPrice);
    }

    void SetPremuimSaleButton()
    {
        // The whole sale button hides when the server reports no sale. Otherwise its enabled state
        // follows whether any sale draws are left.
        var enable = _gachaSubInfo.Count > 0;

        UIHelper.EnableGameObject(GachaGameObjects.PremiumSaleButton, enable);

        if (!enable)
        {
            return;
        }

        var enableButton = _gachaSubInfo.LeftCount > 0;

        GachaGameObjects.PremiumSaleButton.SetButtonEnable(enableButton);

        var cost = _gachaSubInfo.Cash;

        var ectCash = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.STAT_CASH);

        var ectCount = UtilityLocalize.GetClientTextMessage(
            ClientTextKey.MessageKey.PREMIUM_SALE_COUNT,
            "count",
            _gachaSubInfo.LeftCount);

        UIHelper.SetUiLabelText(GachaGameObjects.EnablePremiumSaleCountLabel, ectCount);

        UIHelper.SetUiLabelText(GachaGameObjects.EnablePremiumSaleCostLabel, string.Format("{0} {1}", cost, ectCash));

        // The enabled and disabled variants get identical text, so whichever state shows has
        // current values.
        UIHelper.SetUiLabelText(GachaGameObjects.DisablePremiumSaleCountLabel, ectCount);

        UIHelper.SetUiLabelText(GachaGameObjects.DisablePremiumSaleCostLabel, string.Format("{0} {1}", cost, ectCash));
    }

    void SetGachaBackgroundImage(string url, GameObject page)
    {
        var notice = new GameNotice
        {
            BannerUrl = url
        };

        // The banner texture loads asynchronously. A null texture leaves the page as it was.
        notice.LoadBannerTexture(t =>
        {
            if (t == null)
            {
                return;
            }

            // Any NGUIAssetBundleConverter on the page is unloaded and destroyed before the
            // downloaded texture goes on its UITexture.
            var old = page.GetComponent<NGUIAssetBundleConverter>();

            if (old != null)
            {
                old.Unload(true);
                Destroy(old);
            }

            var uite = page.GetComponent<UITexture>();

            if (uite != null)
            {
                uite.mainTexture = t;
            }
        });
    }

    /// <summary>
    /// Static so it works before the scene exists. It uses item 214's cash price when that is
    /// positive, and 5 otherwise, including when PersistentScene.Static is null.
    /// </summary>
    public static int GetPremiumGachaCashCost()
    {
        if (PersistentScene.Static != null)
        {
            var itemData = PersistentScene.Static.ItemDataManager.GetItemData(CubeCashItemNumber);

            if (itemData != null && itemData.Cash > 0)
            {
                return itemData.Cash;
            }
        }

        return DefaultPremiumGachaCashCost;
    }

    int _cardNoforFake;

    /// <summary>
    /// Points the premium button at a tutorial handler. A positive card number plays a local fake
    /// draw of that card; zero or less shows the not-enough-cash error.
    /// </summary>
    public void OverrideButtonMsgForTutorial(int cardNo)
    {
        _cardNoforFake = cardNo;

        if (cardNo > 0)
            UIHelper.RegisterUIButtonHandler(GachaGameObjects.PremiumButton, gameObject, FakeGetCard);
        else
            UIHelper.RegisterUIButtonHandler(GachaGameObjects.PremiumButton, gameObject, YouHaveNoStone);
    }

    //카드뽑기연출을 흉내냄
    void FakeGetCard()
    {
        // Takes at most one owned card with the tutorial card number. If none is owned, the result
        // screen gets an empty card list.
        List<UserCardInfo> ls1 = new List<UserCardInfo>();

        List<UserItemData> ls2 = new List<UserItemData>();

        foreach ( var c in PersistentScene.Static.UserCardInfoList)
        {
            if (c.CardNumber == _cardNoforFake)
            {
                ls1.Add(c);
                break;
            }
        }

        var c1 = PersistentScene.Static.AccountInfo.Cash;
        var c2 = PersistentScene.Static.AccountInfo.FreeCash;
        
        // Deducts the premium price locally, free cash first. Price 30 with 50 free leaves 20
        // free. Price 30 with 10 free and 100 cash leaves 80 cash and 0 free. No server request is
        // made.
        if (_premiumGachaPrice <= PersistentScene.Static.AccountInfo.FreeCash)
        {
            PersistentScene.Static.SetStat(StatType.FreeCash, c2 - _premiumGachaPrice);
        }
        else
        {
            PersistentScene.Static.SetStat(StatType.Cash, c1 - (_premiumGachaPrice - c2));
            PersistentScene.Static.SetStat(StatType.FreeCash, 0);
        }
        
        // _gacha11ResultList is left untouched, so closing this result takes the single-card close
        // path.
        BuildBattleResultComponent(ls1, ls2);
    }

    void YouHaveNoStone()
    {
        var popupMessage = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.SHOP_BUY_NOT_ENOUGH_CASH, null); 
                                   
        PersistentScene.Static.ShowErrorPopup(popupMessage, null);
    }
    
    /// <summary>
    /// === gacha-서버응답 후처리 ===
    /// userCardInfos : 이번에 모은 카드 정보
    /// userItemDatas : 이번에 모은 기타정보(대표적으로 Bonus)
    /// </summary>
    /// <param name="userCardInfos"></param>
    /// <param name="userItemDatas"></param>
    public void BuildBattleResultComponent(
        IEnumerable<UserCardInfo> userCardInfos,
        IEnumerable<UserItemData> userItemDatas,
        GachaRoleType role = GachaRoleType.None,
        int mileageIndex = -1,
        int lastBonusIndex = -1)
    {
        // Nothing is shown when both lists are null. Otherwise reward items are staged for the
        // token popup that follows the close.
        if (userCardInfos == null && userItemDatas == null)
        {
            return;
        }

        _lastUserRewardItemList = new List<RewardItemData>();

        if (userItemDatas != null)
        {
            foreach (var ud in userItemDatas)
            {
                var rd = ud as RewardItemData;
                if (rd != null)
                {
                    _lastUserRewardItemList.Add(rd);
                }
            }
        }

        // Covers the scene UI until OnClickBattleResult or OnCloseGachaResult hides the cover.
        UIHelper.EnableGameObject(GachaGameObjects.CoverAllUiObject, true);

        PersistentScene.Static.CommonPrefabUIManager.CreateBattleResultComponent(
            component =>
            {
                // Inside the creation callback the common UI is disabled and the scene anchor is
                // registered as disabled before the reward scene starts.
                PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;

                component.DisabledUiAnchorList.Add(PersistentScene.Static.UIAnchor);
                component.AddGachaRewardScene(userCardInfos, role, mileageIndex, lastBonusIndex);
                
                // OnClickBattleResult serves as the close function and is also the second callback
                // given to CreateBattleResultComponent.
                component.OnClickCloseFunc = OnClickBattleResult;
                component.Started = true;
            }, OnClickBattleResult);
    }

    void OnClickBattleResult()
    {
        // One card or none means no summary is needed, so the UI is torn down. With more, e.g. 11
        // from an 11-draw, the card list screen follows.
        if(_gacha11ResultList.Count <= 1)
        {
            _gacha11ResultList.Clear();

            PersistentScene.Static.CommonPrefabUIManager.DestroyUi();

            UIHelper.EnableGameObject(GachaGameObjects.CoverAllUiObject, false);
        }
        else
        {
            BuildGachaResultComponent();
        }

        // Runs on both paths, so a token reward is announced right after the first result screen
        // closes.
        ShowTokenPopup(ref _lastUserRewardItemList);
    }

    void BuildGachaResultComponent()
    {
        // The same threshold as OnClickBattleResult; a stray call with one card just clears the
        // queue.
        if (_gacha11ResultList.Count <= 1)
        {
            _gacha11ResultList.Clear();
            return;
        }

        UIHelper.EnableGameObject(GachaGameObjects.CoverAllUiObject, true);

        PersistentScene.Static.CommonPrefabUIManager.CreateGachaResultComponent(
            component =>
            {
                component.OnCloseAction = OnCloseGachaResult;

                // The list is handed to BuildCardList before it is cleared, and the next draw
                // starts with an empty queue.
                component.BuildCardList(_gacha11ResultList);
                _gacha11ResultList.Clear();
            }, OnCloseGachaResult);
    }

    private void OnCloseGachaResult()
    {
        // Final teardown for the multi-card summary: the common UI is destroyed and the scene
        // cover is lifted.
        PersistentScene.Static.CommonPrefabUIManager.DestroyUi();

        UIHelper.EnableGameObject(GachaGameObjects.CoverAllUiObject, false);
    }
}
