/*
 * Drives an auction-style gacha screen. It polls the server for the current event and round, draws
 * the reward list and progress, and sends cube purchases paid with cash, tickets or mileage.
 * SetupData sends the check request. On success it stores the snapshot, schedules the next check
 * and calls InitilzeUi, which rebuilds buttons, labels and reward thumbnails. Update runs each
 * frame: it animates the purchase banner, delays the reward notice, counts down, reloads at
 * _nextCheckTime and attempts a refresh every 15 seconds through OnClickRefresh. Purchase checks
 * limits and funds, confirms with popups and calls RequestPurchase, whose success reloads through
 * SetupData.
 */
using Shared;
using Shared.DataClass;
using Shared.Helper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static PersistentScene;

/// <summary>
/// Scene component. Its fields hold the last server snapshot and the timers that Update compares
/// against DateTime.Now.
/// </summary>
public class AuctionGachaScene : BaseScene
{
    /// <summary>
    /// Update compares this against the milliseconds elapsed since _checkAutoRefreshMs. 15000 ms
    /// means a refresh attempt about every 15 seconds, even when nothing else triggers one.
    /// </summary>
    public const int AutoRefreshIntervalMs = 15000;

    /// <summary>
    /// Inspector-assigned references. Awake and the UI methods use them directly, so each one they
    /// touch must be assigned in the scene.
    /// </summary>
    public GameObjectContainer GameObjects;

    /// <summary>
    /// Serializable, so Unity shows and saves the nested references in the inspector as part of
    /// this component.
    /// </summary>
    [Serializable]
    public class GameObjectContainer
    {
        public UILabel CashOwnedLabel;
        public UILabel TicketOwnedLabel;

        public GameObject Purchase1Button;
        public UILabel Cost1Label;
        public GameObject Purchase1Disabled;
        public GameObject Purchase1Enabled;

        public GameObject Purchase5Button;
        public UILabel Cost5Label;
        public GameObject Purchase5Disabled;
        public GameObject Purchase5Enabled;

        public GameObject Purchase10Button;
        public UILabel Cost10Label;
        public GameObject Purchase10Disabled;
        public GameObject Purchase10Enabled;

        public GameObject BackButton;

        public GameObject Purchase1TicketButton;
        public GameObject Purchase1TicketDisabled;
        public GameObject Purchase1TicketEnabled;
        public UILabel TicketCountLabel;

        public GameObject Purchase5TicketButton;
        public GameObject Purchase5TicketDisabled;
        public GameObject Purchase5TicketEnabled;

        public GameObject Purchase10TicketButton;
        public GameObject Purchase10TicketDisabled;
        public GameObject Purchase10TicketEnabled;

        /// <summary>
        /// Indexed by rarity. InitilzeUi clamps a reward's rarity to Length - 1 and clones the
        /// entry at that index. Rewards with rarity 0 or less are skipped, so entry 0 is never
        /// drawn.
        /// </summary>
        public AuctionGachaRewardTemplateComponent[] RewardTemplate;
        /// <summary>
        /// Slots are filled in order by drawn rewards. Only the first min(Rewards.Length,
        /// RewardPosition.Length) rewards are considered.
        /// </summary>
        public Transform[] RewardPosition;
        public UILabel RoundPreLabel;
        public UILabel RoundPostLabel;
        public UILabel RoundValueLabel;

        public UILabel ListTitleLabel;
        public UILabel FirstRoundBarLabel;
        public UILabel SecondRoundBarLabel;
        public UILabel RemainingTimeLabel;
        public UILabel MyCountLabel;
        public UIButtonController RefreshButton;
        public GameObject RemainingBackSprite;
        public UILabel RemainingTextLabel;
        public UILabel RemainingValueLabel;
        public float RefreshButtonOffset;

        public GameObject BuyItemPanel;
        public UILabel BuyItemLabel;
        /// <summary>
        /// Total banner time in seconds. Awake halves it into _itemBuyShowHalfDuration, with a
        /// floor of 0.1.
        /// </summary>
        public float BuyItemShowDuration;
        /// <summary>
        /// Vertical distance the banner rises over its full show time. It reaches half this
        /// distance at the midpoint.
        /// </summary>
        public float BuyItemShowOffset;

        public UISlider MileageFirstSlider;
        public UISlider MileageSecondSlider;
        public GameObject MileageFlasherObject;
        public GameObject[] MileageEffectObjects;
    }

    /// <summary>
    /// None until the first successful check. After that it is Round or Pause, copied from
    /// _progressData.Pause. Pause disables every purchase size and changes the round labels.
    /// </summary>
    private enum State
    {
        None,
        Round,
        Pause,
    }

    /// <summary> 天井カードリストデータ </summary>
    private List<AuctionGachaRewardProgressData> _progressRewardData = new List<AuctionGachaRewardProgressData>(); // 天井カードリストデータ

    /// <summary> 更新ボタン可能フラグ </summary>
    private bool _isRefreshable = true; // 更新ボタン可能フラグ

    /// <summary> 競り情報更新の終了時間 </summary>
    private System.DateTime _auctionGachaEndTime = System.DateTime.MinValue; // 競り情報更新の終了時間

    /// <summary> リストのカードを更新する時間 </summary>
    private System.DateTime _nextCheckTime = System.DateTime.MinValue; // リストのカードを更新する時間
    /// <summary>
    /// Moment after which Update shows the reward notice and calls RequestRewardInfo. It is set one
    /// second after AuctionGachaRewardRequest is seen.
    /// </summary>
    private System.DateTime _rewardCheckTime = System.DateTime.MinValue;

    /// <summary> リスト更新中フラグ </summary>
    private bool _isProcessingSetup; // リスト更新中フラグ

    /// <summary> テンプレートの生成 </summary>
    private List<AuctionGachaRewardTemplateComponent> _templateComponents = new List<AuctionGachaRewardTemplateComponent>(); // テンプレートの生成

    /// <summary> 自動更新の時間 </summary>
    private long _checkAutoRefreshMs; // 自動更新の時間

    /// <summary>
    /// -1 marks no value. SetupData's success path compares these with the current id and round to
    /// decide whether to raise a card list refresh after a purchase.
    /// </summary>
    private int _prevEventId = -1;
    private int _prevRound = -1;

    /// <summary>
    /// Copy of the reward array last used to build thumbnails. CheckRewardValid compares against it
    /// to choose between rebuilding and reusing _templateComponents.
    /// </summary>
    private List<AuctionGachaReward> _prevAuctionGachaReward = new List<AuctionGachaReward>();

    private AuctionGachaData _auctionGachaData;
    private AuctionGachaProgressData _progressData;
    /// <summary>
    /// Both counts come from the last check, and InitilzeUi shows their sum in MyCountLabel.
    /// </summary>
    private int _purchasedCubeCount;
    private int _mileageCubeCount;
    /// <summary>
    /// Event id and round from the last successful check. Every purchase request sends them.
    /// </summary>
    private int _clientCurrentId = 0;
    private int _clientCurrentRound = 0;

    private State _gachaState = State.None;

    /// <summary>
    /// Price of one cube; the 5 and 10 cube prices are multiples of it. It starts from the premium
    /// gacha cost and is replaced whenever a response reports a positive Cost1Price.
    /// </summary>
    private int _cost1Price;

    /// <summary>
    /// _buyCube becomes true on the first successful purchase and is not reset here. _rewardCheck
    /// marks a pending reward notice that Update waits on.
    /// </summary>
    private bool _buyCube = false;
    private bool _rewardCheck = false;

    /// <summary>
    /// Pulses the remaining label between yellow and red. It is enabled only for the lowest
    /// progress tier.
    /// </summary>
    private TweenColor _remainingLabelTweenColor;

    // Buy Cube 표시
    private bool _itemBuyShow = false;
    /// <summary>
    /// Start of the current banner show; UpdateBuyItemPanel measures elapsed time from here.
    /// </summary>
    private DateTime _itemBuyShowTime = DateTime.MinValue;
    private float _itemBuyShowHalfDuration = 0.1f;
    /// <summary>
    /// Ticket count cached by InitializePurchaseButtons. Purchase reads it to choose between a
    /// ticket and a cash confirmation.
    /// </summary>
    private int _ticketItemCount = 0;

    #region Callback

    /// <summary>
    /// NotExist shows the message and, when the popup closes, returns to the previous scene. Any
    /// other error shows the message and leaves the scene as it is.
    /// </summary>
    private static PersistentScene.OnResponseFail<PurchaseAuctionGacha.Response> OnApiPurchaseAuctionGachaResponseFail = response =>
    {
        switch (response.ErrorCode)
        {
            case PurchaseAuctionGacha.ErrorCode.NotExist:
                string noExistsMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                Static.ShowErrorPopup(noExistsMessage, () =>
                {
                    Static.SceneMoveManager.MoveToPrevScene();
                });
                break;

            default:
                string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                Static.ShowErrorPopup(message);
                break;
        }
    };

    /// <summary>
    /// Static, so it can run after this scene is gone. It returns early while a scene move is in
    /// progress or when another scene is active. Nothing is shown unless RewardInfo and
    /// RewardTokenInfo are both non-empty.
    /// </summary>
    private static PersistentScene.OnResponseSuccess<GetAuctionGachaReward.Response> OnApiGetAuctionGachaRewardResponseSuccess = response =>
    {
        if (Static.SceneMoveManager.IsSceneMoving)
        {
            return;
        }

        if (Static.SceneMoveManager.CurrentSceneType != SceneType.LandscapeAuctionGacha)
        {
            return;
        }

        if (!string.IsNullOrEmpty(response.RewardInfo) &&
            !string.IsNullOrEmpty(response.RewardTokenInfo))
        {
            var getCardList = new List<UserCardInfo>();
            // RewardTokenInfo is read as an item id and a count separated by a bar. For a value
            // such as 12|3, item 12 is looked up and its name is shown with count 3. Any other
            // number of parts shows nothing, and a non-numeric part makes Convert.ToInt32 throw.
            var splitInfo = response.RewardTokenInfo.Split('|');

            if (splitInfo.Length == 2)
            {
                var itemId = Convert.ToInt32(splitInfo[0]);
                var itemCount = Convert.ToInt32(splitInfo[1]);

                // An id of zero or less, or one unknown to ItemDataManager, is skipped without a
                // message.
                if (itemId > 0)
                {
                    ItemData item = Static.ItemDataManager.GetItemData(itemId);
                    if (item != null)
                    {
                        string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_TOKEN_REWARD,
                                                                                "token", item.Name,
                                                                                "count", itemCount);
                        Static.ShowErrorPopup(message);
                    }
                }
            }
        }
    };
    /// <summary>
    /// Failures of the reward request are ignored.
    /// </summary>
    private static PersistentScene.OnResponseFail<GetAuctionGachaReward.Response> OnApiGetAuctionGachaRewardResponseFail = response =>
    {
    };

    #endregion Callback

    #region MonoBehaviour methods

    private void Awake()
    {
        // Starting price before any server data. SetupData and RequestPurchase overwrite it when
        // the server reports a positive Cost1Price.
        _cost1Price = GachaScene.GetPremiumGachaCashCost();

        BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);

        // ボタンを登録
        UIHelper.RegisterUIButtonHandler(GameObjects.Purchase1Button, gameObject, this.OnClickPurchase1);
        UIHelper.RegisterUIButtonHandler(GameObjects.Purchase5Button, gameObject, this.OnClickPurchase5);
        UIHelper.RegisterUIButtonHandler(GameObjects.Purchase10Button, gameObject, this.OnClickPurchase10);
        // Ticket buttons share the cash handlers. Purchase decides between ticket and cash from
        // _ticketItemCount.
        UIHelper.RegisterUIButtonHandler(GameObjects.Purchase1TicketButton, gameObject, this.OnClickPurchase1);
        UIHelper.RegisterUIButtonHandler(GameObjects.Purchase5TicketButton, gameObject, this.OnClickPurchase5);
        UIHelper.RegisterUIButtonHandler(GameObjects.Purchase10TicketButton, gameObject, this.OnClickPurchase10);
        UIHelper.RegisterUIButtonHandler(GameObjects.BackButton, gameObject, this.OnClickBack);
        // The handler is registered on the ButtonEnable object of the refresh controller.
        UIHelper.RegisterUIButtonHandler(GameObjects.RefreshButton.ButtonEnable, gameObject, this.OnClickRefresh);

        // Reuses an existing TweenColor on the remaining label or adds one. It is left disabled in
        // PingPong style until InitilzeUi turns it on for the lowest tier.
        TweenColor component = GameObjects.RemainingValueLabel.GetComponent<TweenColor>();
        if (null == component)
        {
            component = GameObjects.RemainingValueLabel.gameObject.AddComponent<TweenColor>();
        }
        _remainingLabelTweenColor = component;
        _remainingLabelTweenColor.enabled = false;
        _remainingLabelTweenColor.style = UITweener.Style.PingPong;

        // A BuyItemShowDuration of 1.0 gives 0.5. Zero or a negative value gives 0.1, which keeps
        // the divisor in UpdateBuyItemPanel above zero.
        _itemBuyShowHalfDuration = Math.Max(GameObjects.BuyItemShowDuration / 2.0f, 0.1f);

        // Baseline for the 15-second auto refresh in Update.
        _checkAutoRefreshMs = Shared.Helper.Time.ToTimeMs(DateTime.Now);

        // Clears any reward request raised before this scene started, so Update acts only on
        // requests raised while it runs.
        Static.SceneMoveManager.AuctionGachaRewardRequest = false;

        // The serialized templates stay hidden; InitilzeUi shows only clones made from them.
        foreach (AuctionGachaRewardTemplateComponent template in GameObjects.RewardTemplate)
        {
            UIHelper.EnableGameObject(template.gameObject, false);
        }

        UIHelper.EnableGameObject(GameObjects.BuyItemPanel, false);

        GameObjects.RefreshButton.SetButtonEnable(true);

        // Draws the mileage bars from the current AuctionVp before any server response arrives.
        SetupAuctionVpSlider();
    }

    private void Start()
    {
        // First check request. Awake has already hidden the templates and the banner, so nothing
        // stale shows while it is pending.
        SetupData();
    }

    private void Update()
    {
        // The banner animation runs first so it still advances on frames that return early after
        // SetupData.
        UpdateBuyItemPanel();

        // 경매 재료 구입 후 보상 관련
        if (Static.SceneMoveManager.AuctionGachaRewardRequest)
        {
            // Clearing the flag consumes the request. Another request within the second pushes
            // _rewardCheckTime back by a full second.
            Static.SceneMoveManager.AuctionGachaRewardRequest = false;

            _rewardCheck = true;
            _rewardCheckTime = DateTime.Now.AddMilliseconds(1000);
        }
        else if (_rewardCheck && DateTime.Now > _rewardCheckTime)
        {
            // Fires once, at least one second after the flag. It then asks the server for reward
            // details, and the static success handler shows any token reward.
            _rewardCheck = false;

            string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_RECV_REWARD);
            Static.ShowErrorPopup(message);

            RequestRewardInfo();
        }

        // 리스트 갱신 관련
        if (_auctionGachaData != null && _progressData != null)
        {
            // Clamped at zero, then split: 3725 seconds gives 01 : 02 : 05.
            int toEndSeconds = Math.Max(0, (int)((_auctionGachaEndTime - DateTime.Now).TotalSeconds));

            int hour = toEndSeconds / 3600;
            int min = (toEndSeconds % 3600) / 60;
            int sec = toEndSeconds % 60;

            string timeString = string.Format("{0:00} : {1:00} : {2:00}", hour, min, sec);
            UIHelper.SetUiLabelText(GameObjects.RemainingTimeLabel, timeString);

            // 30秒前で赤くして次のタイミングで戻す
            if (toEndSeconds < 30)
            {
                // Uses the milliseconds part (0 to 999) of the gap to _nextCheckTime. In the last
                // 30 seconds the label is red for about half of each second and white for the
                // rest, so it blinks.
                if ((_nextCheckTime - DateTime.Now).Milliseconds > 500)
                {
                    UIHelper.SetUiWidgetColor(GameObjects.RemainingTimeLabel, Color.red);
                }
                else
                {
                    UIHelper.SetUiWidgetColor(GameObjects.RemainingTimeLabel, Color.white);
                }
            }
            else
            {
                UIHelper.SetUiWidgetColor(GameObjects.RemainingTimeLabel, Color.white);
            }

            // リスト更新
            if (DateTime.Now > _nextCheckTime)
            {
                SetupData();
                return;
            }
        }
        else
        {
            // Without data, the countdown shows zero through Time.FormatString in white.
            string timeString = Shared.Helper.Time.FormatString(0);
            UIHelper.SetUiLabelText(GameObjects.RemainingTimeLabel, timeString);
            UIHelper.SetUiWidgetColor(GameObjects.RemainingTimeLabel, Color.white);
        }

        // 自動更新
        long currentTimeMs = Shared.Helper.Time.ToTimeMs(DateTime.Now);
        long elapsedMs = currentTimeMs - _checkAutoRefreshMs;
        if (elapsedMs >= AutoRefreshIntervalMs)
        {
            OnClickRefresh();
        }
    }

    private void UpdateBuyItemPanel()
    {
        if (!_itemBuyShow)
        {
            return;
        }

        // _itemBuyShowHalfDuration まで上にスライド
        // _itemBuyShowHalfDuration から _itemBuyShowHalfDuration*2 めで非表示

        var currentTime = DateTime.Now;
        // With a half duration of 0.5 s and an offset of 100: at 0.25 s, y = 25; at 0.75 s, y = 75
        // and alpha = 0.5; at 1.0 s the panel is hidden.
        var elapsedTime = (float)(currentTime - _itemBuyShowTime).TotalSeconds;

        // The rise is linear across both halves and reaches half the offset at the midpoint. Only
        // the second half fades.
        if (elapsedTime < _itemBuyShowHalfDuration)
        {
            var y = GameObjects.BuyItemShowOffset * elapsedTime / _itemBuyShowHalfDuration / 2.0f;
            GameObjects.BuyItemPanel.transform.localPosition = new Vector3(0.0f, y, 0.0f);
        }
        else if (elapsedTime < _itemBuyShowHalfDuration * 2.0f)
        {
            var y = GameObjects.BuyItemShowOffset * elapsedTime / _itemBuyShowHalfDuration / 2.0f;
            GameObjects.BuyItemPanel.transform.localPosition = new Vector3(0.0f, y, 0.0f);

            var alpha = 1.0f - ((elapsedTime - _itemBuyShowHalfDuration) / _itemBuyShowHalfDuration);
            UIHelper.SetUiWidgetAlpha(GameObjects.BuyItemPanel, alpha);
        }
        else
        {
            // Clearing the flag makes later calls return at once until SetItemBuyPanel starts a
            // new show.
            _itemBuyShow = false;
            UIHelper.EnableGameObject(GameObjects.BuyItemPanel, false);
        }
    }

    /// <summary>
    /// Maps AuctionVp onto two bars, each one Mileage_Auction_Cost wide. With a cost of 100 and a
    /// max of 300: 40 gives 0.4 and 0; 150 gives 1 and 0.5 with the flasher on; 300 or more fills
    /// both.
    /// </summary>
    private void SetupAuctionVpSlider()
    {
        float firstValue = 0.0f;
        float secondValue = 0.0f;
        bool effectView = false;
        if (Static.AccountInfo.AuctionVp >= Static.CommonDataManager.CommonTableData.Mileage_Auction_Max)
        {
            firstValue = 1.0f;
            secondValue = 1.0f;
            effectView = true;
        }
        else if (Static.AccountInfo.AuctionVp >= Static.CommonDataManager.CommonTableData.Mileage_Auction_Cost)
        {
            int mod = Static.AccountInfo.AuctionVp % Static.CommonDataManager.CommonTableData.Mileage_Auction_Cost;
            firstValue = 1.0f;
            secondValue = (float)mod / (float)Static.CommonDataManager.CommonTableData.Mileage_Auction_Cost;
            effectView = true;
        }
        else
        {
            int mod = Static.AccountInfo.AuctionVp;
            firstValue = (float)mod / (float)Static.CommonDataManager.CommonTableData.Mileage_Auction_Cost;
            secondValue = 0.0f;
        }

        UIHelper.SetUiSliderValue(GameObjects.MileageFirstSlider, firstValue);
        UIHelper.SetUiSliderValue(GameObjects.MileageSecondSlider, secondValue);
        UIHelper.EnableGameObject(GameObjects.MileageFlasherObject, effectView);
    }

    private void RefreshOwnedValues()
    {
        // stat
        Static.SetCashUiLabel(GameObjects.CashOwnedLabel, false);

        int itemCount = Static.UserItemInfoList.GetItemCount(15);
        if (itemCount > 0)
        {
            UIHelper.SetUiLabelText(GameObjects.TicketOwnedLabel, itemCount);
        }
        else
        {
            UIHelper.SetUiLabelText(GameObjects.TicketOwnedLabel, "-");
        }
    }
    /// <summary>
    /// Runs on both pause and resume. Raising UserCardListRefreshRequest makes OnClickBack and the
    /// timeout popup go to the home scene instead of the previous one.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        Static.SceneMoveManager.UserCardListRefreshRequest = true;
    }
    #endregion MonoBehaviour methods

    #region new methods

    public void SetupData()
    {
        // Only one check request runs at a time. Both response handlers clear the flag. A call
        // made while the flag is set is dropped, not queued, and it also skips RefreshOwnedValues.
        if (_isProcessingSetup)
        {
            return;
        }

        _isProcessingSetup = true;

        // The request has no body. Each request in this class passes HideErrorPanel, and the
        // handlers below show their own messages.
        RequestToServer<CheckAuctionGacha.Request, CheckAuctionGacha.Response>(
            null,
            new OnResponseSuccess<CheckAuctionGacha.Response>(response =>
                {
                    _isProcessingSetup = false;

                    // Missing data or progress is treated as the auction being over. MaxValue
                    // stops timed reloads, and the popup leaves the scene, going to the home scene
                    // when a card list refresh is pending.
                    if ((response.AuctionGachaData == null) ||
                        (response.AuctionGachaProgressData == null))
                    {
                        _nextCheckTime = System.DateTime.MaxValue;

                        string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_TIMEOUT);
                        Static.ShowErrorPopup( message,() =>
                        {
                            if (!Static.SceneMoveManager.UserCardListRefreshRequest)
                            {
                                Static.SceneMoveManager.MoveToPrevScene();
                            }
                            else
                            {
                                Static.SceneMoveManager.MoveToHomeScene(false);
                            }
                        });

                        return;
                    }

                    // The snapshot fields are replaced only after the null check, so an incomplete
                    // response leaves the previous snapshot in place for Update.
                    _auctionGachaData = response.AuctionGachaData;
                    _progressData = response.AuctionGachaProgressData;
                    _purchasedCubeCount = response.PurchasedCubeCount;
                    _mileageCubeCount = response.MileageCubeCount;

                    /// サーバ情報 = サーバ時間 + 差分時間
                    /// 更新時間 = 終了時間 + 3秒
                    _progressData.EndTimeMs += 3000;

                    System.DateTime endTimeDateTime = PersistentScene.Static.GetOffsetApplyedClientTime(_progressData.EndTimeMs);

                    // If the end has already passed or is 1 second away, the next check is
                    // scheduled 3 seconds from now. If the end is 60 seconds away, it is scheduled
                    // at that end. This stops Update from re-requesting every frame once the
                    // server end time has passed.
                    System.DateTime checkTime = System.DateTime.Now.AddMilliseconds(3000);
                    if (endTimeDateTime < checkTime)
                    {
                        _nextCheckTime = checkTime;
                    }
                    else
                    {
                        _nextCheckTime = endTimeDateTime;
                    }

                    _clientCurrentId = _auctionGachaData.Id;
                    _clientCurrentRound = _progressData.Round;

                    _progressRewardData.Clear();
                    // MiniJSON yields integers as long, so each value is unboxed as long before
                    // narrowing to int. Null entries are skipped, and a result that is not a list
                    // leaves the ceiling list empty.
                    var list = MiniJSON.Json.Deserialize(_progressData.RewardData) as IList;
                    if (list != null)
                    {
                        foreach (IDictionary data in list)
                        {
                            if (data != null)
                            {
                                var index = (int)(long)data["Index"];
                                var count = (int)(long)data["Count"];

                                _progressRewardData.Add(new AuctionGachaRewardProgressData
                                {
                                    Index = index,
                                    Count = count
                                });
                            }
                        }

                        // The mileage effects are toggled only when RewardData parsed to a list.
                        // They all get the same visibility, turned on once AuctionVp reaches
                        // Mileage_Auction_Cost.
                        foreach (var obj in GameObjects.MileageEffectObjects)
                        {
                            bool isView = (Static.AccountInfo.AuctionVp >= Static.CommonDataManager.CommonTableData.Mileage_Auction_Cost);
                            UIHelper.EnableGameObject(obj, isView);
                        }
                    }

                    // The state mirrors the server's pause flag; InitilzeUi and
                    // InitializePurchaseButtons branch on it.
                    if (!_progressData.Pause)
                    {
                        _gachaState = State.Round;
                    }
                    else
                    {
                        _gachaState = State.Pause;
                    }

                    // A zero or negative price in the response keeps the current one.
                    if (response.Cost1Price > 0)
                    {
                        _cost1Price = response.Cost1Price;
                    }


                    // After a purchase in this scene, a change of event id or round from
                    // _prevEventId and _prevRound raises UserCardListRefreshRequest. The back
                    // button then goes to the home scene.
                    if (!Static.SceneMoveManager.UserCardListRefreshRequest
                        && _buyCube == true)
                    {
                        if (_prevEventId != _clientCurrentId
                            || _prevRound != _clientCurrentRound)
                        {
                            Static.SceneMoveManager.UserCardListRefreshRequest = true;
                        }
                    }

                    // Builds the UI from the fields just stored, after the state and price are
                    // set.
                    InitilzeUi();
                }
                ),
                new OnResponseFail<CheckAuctionGacha.Response>(response =>
                {
                    _isProcessingSetup = false;

                    switch (response.ErrorCode)
                    {
                        case Shared.CheckAuctionGacha.ErrorCode.NotExist:
                            // Clearing both fields makes Update show a zero countdown and stop
                            // timed reloads.
                            _auctionGachaData = null;
                            _progressData = null;
                            string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                            Static.ShowErrorPopup(message, () =>
                            {
                                PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
                            });
                            break;

                        default:
                            string errorMsg = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                            Static.ShowErrorPopup(errorMsg);

                            // Other errors are retried through Update no sooner than 3 seconds
                            // from now; a later _nextCheckTime is kept as it is.
                            System.DateTime checkTime = System.DateTime.Now.AddMilliseconds(3000);
                            if (_nextCheckTime < checkTime)
                            {
                                _nextCheckTime = checkTime;
                            }
                            break;
                    }
                }
                ),
                PersistentScene.RequestToServerArgs.HideErrorPanel
                );

        // Runs on every call that passes the guard, outside the response handlers. It shows the
        // cash and item counts known at this point.
        RefreshOwnedValues();
    }

    public void RequestPurchase(int auctionGachaId, int roundCount, int cubeCount, bool isMileageUsing)
    {
        // Id and round are the last values stored by SetupData; the cube count comes from the
        // button pressed.
        var request = new PurchaseAuctionGacha.Request
        {
            AuctionGachaId = auctionGachaId,
            RoundCount = roundCount,
            CubeCount = cubeCount,
            IsMileageUsing = isMileageUsing
        };

        RequestToServer<PurchaseAuctionGacha.Request, PurchaseAuctionGacha.Response>(
            request,
            new OnResponseSuccess<PurchaseAuctionGacha.Response>(response =>
            {
                // Marks a successful purchase in this scene; SetupData's success path reads it.
                _buyCube = true;

                // Ticket purchases add the returned ticket info to the item list. Cash purchases
                // overwrite both cash stats with the totals from the response.
                if (response.UseTicket)
                {
                    Static.UserItemInfoList.AddInfo(response.Ticket);
                }
                else
                {
                    Static.SetStat(StatType.Cash, response.ResultCash);
                    Static.SetStat(StatType.FreeCash, response.ResultFreeCash);
                }

                if (response.Cost1Price > 0)
                {
                    _cost1Price = response.Cost1Price;
                }

                // Cost labels are refreshed here as well as in InitilzeUi, so a new price shows at
                // once. A price of 30 gives 30, 150 and 300; {0:00} pads a price of 5 to 05.
                UIHelper.SetUiLabelText(GameObjects.Cost1Label, string.Format("{0:00}", _cost1Price));
                UIHelper.SetUiLabelText(GameObjects.Cost5Label, string.Format("{0:00}", _cost1Price * 5));
                UIHelper.SetUiLabelText(GameObjects.Cost10Label, string.Format("{0:00}", _cost1Price * 10));

                // The mileage balance from the response redraws the bars before the reload.
                Static.AccountInfo.AuctionVp = response.ResultAuctionVp;
                SetupAuctionVpSlider();

                // The banner is shown first, then a full reload redraws buttons and counts with
                // the new balances.
                SetItemBuyPanel(response, cubeCount);
                SetupData();
            }),
            OnApiPurchaseAuctionGachaResponseFail,
            PersistentScene.RequestToServerArgs.HideErrorPanel
                );
    }

    private void RequestRewardInfo()
    {
        // Results go to the static handlers above, which check the current scene themselves.
        RequestToServer<GetAuctionGachaReward.Request, GetAuctionGachaReward.Response>(
            null,
            OnApiGetAuctionGachaRewardResponseSuccess,
            OnApiGetAuctionGachaRewardResponseFail,
            PersistentScene.RequestToServerArgs.HideErrorPanel
            );
    }

    private void OnClickBack()
    {
        // Same routing as the timeout popup in SetupData: home scene when a card list refresh is
        // pending, otherwise the previous scene.
        if (!Static.SceneMoveManager.UserCardListRefreshRequest)
        {
            Static.SceneMoveManager.MoveToPrevScene();
        }
        else
        {
            Static.SceneMoveManager.MoveToHomeScene(false);
        }
    }

    private void OnClickRefresh()
    {
        // The cooldown from PendingRefreshButton limits manual and automatic reloads alike.
        // SetupData's own guard still applies inside it.
        if (_isRefreshable)
        {
            SetupData();

            StartCoroutine(this.PendingRefreshButton());
        }

        _checkAutoRefreshMs = Shared.Helper.Time.ToTimeMs(DateTime.Now);
    }

    private IEnumerator PendingRefreshButton()
    {
        // Disables the button and waits on ClientNormalTimeManager(5f), one frame per check. It
        // then re-enables the button and restarts the auto-refresh baseline, so the next automatic
        // attempt is a full interval after the cooldown ends.
        _isRefreshable = false;
        GameObjects.RefreshButton.SetButtonEnable(_isRefreshable);

        var timeManager = new ClientNormalTimeManager(5f);
        while (timeManager.CheckProcessNotEnd())
        {
            yield return null;
        }

        _isRefreshable = true;
        GameObjects.RefreshButton.SetButtonEnable(_isRefreshable);

        _checkAutoRefreshMs = Shared.Helper.Time.ToTimeMs(DateTime.Now);
    }

    private void OnClickPurchase1()
    {
        // The ticket and cash buttons of the same size share these handlers.
        Purchase(1);
    }

    private void OnClickPurchase5()
    {
        Purchase(5);
    }

    private void OnClickPurchase10()
    {
        Purchase(10);
    }

    private void Purchase(int cubeCount)
    {
        // The per-round limit comes from _progressData.IsBuyable. Both it and _ticketItemCount are
        // state from the last successful SetupData.
        if (!_progressData.IsBuyable(cubeCount))
        {
            string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_EXCEED_MAXIMUM);
            Static.ShowErrorPopup(message);
            return;
        }

        // Any mileage balance at or above the cost takes the mileage path first. Confirming buys
        // with mileage; the popup's other callback asks again about a purchase without mileage.
        bool mileageCube = (Static.AccountInfo.AuctionVp >= Static.CommonDataManager.CommonTableData.Mileage_Auction_Cost);
        if (mileageCube)
        {
            string popupText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_WITH_MILEAGE_CONFIRM);
            Static.ShowConfirmPopup(
                popupText,
                () => {
                    RequestPurchase(_clientCurrentId, _clientCurrentRound, cubeCount, true);
                },
                () => {
                    popupText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_WITHOUT_MILEAGE_CONFIRM);
                    Static.ShowConfirmPopup(
                        popupText,
                        () => {
                            RequestPurchase(_clientCurrentId, _clientCurrentRound, cubeCount, false);
                        }
                    );
                }
            );
        }
        else
        {
            string popupText;
            // Tickets are offered only when they cover the whole count. With 7 tickets, a 5-cube
            // purchase asks to use tickets and a 10-cube one falls back to cash.
            if (_ticketItemCount >= cubeCount)
            {
                popupText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_TICKET_CONFIRM,
                                                                    "count", cubeCount);
            }
            else
            {
                var cash = _cost1Price * cubeCount;

                // Cash and free cash are pooled. At a price of 50, 5 cubes cost 250; with 100 cash
                // and 120 free cash the total of 220 is short, so an error shows and nothing is
                // sent.
                var freeCash = Static.AccountInfo.Cash + Static.AccountInfo.FreeCash;
                if (freeCash < cash)
                {
                    string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_NOT_ENOUGH_CASH);
                    Static.ShowErrorPopup(message);
                    return;
                }

                popupText = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_CASH_CONFIRM,
                                                                    "cash", cash,
                                                                    "count", cubeCount);
            }

            // The request is sent only from the confirm callback, with isMileageUsing false. The
            // response's UseTicket tells RequestPurchase which balance changed.
            Static.ShowConfirmPopup(
                popupText,
                () => {
                    RequestPurchase(_clientCurrentId, _clientCurrentRound, cubeCount, false);
                }
            );
        }
    }

    private void InitializePurchaseButtons()
    {
        // CubeCount caps each size: a size stays disabled when CubeCount is below it.
        int rarity4CardCount = _progressData.CubeCount;

        var purchase1ButtonCollider = GameObjects.Purchase1Button.GetComponent<BoxCollider>();
        var purchase5ButtonCollider = GameObjects.Purchase5Button.GetComponent<BoxCollider>();
        var purchase10ButtonCollider = GameObjects.Purchase10Button.GetComponent<BoxCollider>();

        var purchase1TicketButtonCollider = GameObjects.Purchase1TicketButton.GetComponent<BoxCollider>();
        var purchase5TicketButtonCollider = GameObjects.Purchase5TicketButton.GetComponent<BoxCollider>();
        var purchase10TicketButtonCollider = GameObjects.Purchase10TicketButton.GetComponent<BoxCollider>();

        // チケットボタン関連
        _ticketItemCount = Static.UserItemInfoList.GetItemCount(15);

        // Each size swaps on its own between the cash and ticket button. With 7 tickets, the
        // ticket buttons show for 1 and 5 and the cash button for 10.
        var useTicketButton = (_ticketItemCount > 0);
        var use5TicketButton = (_ticketItemCount >= 5);
        var use10TicketButton = (_ticketItemCount >= 10);

        UIHelper.EnableGameObject(GameObjects.Purchase1Button, !useTicketButton);
        UIHelper.EnableGameObject(GameObjects.Purchase1TicketButton, useTicketButton);
        UIHelper.EnableGameObject(GameObjects.Purchase5Button, !use5TicketButton);
        UIHelper.EnableGameObject(GameObjects.Purchase5TicketButton, use5TicketButton);
        UIHelper.EnableGameObject(GameObjects.Purchase10Button, !use10TicketButton);
        UIHelper.EnableGameObject(GameObjects.Purchase10TicketButton, use10TicketButton);

        // ボタン判定
        var userCash = Static.AccountInfo.Cash + Static.AccountInfo.FreeCash;
        // A size is enabled outside Pause when CubeCount covers it and either its ticket button is
        // shown or pooled cash covers its price. For example, at a price of 50 with CubeCount 8,
        // 300 cash and no tickets, 1 and 5 are enabled but not 10.
        bool isEnablePurchase1 = (_gachaState != State.Pause && rarity4CardCount >= 1 && (useTicketButton || userCash >= _cost1Price * 1));
        bool isEnablePurchase5 = (_gachaState != State.Pause && rarity4CardCount >= 5 && (use5TicketButton || userCash >= _cost1Price * 5));
        bool isEnablePurchase10 = (_gachaState != State.Pause && rarity4CardCount >= 10 && (use10TicketButton || userCash >= _cost1Price * 10));
        
        // Both variants get the same collider and sprite state, so whichever one is visible
        // matches. Turning the collider off stops NGUI input on that button.
        purchase1ButtonCollider.enabled = isEnablePurchase1;
        purchase1TicketButtonCollider.enabled = isEnablePurchase1;
        purchase5ButtonCollider.enabled = isEnablePurchase5;
        purchase5TicketButtonCollider.enabled = isEnablePurchase5;
        purchase10ButtonCollider.enabled = isEnablePurchase10;
        purchase10TicketButtonCollider.enabled = isEnablePurchase10;

        UIHelper.EnableGameObject(GameObjects.Purchase1Disabled, !isEnablePurchase1);
        UIHelper.EnableGameObject(GameObjects.Purchase1Enabled, isEnablePurchase1);
        UIHelper.EnableGameObject(GameObjects.Purchase1TicketDisabled, !isEnablePurchase1);
        UIHelper.EnableGameObject(GameObjects.Purchase1TicketEnabled, isEnablePurchase1);
        UIHelper.EnableGameObject(GameObjects.Purchase5Disabled, !isEnablePurchase5);
        UIHelper.EnableGameObject(GameObjects.Purchase5Enabled, isEnablePurchase5);
        UIHelper.EnableGameObject(GameObjects.Purchase5TicketDisabled, !isEnablePurchase5);
        UIHelper.EnableGameObject(GameObjects.Purchase5TicketEnabled, isEnablePurchase5);
        UIHelper.EnableGameObject(GameObjects.Purchase10Disabled, !isEnablePurchase10);
        UIHelper.EnableGameObject(GameObjects.Purchase10Enabled, isEnablePurchase10);
        UIHelper.EnableGameObject(GameObjects.Purchase10TicketDisabled, !isEnablePurchase10);
        UIHelper.EnableGameObject(GameObjects.Purchase10TicketEnabled, isEnablePurchase10);
    }

    private void InitilzeUi()
    {
        // 購入ボタンの初期化
        InitializePurchaseButtons();

        // 報酬の変更を確認する
        bool rewardChange = !CheckRewardValid(_auctionGachaData);
        if (rewardChange)
        {
            // 描いているコンポーネントを全て削除
            foreach (AuctionGachaRewardTemplateComponent component in _templateComponents)
            {
                DestroyImmediate(component.gameObject);
            }
            _templateComponents.Clear();
            _prevAuctionGachaReward.Clear();
            _prevAuctionGachaReward.AddRange(_auctionGachaData.Rewards);
        }

        {
            string currentRoundPreLabel = string.Empty;
            string currentRoundPostLabel = string.Empty;
            string currentRoundValue = string.Empty;
            int currentGetCountValue = _progressData.CubeCount;
            // In Round, the label shows the current round. In Pause, it shows the next round, and
            // the count used for progress drops to zero.
            if (_gachaState == State.Round)
            {
                var dictionary = new Dictionary<string, object>();

                currentRoundValue = string.Format("{0:D2}", _progressData.Round);
                currentRoundPreLabel = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_STATUS_PROCESSING_PREFIX);
                currentRoundPostLabel = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_STATUS_PROCESSING);
            }
            else if (_gachaState == State.Pause)
            {
                var dictionary2 = new Dictionary<string, object>();
                currentRoundValue = string.Format("{0:D2}", _progressData.Round + 1);
                currentRoundPreLabel = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_STATUS_PAUSING_PREFIX);
                currentRoundPostLabel = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_STATUS_PAUSING);
                currentGetCountValue = 0;
            }

            // The list title always uses the current round, whatever the state.
            string listTitle = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_REWARD_LIST,
                                                                        "round", string.Format("{0:D2}", _progressData.Round));

            UIHelper.SetUiLabelText(GameObjects.ListTitleLabel, listTitle);

            // 競り情報更新の終了時間
            _auctionGachaEndTime = Static.GetOffsetApplyedClientTime(_progressData.EndTimeMs);
            int toEndSeconds = 0;

            toEndSeconds = Math.Max(toEndSeconds, (int)((_auctionGachaEndTime - DateTime.Now).TotalSeconds));

            string leftTimeString = Shared.Helper.Time.FormatString(toEndSeconds);

            UIHelper.SetUiLabelText(GameObjects.RoundPreLabel, currentRoundPreLabel);
            UIHelper.SetUiLabelText(GameObjects.RoundPostLabel, currentRoundPostLabel);
            UIHelper.SetUiLabelText(GameObjects.RoundValueLabel, currentRoundValue);
            UIHelper.SetUiLabelText(GameObjects.FirstRoundBarLabel, _progressData.Round);
            UIHelper.SetUiLabelText(GameObjects.SecondRoundBarLabel, "/ " + _auctionGachaData.RoundCount);
            UIHelper.SetUiLabelText(GameObjects.RemainingTimeLabel, leftTimeString);
            // Shows the purchased and mileage cubes from the last check added together.
            UIHelper.SetUiLabelText(GameObjects.MyCountLabel, _purchasedCubeCount + _mileageCubeCount);

            UIHelper.SetUiLabelText(GameObjects.Cost1Label, string.Format("{0:00}", _cost1Price));
            UIHelper.SetUiLabelText(GameObjects.Cost5Label, string.Format("{0:00}", _cost1Price * 5));
            UIHelper.SetUiLabelText(GameObjects.Cost10Label, string.Format("{0:00}", _cost1Price * 10));

            // Integer percentage of the count over MaxCubeCount. 9 of 100 gives 9, which falls in
            // the lowest tier. A MaxCubeCount of zero leaves progress at 0.
            int progress = 0;
            if (_progressData.MaxCubeCount > 0)
            {
                progress = currentGetCountValue * 100 / _progressData.MaxCubeCount;
            }

            // Tiers are checked from highest to lowest, and pause overrides them all. Only the
            // tiers under 20 change color: 10 to 19 is steady yellow, and below 10 the tween
            // pulses between yellow and red with a 0.5 duration.
            if (_progressData.Pause)
            {
                UIHelper.SetUiLabelText(GameObjects.RemainingValueLabel,
                                        UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_REMAIN_PAUSE));
                _remainingLabelTweenColor.enabled = false;
                UIHelper.SetUiWidgetColor(GameObjects.RemainingValueLabel, Color.white);
            }
            else if (progress >= 90)
            {
                UIHelper.SetUiLabelText(GameObjects.RemainingValueLabel,
                                        UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_REMAIN_90));
                _remainingLabelTweenColor.enabled = false;
                UIHelper.SetUiWidgetColor(GameObjects.RemainingValueLabel, Color.white);
            }
            else if (progress >= 65)
            {
                UIHelper.SetUiLabelText(GameObjects.RemainingValueLabel,
                                        UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_REMAIN_65));
                _remainingLabelTweenColor.enabled = false;
                UIHelper.SetUiWidgetColor(GameObjects.RemainingValueLabel, Color.white);
            }
            else if (progress >= 40)
            {
                UIHelper.SetUiLabelText(GameObjects.RemainingValueLabel,
                                        UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_REMAIN_40));
                _remainingLabelTweenColor.enabled = false;
                UIHelper.SetUiWidgetColor(GameObjects.RemainingValueLabel, Color.white);
            }
            else if (progress >= 20)
            {
                UIHelper.SetUiLabelText(GameObjects.RemainingValueLabel,
                                        UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_REMAIN_20));
                _remainingLabelTweenColor.enabled = false;
                UIHelper.SetUiWidgetColor(GameObjects.RemainingValueLabel, Color.white);
            }
            else if (progress >= 10)
            {
                UIHelper.SetUiLabelText(GameObjects.RemainingValueLabel,
                                        UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_REMAIN_10));
                _remainingLabelTweenColor.enabled = false;
                UIHelper.SetUiWidgetColor(GameObjects.RemainingValueLabel, Color.yellow);
            }
            else
            {
                UIHelper.SetUiLabelText(GameObjects.RemainingValueLabel,
                                        UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.AUCTION_GACHA_REMAIN_0));
                _remainingLabelTweenColor.enabled = true;
                _remainingLabelTweenColor.duration = 0.5f;
                _remainingLabelTweenColor.from = Color.yellow;
                _remainingLabelTweenColor.to = Color.red;
            }
        }

        {
            // Only as many rewards as there are positions are considered. outputCount advances
            // only for rewards actually drawn, so drawn items fill positions from the first with
            // no gaps.
            var count = Math.Min(_auctionGachaData.Rewards.Length, GameObjects.RewardPosition.Length);
            var outputCount = 0;
            for (var i = 0; i < count; ++i)
            {
                var reward = _auctionGachaData.Rewards[i];
                if (reward == null)
                {
                    continue;
                }

                CardData cardData = null;
                int rarity = 0;
                // Card rewards take their rarity from card data, category rewards carry it in
                // RewardArg, and other types stay at 0 and are skipped below.
                switch (reward.Type)
                {
                    case AuctionGachaReward.RewardType.CARD:
                        cardData = Static.CardDataManager.GetCardData(reward.RewardIndex);
                        if (null != cardData)
                        {
                            rarity = cardData.Rarity;
                        }
                        break;

                    case AuctionGachaReward.RewardType.REWARD_CATEGORY:
                        rarity = reward.RewardArg;
                        break;

                    default:
                        // nothing to do.
                        break;
                }

                // Clamp to the last template index: with 6 templates, rarity 7 becomes 5.
                rarity = Math.Min(rarity, (GameObjects.RewardTemplate.Length - 1));
                if (rarity <= 0)
                {
                    // レア度が0以下は描かない。
                    continue;
                }

                AuctionGachaRewardTemplateComponent template = null;
                if (rewardChange)
                {
                    // カードテンプレートの生成(Rareity)
                    template = GameObjects.RewardTemplate[rarity];

                    if (null == template)
                    {
                        continue;
                    }
                    // カードテンプレートのクローンを作る
                    template = Instantiate(template) as AuctionGachaRewardTemplateComponent;
                    if (null == template)
                    {
                        continue;
                    }
                    _templateComponents.Add(template);
                }
                else
                {
                    // Reuse depends on the reward list being equal to the one that built the
                    // clones, so the same rewards are skipped and the clones line up by
                    // outputCount.
                    template = _templateComponents[outputCount];
                    if (null == template)
                    {
                        continue;
                    }
                }

                var templateObject = template.gameObject;
                templateObject.SetActive(true);
                // Reparenting and resetting local position and scale fit a new or reused clone
                // into its slot.
                templateObject.transform.parent = GameObjects.RewardPosition[outputCount];
                templateObject.transform.localPosition = Vector3.zero;
                templateObject.transform.localScale = Vector3.one;

                // The grade label uses the clamped rarity, so a clamped reward shows the name of
                // the highest template's rarity.
                string rarityString = UtilityLocalize.GetClientTextMessage(GetMessageKey((CardRarity)rarity));
                UIHelper.SetUiLabelText(template.GradeNameLabel, rarityString);

                // 決められたカードが当たる場合はカード名
                if (null != cardData)
                {
                    UIHelper.EnableGameObject(template.RandomCardImage, false);

                    // A reused template keeps the thumbnail built when it was created.
                    if (rewardChange)
                    {
                        // The thumbnail is sized and positioned from the template's CardSize and
                        // CardPosition. Its clicks go to OnClickRewardCard, which reads the card
                        // from the thumbnail component.
                        BuildCardInfo info = new BuildCardInfo(new UserCardInfo(cardData), cardData, Vector3.one * template.CardSize, template.CardPosition);
                        var cardObject = Static.BuildCardThumbnailImage(info);

                        UIHelper.RegisterUIButtonHandler(cardObject, gameObject, OnClickRewardCard);
                    }

                    UIHelper.SetUiLabelText(template.NameLabel, cardData.GetFullName());
                } // カード指定がない場合はレアリティ名を設定
                else
                {
                    // Category rewards show the random-card image, and the rarity name in place of
                    // a card name.
                    UIHelper.EnableGameObject(template.RandomCardImage, true);
                    UIHelper.SetUiLabelText(template.NameLabel, rarityString);
                }

                // 天井カードの描画
                int progressRewardCount = 0;

                // Ceiling counts parsed in SetupData are matched by reward Index. A missing entry
                // or a negative count shows 0.
                AuctionGachaRewardProgressData progressReward = _progressRewardData.Find(data => data.Index == reward.Index);
                if (progressReward != null)
                {
                    progressRewardCount = Math.Max(progressReward.Count, 0);
                }

                UIHelper.SetUiLabelText(template.CountLabel, progressRewardCount);

                // Destroy defers removal to the end of the frame, unlike the DestroyImmediate used
                // for whole clones above. Once it is removed, later passes over the same clone
                // find no panel.
                var uiPanel = template.GetComponent<UIPanel>();
                if (null != uiPanel)
                {
                    Destroy(uiPanel);
                }

                ++outputCount;
            }
        }
    }

    private void OnClickRewardCard(GameObject sender)
    {
        // Clicks on objects without a ThumbnailTemplateComponent, or without card info, are
        // ignored.
        var thumb = sender.GetComponent<ThumbnailTemplateComponent>();
        if (null == thumb)
        {
            return;
        }

        if (null == thumb.UserCardInfo)
        {
            return;
        }

        Static.ShowCardDetailPopup(thumb.UserCardInfo);
    }

    private void SetItemBuyPanel(PurchaseAuctionGacha.Response response, int cubeCount)
    {
        // A zero or negative count shows nothing. Otherwise position, alpha and the show clock are
        // reset, so a second purchase during a show starts the animation over.
        if (cubeCount <= 0)
        {
            return;
        }

        _itemBuyShowTime = System.DateTime.Now;
        _itemBuyShow = true;

        UIHelper.SetUiLabelText(GameObjects.BuyItemLabel,
                                     (UtilityLocalize.GetClientTextMessage(
                                                                            ClientTextKey.MessageKey.AUCTION_GACHA_BUY_ALARM,
                                                                            "value", cubeCount
                                                                        )
                                     )
                                     );

        GameObjects.BuyItemPanel.transform.localPosition = Vector3.zero;

        UIHelper.SetUiWidgetAlpha(GameObjects.BuyItemPanel, 1.0f);
        UIHelper.EnableGameObject(GameObjects.BuyItemPanel, true);
    }

    private bool CheckRewardValid(AuctionGachaData auctionGachaData)
    {
        // Returns true only when the counts match and each element equals the one in the same
        // position, so a reorder counts as a change. The first call compares against an empty list
        // and returns false unless Rewards is empty.
        if (_prevAuctionGachaReward.Count != auctionGachaData.Rewards.Count<AuctionGachaReward>())
        {
            return false;
        }

        for (var times = 0; times < _prevAuctionGachaReward.Count; ++times)
        {
            if (!_prevAuctionGachaReward[times].Equals(auctionGachaData.Rewards[times]))
            {
                return false;
            }
        }

        return true;
    }

    private ClientTextKey.MessageKey GetMessageKey(CardRarity rarity)
    {
        ClientTextKey.MessageKey ret;
        switch (rarity)
        {
            case CardRarity.None:
                ret = ClientTextKey.MessageKey.CARD_RARITY_0;
                break;
            case CardRarity.Normal:
                ret = ClientTextKey.MessageKey.CARD_RARITY_1;
                break;
            case CardRarity.NormalPlus:
                ret = ClientTextKey.MessageKey.CARD_RARITY_2;
                break;
            case CardRarity.Rare:
                ret = ClientTextKey.MessageKey.CARD_RARITY_3;
                break;
            case CardRarity.RarePlus:
                ret = ClientTextKey.MessageKey.CARD_RARITY_4;
                break;
            case CardRarity.SuperRare:
                ret = ClientTextKey.MessageKey.CARD_RARITY_5;
                break;
            case CardRarity.SuperRarePlus:
                ret = ClientTextKey.MessageKey.CARD_RARITY_6;
                break;
            case CardRarity.QRare:
                ret = ClientTextKey.MessageKey.CARD_RARITY_7;
                break;
            // Unlisted values fall back to the same key as None.
            default:
                ret = ClientTextKey.MessageKey.CARD_RARITY_0;
                break;
        }
        return ret;
    }

    public void BuildBattleResultComponent(string rewardInfo)
    {
        var userCardInfoList = new List<UserCardInfo>();
 
        // Reads a bar-separated list of card ids. Empty parts (for example from a trailing bar),
        // ids of zero or less and ids without card data are skipped: 101||0|205 yields cards 101
        // and 205 if both exist. A non-numeric part makes Convert.ToInt32 throw.
        var splitInfo = rewardInfo.Split('|');

        foreach (var rewardInfoString in splitInfo)
        {
            if (string.IsNullOrEmpty(rewardInfoString))
            {
                continue;
            }

            var rewardInfoInt = Convert.ToInt32(rewardInfoString);
            
            if (rewardInfoInt > 0)
            {
                CardData cardData = Static.CardDataManager.GetCardData(rewardInfoInt);
                if (cardData != null)
                {
                    userCardInfoList.Add(new UserCardInfo(cardData));
                }
            }
        }

        // With no cards to show, it returns before touching any result UI.
        if (userCardInfoList.Count <= 0)
        {
            return;
        }

        // An existing result component gets the cards appended and keeps its state. A new one is
        // created only when none exists.
        if (PersistentScene.Static.CommonPrefabUIManager.CommonPrefabObject != null)
        {
            var br = PersistentScene.Static.CommonPrefabUIManager.CommonPrefabObject.GetComponent<BattleResultComponent>();
            if (br != null)
            {
                foreach(UserCardInfo userCardInfo in userCardInfoList)
                {
                    br.AddRewardCard(userCardInfo);
                }

                return;
            }
        }

        // The setup callback puts the common UI into disabled mode, registers this scene's anchor
        // to be disabled, adds the cards, sets the close handler and starts the display.
        // OnClickBattleResult is also passed as the second callback.
        PersistentScene.Static.CommonPrefabUIManager.CreateBattleResultComponent(
            (BattleResultComponent component) =>
            {
                PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = true;

                component.DisabledUiAnchorList.Add(PersistentScene.Static.UIAnchor);

                component.AddGachaRewardScene(userCardInfoList, GachaRoleType.None, -1, -1);
                component.OnClickCloseFunc = OnClickBattleResult;
                component.Started = true;
            },
            OnClickBattleResult
        );
    }

    private void OnClickBattleResult()
    {
        // Undoes that setup: it destroys the common UI and leaves disabled mode.
        PersistentScene.Static.CommonPrefabUIManager.DestroyUi();
        PersistentScene.Static.CommonPrefabUIManager.UiDisabledMode = false;
    }
    #endregion new methods
}
