/*
 * Runs the menu and HUD bar shared by the landscape scenes. Start links the buttons to their click
 * handlers through UIHelper, lays out the child widgets, passes page-change callbacks to
 * MainMenuComponent, and starts two banner-rotation coroutines and the rolling announcement label.
 * The field _showMenuPanel holds the open or closed state: the base, card and close handlers
 * change it, and ShowBaseMenuPanel applies it to the root objects, the menu component, the alert
 * widgets, the back and close buttons, and the open and close delegates. Update reads the recovery
 * timer every frame, and OnStatModified refreshes alert marks when it is called. Static helpers
 * move scenes by banner type and run SP, BP and elite-point recovery through confirm popups and
 * server requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Shared.ClientTextKey;
using Shared.DataClass;
using Shared.Helper;
using UnityEngine;
using Time = UnityEngine.Time;

/// <summary>
/// Static code such as RequestSpRecover and MoveSceneByBannerType reaches a live instance through
/// FindBaseMenuTemplateComponent, which returns the first active instance Unity finds. That code
/// expects one menu per scene and does nothing when none is found.
/// </summary>
public class BaseMenuTemplateComponent : MonoBehaviour
{
    /// <summary>
    /// メニュー開閉の実装.
    /// GUIの状態に依存しているので、異なるシーンに適用する場合は、生成タイミング等を考慮する.
    /// </summary>
    public GameObject BaseMenuButton;
    /// <summary>
    /// Toggles the menu on page 2 through OnClickCardMenu. UpdateHudState hides it in the same
    /// scenes as BaseMenuButton.
    /// </summary>
    public GameObject CardMenuButton;
    public GameObject SummonButton;
    public GameObject FriendButton;
    public GameObject ShopButton;
    /// <summary>
    /// Every element is shown or hidden together, to match _showMenuPanel, each time
    /// ShowBaseMenuPanel runs.
    /// </summary>
    public GameObject[] RootMenu;

    /// <summary>
    /// Signature of the four Call...Delegate hooks below. Each is invoked only when it is non-null.
    /// </summary>
    public delegate void OnClickButton();
    public delegate void OnClickCardButton(bool bShow);

    /// <summary>
    /// Serializable lets Unity keep these widget references as one nested group on the component.
    /// The group is filled in the inspector rather than in code.
    /// </summary>
    [Serializable]
    public class MenuButtonWidgetContainer
    {
        public UITexture EmblemTexture;
        public UILabel NickNameLabel;
        /// <summary>
        /// Indexed by AccountInfo.AvatarIndex. UpdateMenuButtonWidget enables only the element at
        /// that position, so an index outside the array leaves all of them disabled.
        /// </summary>
        public GameObject[] AvatarBackObject;
        public UITexture AvatarTexture;
        public GameObject WorldBossAlertMark;
        public GameObject BattleCountPanel;
        public UILabel BattleCountLabel;
        public GameObject MailAlertMark;
        public GameObject MissionAlertMark;
        public GameObject FriendAlertMark;
        public GameObject DimensionMark;
        public GameObject RecoveryAlertMark;
        public GameObject RecoveryTimePanel;
        public GameObject RecoveryCardIcon;
        public GameObject RecoveryItemIcon;
        public UILabel RecoveryTimeLabel;
        public GameObject GachaRoomAlertMark;
        public GameObject AuctionGachaAlertMark;
        public GameObject RootDeckInfo;
        public GameObject DeckRoleNone;
        public GameObject DeckRoleTanker;
        public GameObject DeckRoleHealer;
        public GameObject DeckRoleDealer;
        public UILabel CurrentDeckLabel;
        public UILabel CurrentCostLabel;

        /// <summary>
        /// Index of the avatar skin whose icon material was last built. UpdateMenuButtonWidget
        /// compares it with the current skin and rebuilds the material only when the two differ.
        /// </summary>
        public int AvatarDataIndex { get; set; }
    }

    public MenuButtonWidgetContainer MenuButtonWidgets;

    public GameObject RankButton;
    public GameObject RaidButton;
    public GameObject AdventureButton;
    public GameObject GachaButton;
    public GameObject FriendButton2;
    public GameObject MailButton;
    public GameObject InventoryButton;
    public GameObject EggButton;
    public GameObject MyInfoButton;
    public GameObject AvatarButton;
    public GameObject MissionButton;
    public GameObject OptionButton;
    public GameObject AnnounceButton;
    public GameObject HelpButton;
    public GameObject HomeButton;
    public GameObject AccountButton;
    public GameObject InquiryButton;
    public GameObject CodeButton;
    public GameObject MoneyButton;
    public GameObject ByLawButton;
    public GameObject PravacyButton;
    public GameObject CommunityButton;

    public GameObject CardDeckButton;
    public GameObject CraftBreakButton;
    public GameObject CraftCreateButton;
    public GameObject CardEnhanceButton;
    public GameObject CardEvolveButton;
    public GameObject CardSellButton;
    public GameObject CardStorageButton;
    public GameObject CardLibraryButton;
    public GameObject CardSynthesizeButton;

    public GameObject OpenShopButton;

    public GameObject SpButton;
    public GameObject SpRecoverEffect;
    public GameObject CashPurchaseEffect;
    public GameObject MenuCloseButton;
    public GameObject MenuCloseButton2;
    public GameObject SummonButton2;
    public GameObject BackButton;
    public GameObject CloseButton;

    /// <summary>
    /// Read only by ShowHomeButtonPanel. That method runs only when the ShowHomeButton setter is
    /// assigned, so HomeButton keeps its scene state until then.
    /// </summary>
    private bool _showHomeButton = true;

    /// <summary>
    /// True while the slide-out menu is open. OnClickBaseMenu, OnClickCardMenu and OnClickMenuClose
    /// change it, and ShowBaseMenuPanel and UpdateBackButton read it to decide what to show.
    /// </summary>
    private bool _showMenuPanel = false;

    /// <summary>
    /// While the menu is closed, BackButton is visible only if this is true. While the menu is open
    /// it has no effect, because the close button takes over.
    /// </summary>
    private bool _useBackButton = true;

    /// <summary>
    /// False after ChangeStateClose. UpdateBackButton then returns without touching BackButton or
    /// CloseButton, so whatever the closed state set for them stays.
    /// </summary>
    private bool _stateNormal = true;

    // イベントバナー.
    public UITexture BattleDisplayTexture;
    public UITexture BattleBannerTexture;
    public UITexture BattleBannerTextureBack;

    public UITexture PrintDisplayTexture;
    public UITexture PrintBannerTexture;
    public UITexture PrintBannerTextureBack;

    // お知らせ表示.
    public UIDynamicLabel AnnounceLabel;
    /// <summary>
    /// Position in NoticeIngames of the text now on AnnounceLabel. It is passed back to
    /// PickAnnounceLabel so the next pick differs from it.
    /// </summary>
    private int _currentAnnounceIndex;

    // ブースターUI
    public UISprite[] BoosterOnSprites;
    public UISprite[] BoosterOffSprites;

    /// <summary>
    /// Last page index reported by MainMenuComponent, or -1 before any page change. OnClickBaseMenu
    /// compares it with 1 and OnClickCardMenu with 2 to decide whether a click closes the menu or
    /// only switches page.
    /// </summary>
    private int _currentMenuIndex = -1;
    public MainMenuComponent MenuComponent;

    //状態変更.
    public GameObject[] StateNormal;
    /// <summary>
    /// ChangeStateClose enables these and disables StateNormal, and ChangeStateNormal does the
    /// reverse.
    /// </summary>
    public GameObject[] StateClose;
    public GameObject CommunityPanel;

    /// <summary>
    /// Called at the end of every ShowBaseMenuPanel run in which the menu ends up open. This
    /// includes repeated opens, such as a click on the other menu button while the menu is already
    /// open.
    /// </summary>
    public OnClickButton CallOnMenuOpenDelegate { get; set; }
    /// <summary>
    /// Called at the end of every ShowBaseMenuPanel run in which the menu ends up closed, including
    /// OnClickMenuClose when the menu was already closed.
    /// </summary>
    public OnClickButton CallOnMenuCloseDelegate { get; set; }
    /// <summary>
    /// When set, it fully replaces the scene-based handling in OnClickBackButton.
    /// </summary>
    public OnClickButton CallOnBackDelegate { get; set; }
    /// <summary>
    /// Reached only when the close button is clicked with the menu already closed. An open menu is
    /// closed first and this hook is not called.
    /// </summary>
    public OnClickButton CallOnCloseDelegate { get; set; }

    /// <summary>
    /// サブメニュー種別.
    /// </summary>
    private enum SubMenuType
    {
        None,
        Summon,
    }

    /// <summary>
    /// Stored by ShowSubMenu. Only the Summon value leads to any action, which is a scene move.
    /// </summary>
    private SubMenuType _subMenuType;

    /// <summary>
    /// Write-only. Each assignment immediately shows or hides HomeButton through
    /// ShowHomeButtonPanel.
    /// </summary>
    public bool ShowHomeButton
    {
        set
        {
            this._showHomeButton = value;
            this.ShowHomeButtonPanel();
        }
    }

    // トレハン誘導用ボタン
    public GameObject AnnounceButtonForNonTorvatra;
    public GameObject CodeButtonForNonTorvatra;
    public GameObject OptionButtonForNonTorvatra;
    public GameObject HelpButtonForNonTorvatra;
    public GameObject CommunityButtonForNonTorvatra;
    public GameObject MoneyButtonForNonTorvatra;

    /// <summary>
    /// Last value passed to SetUiEnable, so repeated calls with the same value skip the collider
    /// toggle. It starts true, so a first SetUiEnable(true) does nothing.
    /// </summary>
    private bool _uiEnabled = true;

    /// <summary>
    /// Reports only whether the slide-out menu is open. The community panel is checked separately
    /// by IsCommunityShow.
    /// </summary>
    public bool IsPopupOn()
    {
        return this._showMenuPanel;
    }

    /// <summary>
    /// Same path as the on-screen close buttons. The menu is forced closed, and the close delegate
    /// and button updates run even if it was already shut.
    /// </summary>
    public void Close()
    {
        this.OnClickMenuClose();
    }

    void Awake()
    {
        // SpRecoverEffectは最初は一瞬true→falseで発動しない場合事前に発動させておく
        this.SpRecoverEffect.SetActive(true);
        // The effect ends inactive, so it shows only when PlayRecoverFxCoroutine turns it on
        // again.
        this.SpRecoverEffect.SetActive(false);
    }

    void Start()
    {
        // FriendButton and FriendButton2 share OnClickFriend. ShopButton and OpenShopButton share
        // OnClickShop. Each ...ForNonTorvatra button gets the same handler as its plain
        // counterpart.
        UIHelper.RegisterUIButtonHandler(this.BaseMenuButton, this.gameObject, this.OnClickBaseMenu);
        UIHelper.RegisterUIButtonHandler(this.CardMenuButton, this.gameObject, this.OnClickCardMenu);
        // ポップアップの親子関係が繋がらないため、不具合回避で色々直接登録.
        UIHelper.RegisterUIButtonHandler(this.AdventureButton, this.gameObject, this.OnClickAdventure);
        UIHelper.RegisterUIButtonHandler(this.GachaButton, this.gameObject, this.OnClickGacha);
        UIHelper.RegisterUIButtonHandler(this.FriendButton, this.gameObject, this.OnClickFriend);
        UIHelper.RegisterUIButtonHandler(this.FriendButton2, this.gameObject, this.OnClickFriend);
        UIHelper.RegisterUIButtonHandler(this.RaidButton, this.gameObject, this.OnClickRaid);
        UIHelper.RegisterUIButtonHandler(this.MailButton, this.gameObject, this.OnClickMail);
        UIHelper.RegisterUIButtonHandler(this.InventoryButton, this.gameObject, this.OnClickInventory);
        UIHelper.RegisterUIButtonHandler(this.ShopButton, this.gameObject, this.OnClickShop);
        UIHelper.RegisterUIButtonHandler(this.EggButton, this.gameObject, this.OnClickEgg);
        UIHelper.RegisterUIButtonHandler(this.MyInfoButton, this.gameObject, this.OnClickMyInfo);
        UIHelper.RegisterUIButtonHandler(this.AvatarButton, this.gameObject, this.OnClickAvatar);
        UIHelper.RegisterUIButtonHandler(this.MissionButton, this.gameObject, this.OnClickMission);
        UIHelper.RegisterUIButtonHandler(this.AnnounceButton, this.gameObject, this.OnClickAnnounce);
        UIHelper.RegisterUIButtonHandler(this.CodeButton, this.gameObject, this.OnClickCode);
        UIHelper.RegisterUIButtonHandler(this.OptionButton, this.gameObject, this.OnClickOption);
        UIHelper.RegisterUIButtonHandler(this.HelpButton, this.gameObject, this.OnClickHelp);
        UIHelper.RegisterUIButtonHandler(this.CommunityButton, this.gameObject, this.OnClickCommunity);
        UIHelper.RegisterUIButtonHandler(this.MoneyButton, this.gameObject, this.OnClickMoney);

        UIHelper.RegisterUIButtonHandler(this.AnnounceButtonForNonTorvatra, this.gameObject, this.OnClickAnnounce);
        UIHelper.RegisterUIButtonHandler(this.CodeButtonForNonTorvatra, this.gameObject, this.OnClickCode);
        UIHelper.RegisterUIButtonHandler(this.OptionButtonForNonTorvatra, this.gameObject, this.OnClickOption);
        UIHelper.RegisterUIButtonHandler(this.HelpButtonForNonTorvatra, this.gameObject, this.OnClickHelp);
        UIHelper.RegisterUIButtonHandler(this.CommunityButtonForNonTorvatra, this.gameObject, this.OnClickCommunity);
        UIHelper.RegisterUIButtonHandler(this.MoneyButtonForNonTorvatra, this.gameObject, this.OnClickMoney);
        UIHelper.RegisterUIButtonHandler(this.RankButton, this.gameObject, this.OnClickRank);
        UIHelper.RegisterUIButtonHandler(this.AccountButton, this.gameObject, this.OnClickAccount);
        UIHelper.RegisterUIButtonHandler(this.InquiryButton, this.gameObject, this.OnClickInquiry);

        UIHelper.RegisterUIButtonHandler(this.ByLawButton, this.gameObject, this.OnClickServiceRule);
        UIHelper.RegisterUIButtonHandler(this.PravacyButton, this.gameObject, this.OnClickPrivacyRule);
        UIHelper.RegisterUIButtonHandler(this.HomeButton, this.gameObject, this.OnClickHome);
        // Both close buttons go through OnClickMenuClose, which always forces the closed state
        // rather than toggling it.
        UIHelper.RegisterUIButtonHandler(this.MenuCloseButton, this.gameObject, this.OnClickMenuClose);
        UIHelper.RegisterUIButtonHandler(this.MenuCloseButton2, this.gameObject, this.OnClickMenuClose);

        UIHelper.RegisterUIButtonHandler(this.CardDeckButton, this.gameObject, this.OnClickCardDeck);
        UIHelper.RegisterUIButtonHandler(this.CraftBreakButton, this.gameObject, this.OnClickCraftBreak);
        UIHelper.RegisterUIButtonHandler(this.CraftCreateButton, this.gameObject, this.OnClickCraftCreate);
        UIHelper.RegisterUIButtonHandler(this.CardEnhanceButton, this.gameObject, this.OnClickCardEnhance);
        UIHelper.RegisterUIButtonHandler(this.CardEvolveButton, this.gameObject, this.OnClickCardEvolve);
        UIHelper.RegisterUIButtonHandler(this.CardSellButton, this.gameObject, this.OnClickCardSell);
        UIHelper.RegisterUIButtonHandler(this.CardStorageButton, this.gameObject, this.OnClickCardStorage);
        UIHelper.RegisterUIButtonHandler(this.CardLibraryButton, this.gameObject, this.OnClickCardLibrary);
        UIHelper.RegisterUIButtonHandler(this.CardSynthesizeButton, this.gameObject, this.OnClickCardSynthesize);

        UIHelper.RegisterUIButtonHandler(this.OpenShopButton, this.gameObject, this.OnClickShop);

        UIHelper.RegisterUIButtonHandler(this.SpButton, this.gameObject, this.OnClickSpRecover);

        // Both summon buttons lead, through ShowSubMenu, straight to the battle summon scene.
        UIHelper.RegisterUIButtonHandler(this.SummonButton, this.gameObject, this.OnClickOpenSummonPopup);
        UIHelper.RegisterUIButtonHandler(this.SummonButton2, this.gameObject, this.OnClickOpenSummonPopup);
        
        UIHelper.RegisterUIButtonHandler(this.BackButton, this.gameObject, this.OnClickBackButton);
        UIHelper.RegisterUIButtonHandler(this.CloseButton, this.gameObject, this.OnClickCloseButton);

        // ポップアップ表示順
        this.MenuOpenbyTutorialProcess();

        // UIカメラによるスケール処理.
        Camera uiCamera = NGUITools.FindCameraForLayer(this.gameObject.layer);

        // ストレッチ処理.
        UIManualStretch[] stretches = this.GetComponentsInChildren<UIManualStretch>(true);
        // includeInactive is true here, so stretch widgets under objects that are currently hidden
        // are also laid out. Initialize runs before ProcessStretch on each one.
        if (stretches != null)
        {
            foreach (UIManualStretch stretch in stretches)
            {
                stretch.Initialize();
                stretch.ProcessStretch();
            }
        }

        // NGUIスクリーン制御
        UIAnchor[] anchors = this.GetComponentsInChildren<UIAnchor>();
        // This lookup omits includeInactive, so anchors under hidden objects are not given the UI
        // camera here.
        if (anchors != null)
        {
            foreach (UIAnchor anchor in anchors)
            {
                anchor.uiCamera = uiCamera;
            }
        }

        //メニュー内容の初期化と調整
        if (this.MenuComponent != null)
        {
            // The callbacks are assigned before Initialize and ArrangeMenuButton run, so any page
            // change those calls raise already updates _currentMenuIndex and the arrows.
            this.MenuComponent.OnPageChangeStart = this.OnPageChangeStart;
            this.MenuComponent.OnPageChangeEnd = this.OnPageChangeEnd;
            this.MenuComponent.Initialize();
            // ShowBaseMenuPanel(1) is called after this point because it calls ToggleMenu and
            // re-registers handlers. With _showMenuPanel still false, that first call hides
            // RootMenu and puts the menu into its closed layout.
            this.MenuComponent.ArrangeMenuButton();
        }

        // 基本メニューを開くのは最後にする.
        ShowBaseMenuPanel(1);

        // バナー表示
        this.StartCoroutine(ShowEventBannerCoroutine(BannerUrlType.Battle,
                                                            (x) =>
                                                            {
                                                                // Records the battle banner currently on screen, so
                                                                // that OnClickRaid routes by its BannerType.
                                                                PersistentScene.Static.GameNoticeContainer._currentBattleBanner = x;
                                                            },
                                                            this.BattleBannerTexture, this.BattleBannerTextureBack));

        this.StartCoroutine(ShowEventBannerCoroutine(BannerUrlType.Print,
                                                            (x) =>
                                                            {
                                                                // Records the gacha banner currently on screen, so
                                                                // that OnClickGacha routes by its BannerType.
                                                                PersistentScene.Static.GameNoticeContainer._currentGachaBanner = x;
                                                            },
                                                            this.PrintBannerTexture, this.PrintBannerTextureBack));

        // With None this only resets _subMenuType. No scene move happens.
        this.ShowSubMenu(SubMenuType.None);

        // テクスチャを表示
        UIHelper.EnableGameObject(this.BattleDisplayTexture, true);
        // Both display textures are turned on here whatever the data. The banner textures
        // themselves are turned on by the coroutines only when their list is non-empty.
        UIHelper.EnableGameObject(this.PrintDisplayTexture, true);

        // お知らせ初期化.
        this.InitAnnounceLabel();

        // 使えるコンテンツの初期化.
        this.InitEnableContent();
    }

    /// <summary>
    /// The Craft flag governs both craft buttons, and the QR flag governs the synthesize button.
    /// Coupon visibility is set here too, and ShowBaseMenuPanel sets it again on every toggle.
    /// </summary>
    public void InitEnableContent()
    {
        EnableContent enableContent = PersistentScene.Static.EnableContentDataManager.GetData();
        UIHelper.EnableGameObject(CraftBreakButton, enableContent.Craft);
        UIHelper.EnableGameObject(CraftCreateButton, enableContent.Craft);
        UIHelper.EnableGameObject(CardSynthesizeButton, enableContent.QR);

        UIHelper.EnableGameObject(CodeButtonForNonTorvatra, PersistentScene.Static.VisibleCouponUI);
        UIHelper.EnableGameObject(CodeButton, PersistentScene.Static.VisibleCouponUI);
    }

    /// <summary>
    /// Polls every frame, so the recovery countdown label and icons follow the clock without
    /// needing any stat event.
    /// </summary>
    public void Update()
    {
        this.UpdateRecoveryState();
    }

    /// <summary>
    /// Each case reads MainMenuAlertContext and updates only its own widgets. RecoveryState and any
    /// type not listed here change nothing.
    /// </summary>
    public void OnStatModified(StatType statType)
    {
        switch (statType)
        {
            case StatType.GachaState:
                UIHelper.EnableGameObject(this.MenuButtonWidgets.GachaRoomAlertMark, PersistentScene.Static.MainMenuAlertContext.GachaRoomExist);
                UIHelper.EnableGameObject(this.MenuButtonWidgets.AuctionGachaAlertMark, PersistentScene.Static.MainMenuAlertContext.AuctionGachaExist);
                break;
            case StatType.BattleState:
                UIHelper.EnableGameObject(this.MenuButtonWidgets.WorldBossAlertMark, PersistentScene.Static.MainMenuAlertContext.WorldBossExist);
                // The panel hides at a count of 0, but the label text is still rebuilt in that
                // case.
                UIHelper.EnableGameObject(this.MenuButtonWidgets.BattleCountPanel, PersistentScene.Static.MainMenuAlertContext.BattleCount > 0);
                var countText = UtilityLocalize.GetClientTextMessage(MessageKey.BATTLE_MENU_COUNT, "value", PersistentScene.Static.MainMenuAlertContext.BattleCount);
                UIHelper.SetUiLabelText(this.MenuButtonWidgets.BattleCountLabel, countText);
                break;
            case StatType.RewardState:
                // The mail mark shows if either rewards or messages are waiting. For example, 0
                // rewards and 2 messages still shows it.
                UIHelper.EnableGameObject(this.MenuButtonWidgets.MailAlertMark, PersistentScene.Static.MainMenuAlertContext.RewardCount > 0 || PersistentScene.Static.MainMenuAlertContext.MessageCount > 0);
                break;
            case StatType.DimensionState:
                UIHelper.EnableGameObject(this.MenuButtonWidgets.DimensionMark, PersistentScene.Static.MainMenuAlertContext.DimensionExist);
                break;
            case StatType.RecoveryState:
                // UpdateRecoveryState()にて更新
                break;
            case StatType.FriendReqCount:
                UIHelper.EnableGameObject(this.MenuButtonWidgets.FriendAlertMark, PersistentScene.Static.MainMenuAlertContext.FriendRequestCount > 0);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Stores the target page for the menu-button toggle logic. It hides the arrows during the
    /// slide, and OnPageChangeEnd shows them again for the new page.
    /// </summary>
    private void OnPageChangeStart(int pageIndex)
    {
        this._currentMenuIndex = pageIndex;
        this.MenuComponent.HideArrow();
    }

    private void OnPageChangeEnd(int pageIndex)
    {
        this.MenuComponent.ShowArrow(pageIndex);
    }

    // 指定した種別のバナー表示(5秒間隔でループ)
    public static IEnumerator ShowEventBannerCoroutine(BannerUrlType type,
                                                        Action<GameNotice> currentBanner,
                                                        UITexture foregroundTexture = null,
                                                        UITexture backgroundTexture = null)
    {
        // Static, so it can run for any texture pair. First it waits for every banner's texture,
        // one banner at a time, then it cycles through them for as long as the coroutine runs.
        var bannerList = PersistentScene.Static.GameNoticeContainer.GetGameNoticeList(type);
        //make sure the list has all it's textures loaded (wait for it)
        foreach (var item in bannerList)
        {
            // Each banner's load callback sets isLoaded. The loop below yields one frame at a time
            // until it does. If the callback runs at once, the loop is skipped.
            var isLoaded = false;
            Texture existing = null;
            item.LoadBannerTexture((texture) =>
            {
                isLoaded = true;
                existing = texture;
            });
            while (!isLoaded)
            {
                yield return null;
            }
        }

        // With an empty list, both textures are hidden and the coroutine ends here, so the
        // currentBanner callback never runs and the stored current banner keeps its earlier value.
        var isNoticeExists = bannerList.Count > 0;
        // UnityEngine.Object converts to false when null or destroyed, so a missing texture is not
        // touched here.
        if (foregroundTexture)
        {
            UIHelper.EnableGameObject(foregroundTexture, isNoticeExists);
        }
        if (backgroundTexture)
        {
            UIHelper.EnableGameObject(backgroundTexture, isNoticeExists);
        }

        // Each cycle is a 0.5 s fade plus a 5 s hold, about 5.5 s per banner. With 3 banners the
        // index runs 0, 1, 2, 0 and so on.
        var currentIndex = 0;
        while (isNoticeExists)
        {
            // The current-banner callback runs before the texture swap, so a click during the fade
            // already routes to the banner coming in.
            currentBanner(bannerList[currentIndex]);
            var texture = bannerList[currentIndex].GetTexture();

            // Only the foreground texture is replaced. The background texture is faded out but
            // never given a new image in this method.
            UIHelper.SetUITexture(foregroundTexture, texture);

            float fadeStartTime = Time.time;
            const float fadeDuration = 0.5f;
            while (Time.time < fadeStartTime + fadeDuration)
            {
                float elapsedTime = Time.time - fadeStartTime;
                // Crossfade ratio. For example, 0.2 s into the fade the ratio is 0.4, so the
                // foreground alpha is 0.4 and the background alpha is 0.6.
                float ratio = Mathf.Clamp01(elapsedTime / fadeDuration);

                UIHelper.SetUiWidgetAlpha(foregroundTexture, ratio);
                UIHelper.SetUiWidgetAlpha(backgroundTexture, 1.0f - ratio);
                yield return null;
            }
            // The last fade frame can end with a ratio below 1, so the final alphas are set
            // exactly here.
            UIHelper.SetUiWidgetAlpha(foregroundTexture, 1.0f);
            UIHelper.SetUiWidgetAlpha(backgroundTexture, 0.0f);
            yield return new WaitForSeconds(5.0f);
            // The modulo wraps back to the first banner. For example, (2 + 1) % 3 gives 0.
            currentIndex = (currentIndex + 1) % bannerList.Count;
        }
    }

    /// <summary>
    /// チュートリアル用ポップアップ.
    /// ボタン要素をダミー配置する
    /// </summary>
    public void NotYepPopUp()
    {
        // Only shows the localized not-available message as an error popup. No state changes.
        PersistentScene.Static.ShowErrorPopup(UtilityLocalize.GetClientTextMessage(MessageKey.TUTORIAL_MENU_NOT_AVAILABLE_YET));
    }

    /// <summary>
    /// UIのEnableとUiColliderのEnableをセットにしたもの.
    /// </summary>
    /// <param name="uiEnable"></param>
    public void SetUiEnable(bool uiEnable)
    {
        // The early return skips the collider call when the requested state equals the remembered
        // one.
        if (this._uiEnabled == uiEnable)
        {
            return;
        }
        this._uiEnabled = uiEnable;
        UIHelper.EnableUiCollider(this, uiEnable);
    }

    /// <summary>
    /// 戻るボタンの利用設定.
    /// </summary>
    public void SetUseBackButton(bool use)
    {
        // A change is applied at once through UpdateBackButton. It has no visible effect while the
        // component is in the closed state.
        if (this._useBackButton == use)
        {
            return;
        }
        this._useBackButton = use;
        this.UpdateBackButton();
    }

    /// <summary>
    /// Applies _showMenuPanel to the UI. RootMenu is always updated. If MenuComponent is null, the
    /// method returns before the handler re-registration, ToggleMenu, widget refresh, delegates,
    /// coupon buttons and back or close buttons. modeIndex is passed on to ToggleMenu unchanged.
    /// </summary>
    private void ShowBaseMenuPanel(int modeIndex)
    {
        foreach (GameObject rootMenuObject in this.RootMenu)
        {
            UIHelper.EnableGameObject(rootMenuObject, this._showMenuPanel);
        }

        if (this.MenuComponent == null)
        {
            return;
        }

        // メニュー開くたびにチェックして入れ替えます
        this.MenuOpenbyTutorialProcess();
        // 重要でないメニューを開閉する
        this.MenuComponent.ToggleMenu(this._showMenuPanel, modeIndex);
        // Alerts are refreshed and the widgets rebuilt only when the menu opens, so a closed menu
        // skips this work.
        if (this._showMenuPanel)
        {
            PersistentScene.Static.MainMenuAlertContext.RefreshMainMenuAlertContext(false);
            this.UpdateMenuButtonWidget();
        }

        if (this._showMenuPanel)
        {
            // メニュー開いた
            if (this.CallOnMenuOpenDelegate != null)
            {
                this.CallOnMenuOpenDelegate();
            }
        }
        else
        {
            // メニュー閉じた
            if (this.CallOnMenuCloseDelegate != null)
            {
                this.CallOnMenuCloseDelegate();
            }
        }

        // Set again on every toggle, so a change to VisibleCouponUI after InitEnableContent shows
        // up the next time the menu opens or closes.
        UIHelper.EnableGameObject(CodeButtonForNonTorvatra, PersistentScene.Static.VisibleCouponUI);
        UIHelper.EnableGameObject(CodeButton, PersistentScene.Static.VisibleCouponUI);

        this.UpdateBackButton();
    }

    /// <summary>
    /// Redraws the profile, booster, avatar, mission and deck widgets from current account data.
    /// The emblem shows only when its data is found and the new material has a main texture. Each
    /// icon is then scaled to its texture's pixel size, so a 64x64 texture gives a localScale of
    /// (64, 64, 1).
    /// </summary>
    private void UpdateMenuButtonWidget()
    {
        bool emblemState = false;
        int emblemIndex = PersistentScene.Static.AccountInfo.EmblemIndex;
        EmblemData emblemData = PersistentScene.Static.EmblemDataManager.GetData(emblemIndex);
        if (emblemData != null)
        {
            this.MenuButtonWidgets.EmblemTexture.material = PersistentScene.Static.EmblemIconAssetManager.CreateIconMaterial(emblemData.IconMini);
            if (this.MenuButtonWidgets.EmblemTexture.mainTexture != null)
            {
                float width = this.MenuButtonWidgets.EmblemTexture.mainTexture.width;
                float height = this.MenuButtonWidgets.EmblemTexture.mainTexture.height;
                this.MenuButtonWidgets.EmblemTexture.transform.localScale = new Vector3(width, height, 1);
                emblemState = true;
            }
        }
        UIHelper.EnableGameObject(this.MenuButtonWidgets.EmblemTexture, emblemState);

        UIHelper.SetUiLabelText(this.MenuButtonWidgets.NickNameLabel, PersistentScene.Static.AccountInfo.NickName);

        this.SetBoosterInfoUi();

        int avatarIndex = PersistentScene.Static.AccountInfo.AvatarIndex;
        for (int i = 0; i < this.MenuButtonWidgets.AvatarBackObject.Length; i++)
        {
            UIHelper.EnableGameObject(this.MenuButtonWidgets.AvatarBackObject[i], i == avatarIndex);
        }

        AvatarSkinData avatarData = PersistentScene.Static.AvatarSkinDataManager.GetCurrentAvatarData(avatarIndex);
        if (avatarData != null)
        {
            // Building the material is skipped when the same skin is still shown, which avoids a
            // new material on every open.
            if (this.MenuButtonWidgets.AvatarDataIndex != avatarData.Index)
            {
                this.MenuButtonWidgets.AvatarTexture.material = PersistentScene.Static.SkinIconAssetManager.CreateIconMaterial(avatarData.Icon);
                if (this.MenuButtonWidgets.AvatarTexture.mainTexture != null)
                {
                    float width = this.MenuButtonWidgets.AvatarTexture.mainTexture.width;
                    float height = this.MenuButtonWidgets.AvatarTexture.mainTexture.height;
                    this.MenuButtonWidgets.AvatarTexture.transform.localScale = new Vector3(width, height, 1);
                }
                this.MenuButtonWidgets.AvatarDataIndex = avatarData.Index;
            }
        }
        else
        {
            // With no avatar data the material is cleared, but AvatarDataIndex keeps its last
            // value.
            this.MenuButtonWidgets.AvatarTexture.material = null;
        }

        UIHelper.EnableGameObject(this.MenuButtonWidgets.MissionAlertMark, MissionScene.GetAlertState());

        UserCardDeck userCardDeck = PersistentScene.Static.UserCardDeckManager.GetCurrentUserCardDeck();
        // With no current deck, the whole deck block is hidden and none of the role or label
        // widgets below are touched.
        if (userCardDeck == null)
        {
            UIHelper.EnableGameObject(this.MenuButtonWidgets.RootDeckInfo, false);
        }
        else
        {
            // デッキのロール.
            CardRoleType deckRoleType = userCardDeck.GetDeckRoleType();
            // At most one role widget is shown. The Wild role maps to the DeckRoleNone widget.
            UIHelper.EnableGameObject(this.MenuButtonWidgets.DeckRoleNone, (deckRoleType == CardRoleType.Wild));
            UIHelper.EnableGameObject(this.MenuButtonWidgets.DeckRoleTanker, (deckRoleType == CardRoleType.Tanker));
            UIHelper.EnableGameObject(this.MenuButtonWidgets.DeckRoleDealer, (deckRoleType == CardRoleType.Dealer));
            UIHelper.EnableGameObject(this.MenuButtonWidgets.DeckRoleHealer, (deckRoleType == CardRoleType.Healer));
            UIHelper.SetUiLabelText(this.MenuButtonWidgets.CurrentDeckLabel, userCardDeck.GetDeckName());
            // デッキのコスト.
            UIHelper.SetUiLabelText(this.MenuButtonWidgets.CurrentCostLabel, Util.StatString.BuildCostText(PersistentScene.Static.BoosterTotalInfo, userCardDeck.GetDeckCost(true), PersistentScene.Static.AccountInfo.MaxCost));
            UIHelper.EnableGameObject(this.MenuButtonWidgets.RootDeckInfo, true);
        }
    }

    /// <summary>
    /// Called from Update every frame. GetState returns the alert flag, the type of timer and its
    /// end time. The alert mark follows the flag, and the type selects the icon and whether the
    /// timer panel shows.
    /// </summary>
    private void UpdateRecoveryState()
    {
        bool isAlert;
        RecoveryTimeType type;
        DateTime time;
        PersistentScene.Static.UserEggDataList.GetState(out isAlert, out type, out time);

        UIHelper.EnableGameObject(this.MenuButtonWidgets.RecoveryAlertMark, isAlert);

        DateTime now = DateTime.Now;
        bool isTimeValid = type != RecoveryTimeType.None;

        if (isTimeValid)
        {
            // タイマー更新.
            int recoveryTimeSeconds = 0;
            // An end time already past shows 0 rather than a negative count.
            if (time > now)
            {
                // The cast truncates. For example, 89.7 s left is shown as 89 s.
                recoveryTimeSeconds = (int)(time - now).TotalSeconds;
            }
            UIHelper.SetUiLabelText(this.MenuButtonWidgets.RecoveryTimeLabel, Shared.Helper.Time.FormatString(recoveryTimeSeconds));
        }

        // Type None hides both icons and the panel. The label text is then left as it was, because
        // the timer block above is skipped.
        UIHelper.EnableGameObject(this.MenuButtonWidgets.RecoveryCardIcon, type == RecoveryTimeType.CardGrow);
        UIHelper.EnableGameObject(this.MenuButtonWidgets.RecoveryItemIcon, type == RecoveryTimeType.Recover);
        UIHelper.EnableGameObject(this.MenuButtonWidgets.RecoveryTimePanel, isTimeValid);
    }

    /// <summary>
    /// Menu open: the close button shows and the back button hides. Menu closed: the close button
    /// hides and the back button follows _useBackButton.
    /// </summary>
    private void UpdateBackButton()
    {
        if (!this._stateNormal)
        {
            return;
        }

        if (this._showMenuPanel)
        {
            UIHelper.EnableGameObject(this.CloseButton, true);
            UIHelper.EnableGameObject(this.BackButton, false);
        }
        else
        {
            UIHelper.EnableGameObject(this.CloseButton, false);
            UIHelper.EnableGameObject(this.BackButton, this._useBackButton);
        }
    }


    private void ShowHomeButtonPanel()
    {
        UIHelper.EnableGameObject(this.HomeButton, this._showHomeButton);
    }

    /// <summary>
    /// Returns false if the label or its panel is missing, and also if there are no notices, in
    /// which case the text is cleared first. Otherwise it centers a clip strip 12 units narrower
    /// than the screen. For example, a width of 1136 gives areaWidth 1124 and left -562. The panel
    /// moves to x 562 and the clip center goes to -562, so the strip is centered on the parent with
    /// 6 units free on each side.
    /// </summary>
    public bool InitAnnounceLabel(UIDynamicLabel announceLabel)
    {
        if (announceLabel == null || announceLabel.Panel == null)
        {
            return false;
        }

        announceLabel.text = string.Empty;

        if (PersistentScene.Static.NoticeIngames.Count <= 0)
        {
            return false;
        }

        float areaWidth = PersistentScene.Static.UiRootScreenWidth - 12.0f;
        Vector4 clip = announceLabel.Panel.clipRange;
        float left = -areaWidth / 2.0f;
        announceLabel.Panel.transform.localPosition = new Vector3(-left, 0, announceLabel.Panel.transform.localPosition.z);
        announceLabel.Panel.clipRange = new Vector4(left, clip.y, areaWidth, clip.w);

        return true;
    }

    /// <summary>
    /// Picks a uniform random notice and shows it. With no notices it returns 0 and leaves the
    /// label alone.
    /// </summary>
    static int PickAnnounceLabelInitial(UIDynamicLabel announceLabel)
    {
        if (PersistentScene.Static.NoticeIngames.Count <= 0)
        {
            return 0;
        }

        int text_index = PersistentScene.Static.Random.Next(PersistentScene.Static.NoticeIngames.Count);
        announceLabel.text = PersistentScene.Static.NoticeIngames[text_index];

        return text_index;
    }

    /// <summary>
    /// Never repeats the last notice. It draws from count minus 1 slots and shifts indexes at or
    /// above lastIndex up by one. For example, with 4 notices and lastIndex 2, draws 0, 1 and 2
    /// become 0, 1 and 3. With 0 or 1 notices the label keeps its text and lastIndex is returned.
    /// </summary>
    static int PickAnnounceLabel(UIDynamicLabel announceLabel, int lastIndex)
    {
        if (PersistentScene.Static.NoticeIngames.Count <= 1)
        {
            return lastIndex;
        }

        int text_index = PersistentScene.Static.Random.Next(PersistentScene.Static.NoticeIngames.Count - 1);
        if (text_index >= lastIndex)
        {
            ++text_index;
        }
        announceLabel.text = PersistentScene.Static.NoticeIngames[text_index];

        return text_index;
    }

    /// <summary>
    /// Sets up the shown AnnounceLabel. It stops when the overload above returns false. Otherwise
    /// it sets the loop-end callback, makes the first random pick and starts rolling, so each
    /// finished pass picks a different notice.
    /// </summary>
    public void InitAnnounceLabel()
    {
        if (!this.InitAnnounceLabel(this.AnnounceLabel))
        {
            return;
        }

        this.AnnounceLabel.LoopEndAction = () =>
            {
                // 次の Label 選択.
                this._currentAnnounceIndex = PickAnnounceLabel(this.AnnounceLabel, this._currentAnnounceIndex);
            };

        this._currentAnnounceIndex = PickAnnounceLabelInitial(this.AnnounceLabel);
        this.AnnounceLabel.StartRolling();
    }

    /// <summary>
    /// Only hides buttons for the current scene type and never turns them back on. Other scene
    /// types change nothing.
    /// </summary>
    public void UpdateHudState()
    {
        switch (PersistentScene.Static.SceneMoveManager.CurrentSceneType)
        {
        case SceneType.LandscapeBasic:
            UIHelper.EnableGameObject(this.BackButton, false);
            break;
        case SceneType.LandscapeDeckSetting:
            UIHelper.EnableGameObject(this.SummonButton, false);
            UIHelper.EnableGameObject(this.FriendButton, false);
            UIHelper.EnableGameObject(this.ShopButton, false);
            UIHelper.EnableGameObject(this.SpButton, false);
            break;
        case SceneType.LandscapeCardList:
        case SceneType.LandscapeGachaShow:
        case SceneType.LandscapeItemList:
            UIHelper.EnableGameObject(this.BaseMenuButton, false);
            UIHelper.EnableGameObject(this.CardMenuButton, false);
            UIHelper.EnableGameObject(this.SummonButton, false);
            UIHelper.EnableGameObject(this.FriendButton, false);
            UIHelper.EnableGameObject(this.ShopButton, false);
            UIHelper.EnableGameObject(this.SpButton, false);
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Requests booster info if none is stored yet. The second null check covers the case where it
    /// is still unset after the request call returns, in which case the sprites are left unchanged.
    /// </summary>
    public void SetBoosterInfoUi()
    {
        // 未取得の場合も発生するのでリクエストする.
        if (PersistentScene.Static.BoosterTotalInfo == null)
        {
            this.RequestBoosterInfo();
        }

        //　リクエストしてもnullの時はリターン.
        if (PersistentScene.Static.BoosterTotalInfo == null)
        {
            return;
        }

        int index = 0;
        // Walks BoosterType values in enum order, skipping None, so the sprite index counts only
        // non-None types. For example, None followed by two types gives those types slots 0 and 1.
        foreach (BoosterType boost in Enum.GetValues(typeof(BoosterType)).Cast<BoosterType>())
        {
            if (boost == BoosterType.None)
            {
                continue;
            }

            var boostInfo = PersistentScene.Static.BoosterTotalInfo.Get(boost);
            // A booster counts as on only if its info exists and its Value is above 0.
            bool isOn = boostInfo != null && boostInfo.Value > 0;
            UIHelper.EnableGameObject(this.BoosterOnSprites[index], isOn);
            UIHelper.EnableGameObject(this.BoosterOffSprites[index], !isOn);
            index++;
        }
    }

    /// <summary>
    /// On success, BoosterTotalInfo is replaced with one built from the response. On failure, a
    /// localized error popup is shown.
    /// </summary>
    private void RequestBoosterInfo()
    {
        PersistentScene.RequestToServer<MyInfoDetail.Request, MyInfoDetail.Response>(null,
                                                                                (response) =>
                                                                                {
                                                                                    PersistentScene.Static.BoosterTotalInfo = new BoosterTotalInfo(response.BoosterInfos);

                                                                                },
                                                                                (response) =>
                                                                                {
                                                                                    string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                                                                                    PersistentScene.Static.ShowErrorPopup(message);
                                                                                },
                                                                                PersistentScene.RequestToServerArgs.HideErrorPanel);
    }

    /// <summary>
    /// Maps a banner type to a destination. Battle and WorldBattle both open the raid list.
    /// LimitPrint sets GachaScene._isAuctionGacha to true before opening the gacha scene. Account
    /// goes through the live menu instance. Community and unlisted types do nothing.
    /// </summary>
    public static void MoveSceneByBannerType(BannerUrlType type)
    {
        switch (type)
        {
            case BannerUrlType.Print: // ガチャ
                PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeGacha);
                break;

            case BannerUrlType.LimitPrint: // オークション
                GachaScene._isAuctionGacha = true;
                PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeGacha);
                break;

            case BannerUrlType.Battle://バトル
                PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRaidList);
                break;

            case BannerUrlType.WorldBattle: // ワールドバトル
                PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRaidList);
                break;

            case BannerUrlType.Community:
                break;

            case BannerUrlType.Coupon: // クーポン
                BaseScene.ShowAnnounce(JPBasicPopupPanelManager.UiType.eCode);
                break;

            case BannerUrlType.Announce: // お知らせ
                BaseScene.ShowAnnounce(JPBasicPopupPanelManager.UiType.eAnnounce);
                break;

            case BannerUrlType.Help: // ヘルプ
                BaseScene.ShowAnnounce(JPBasicPopupPanelManager.UiType.eHelp);
                break;

            case BannerUrlType.Account: // アカウント管理
                {
                    BaseMenuTemplateComponent baseMenuTemplateComponent = BaseMenuTemplateComponent.FindBaseMenuTemplateComponent();
                    if (baseMenuTemplateComponent == null)
                    {
                        DebugWrapper.Log("BannerUrlType : Account - baseMenu is Null");
                    }
                    else
                    {
                        baseMenuTemplateComponent.OnClickAccount();
                    }
                }
                break;

            default:
                break;
        }
    }

    // 基本メニューボタンがクリックされた時に呼び出される.
    private void OnClickBaseMenu()
    {
        if (this._currentMenuIndex == 1 || !this._showMenuPanel)
        {
            this._showMenuPanel = !this._showMenuPanel;
        }
        this.ShowBaseMenuPanel(1);
    }

    /// <summary>
    /// Same pattern as OnClickBaseMenu, but for page 2. A click while page 1 is open keeps the menu
    /// open and asks for mode 2.
    /// </summary>
    private void OnClickCardMenu()
    {
        if (this._currentMenuIndex == 2 || !this._showMenuPanel)
        {
            this._showMenuPanel = !this._showMenuPanel;
        }
        this.ShowBaseMenuPanel(2);
    }

    /// <summary>
    /// Always forces the closed state and reruns ShowBaseMenuPanel, so the close delegate and
    /// button updates run even if the menu was already closed.
    /// </summary>
    private void OnClickMenuClose()
    {
        this._showMenuPanel = false;
        this.ShowBaseMenuPanel(1);
    }

    // ホームへ移動.
    private void OnClickHome()
    {
        PersistentScene.Static.SceneMoveManager.MoveToHomeScene();
    }

    // ユーザー情報へ移動.
    private void OnClickMyInfo()
    {
        // Clears the friend-view settings on UserInfoProcessInfo before moving to the user-info
        // scene.
        PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.ShowFriendInfo = false;
        PersistentScene.Static.SceneMoveManager.UserInfoProcessInfo.FriendInfoDetail = null;
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeUserInfo);
    }

    // アバター変更
    public void OnClickAvatar()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeSelectAvatar);
    }

    // ミッションに移動.
    private void OnClickMission()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeMission);
    }

    // アドベンチャーへ移動.
    private void OnClickAdventure()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeAreaList);
    }

    // ガチャへ移動.
    private void OnClickGacha()
    {
        // Routes by the BannerType of the gacha banner last shown by the banner coroutine, through
        // MoveSceneByBannerType.
        MoveSceneByBannerType(PersistentScene.Static.GameNoticeContainer._currentGachaBanner.BannerType);
    }

    // フレンドへ移動.
    private void OnClickFriend()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeFriend);
    }

    // レイドモードへ移動.
    private void OnClickRaid()
    {
        // Routes by the BannerType of the battle banner last shown, so this can open the raid list
        // or another target of MoveSceneByBannerType.
        MoveSceneByBannerType(PersistentScene.Static.GameNoticeContainer._currentBattleBanner.BannerType);
    }

    // プレゼントBOXへ移動.
    private void OnClickMail()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeMailNew);
    }

    // 収納カウンターへ移動.
    private void OnClickInventory()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeInventory);
    }

    // ショップへ移動.
    private void OnClickShop()
    {
        PersistentScene.Static.ShowShopPopup();
    }

    // タマゴへ移動.
    private void OnClickEgg()
    {
        // The recovery list is aimed at the player's own login id before the scene move.
        PersistentScene.Static.RecoverySceneContext.TargetId = PersistentScene.Static.AccountInfo.LoginId;
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRecoveryList);
    }

    // オプションへ移動.
    private void OnClickOption()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeOption);
    }

    // お知らせへ移動.
    private void OnClickAnnounce()
    {
        BaseScene.ShowAnnounce(JPBasicPopupPanelManager.UiType.eAnnounce);
    }

    // ヘルプへ移動.
    private void OnClickHelp()
    {
        BaseScene.ShowAnnounce(JPBasicPopupPanelManager.UiType.eHelp);
    }

    // コミュニティのメッセージを表示
    public void OnClickCommunity()
    {
        // Only shows the panel. It is closed through CloseCommunity or the panel's own component.
        UIHelper.EnableGameObject(this.CommunityPanel, true);
    }

    // お問い合わせへ移動.
    private void OnClickInquiry()
    {
        // Opens the inquiry page in the system browser through Application.OpenURL. No scene
        // change happens.
        Application.OpenURL("https://support.example/inquiry");
    }

    // アカウント管理へ移動
    public void OnClickAccount()
    {
        // Does nothing unless PersistentScene.IsMobile() returns true.
        if (PersistentScene.IsMobile())
        {
            PersistentScene.Static.NortatorManager.LaunchUI(NortatorManager.LaunchUIType.NORTATORUI_URI_PROFILE_SETTING);
        }
    }

    // 交換コードへ移動.
    private void OnClickCode()
    {
        BaseScene.ShowAnnounce(JPBasicPopupPanelManager.UiType.eCode);
    }

    // マネーへ移動
    private void OnClickMoney()
    {
        // This handler, like the terms and privacy ones below, passes true as the second argument
        // to ShowAnnounce. The plain announce, help and code handlers use the one-argument form.
        BaseScene.ShowAnnounce(JPBasicPopupPanelManager.UiType.eInquiry, true);
    }

    // 利用規約へ移動
    private void OnClickServiceRule()
    {
        BaseScene.ShowAnnounce(JPBasicPopupPanelManager.UiType.eHelp, true);
    }

    // プライバシーポリシーへ移動
    private void OnClickPrivacyRule()
    {
        BaseScene.ShowAnnounce(JPBasicPopupPanelManager.UiType.eAnnounce, true);
    }

    // ランキングへ移動.
    private void OnClickRank()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRankingSummary);
    }

    // カードデッキ画面へ移動
    private void OnClickCardDeck()
    {
        // 編成画面に関する時間対応をリセットしておく.
        PersistentScene.Static.SceneMoveManager.DeckSettingOnEliteWait = false;
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeDeckSetting);
    }

    // カードクラフト精錬画面へ移動.
    private void OnClickCraftBreak()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCraftBreak);
    }

    // カードクラフト錬成画面へ移動.
    private void OnClickCraftCreate()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCraftCreate);
    }

    // カードクラフト造形画面へ移動.
    private void OnClickCardEnhance()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeEnhance);
    }

    // カードクラフト進化画面へ移動.
    private void OnClickCardEvolve()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeEvolve);
    }

    // カードクラフト売却画面へ移動.
    private void OnClickCardSell()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeSell);
    }

    // カードストレージpage1へ移動.
    private void OnClickCardStorage()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardStorage);
    }

    // カードライブラリへ移動.
    private void OnClickCardLibrary()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeCardCollection);
    }

    // チップ錬成へ移動.
    private void OnClickCardSynthesize()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeSynthesize);
    }

    // サモンポップアップ表示.
    private void OnClickOpenSummonPopup()
    {
        // ShowSubMenu with Summon moves straight to the battle summon scene.
        this.ShowSubMenu(SubMenuType.Summon);
    }

    // SPを回復.
    private void OnClickSpRecover()
    {
        // Uses the SP message keys with no success callback.
        RequestSpRecover(MessageKey.POTION_RECOVER_SP_REQUEST, MessageKey.CASH_RECOVER_SP_REQUEST);
    }

    // 戻るボタンがクリックされた時に呼び出される.
    private void OnClickBackButton()
    {
        // A set CallOnBackDelegate replaces everything below. Otherwise the current scene type
        // decides. Four scenes hand off to BaseScene.OnClickBack, doing nothing if no BaseScene
        // exists. Four reset the card-list type before going back. All others go straight to the
        // previous scene.
        if (this.CallOnBackDelegate != null)
        {
            this.CallOnBackDelegate();
            return;
        }

        BaseScene baseScene = FindObjectOfType(typeof(BaseScene)) as BaseScene;
        switch (PersistentScene.Static.SceneMoveManager.CurrentSceneType)
        {
            case SceneType.LandscapeAdventure:
            case SceneType.LandscapeAreaList:
            case SceneType.LandscapeGachaShow:
            case SceneType.LandscapeOption:
                if (baseScene != null)
                {
                    baseScene.OnClickBack();
                }
                break;

            case SceneType.LandscapeRecoveryList:   // 孵化
            case SceneType.LandscapeSell:           // カードクラフト売却
            case SceneType.LandscapeDeckSetting:    // カードデッキ
            case SceneType.LandscapeCraftBreak:     // カードクラフト精錬
                PersistentScene.Static.CardListSetupData.Type = CardListScene.CardListInfoSubType.None;
                PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
                break;

            default:
                PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
                break;
        }
    }

    // ×ボタンがクリックされた時に呼び出される.
    private void OnClickCloseButton()
    {
        // An open menu takes priority: the click only closes it. With the menu closed, the close
        // delegate runs if set, and otherwise nothing happens.
        if (this._showMenuPanel)
        {
            this.OnClickMenuClose();
            return;
        }

        if (this.CallOnCloseDelegate != null)
        {
            this.CallOnCloseDelegate();
            return;
        }
    }

    public void PlaySpRecoverFx()
    {
        StartCoroutine(this.PlaySpRecoverFxCoroutine());
    }

    public void PlayCashPurchaseFx()
    {
        StartCoroutine(this.PlayCashPurchaseFxCoroutine());
    }

    /// <summary>
    /// A null target ends the coroutine at once. Otherwise the target is turned on, plays its sound
    /// and uses its own Duration if it has a BattleEffectComponent, or 1 s if not. It is turned off
    /// when the timer ends.
    /// </summary>
    IEnumerator PlayRecoverFxCoroutine(GameObject targetObject)
    {
        if (targetObject == null)
        {
            yield break;
        }

        const float DefaultDuration = 1.0f;
        float duration = DefaultDuration;
        targetObject.SetActive(true);

        // ここでエフェクトの「寿命」を計っている
        BattleEffectComponent fxComp = targetObject.GetComponent<BattleEffectComponent>();
        if (fxComp != null)
        {
            fxComp.PlaySound();
            duration = fxComp.Duration;
        }

        var timer = new ClientNormalTimeManager(duration);

        while (timer.CheckProcessNotEnd())
        {
            yield return null;
        }
        targetObject.SetActive(false);
    }

    /// <summary>
    /// Returns the inner enumerator directly, so StartCoroutine runs PlayRecoverFxCoroutine with
    /// the SP effect as its target.
    /// </summary>
    IEnumerator PlaySpRecoverFxCoroutine()
    {
        return this.PlayRecoverFxCoroutine(this.SpRecoverEffect);
    }

    IEnumerator PlayCashPurchaseFxCoroutine()
    {
        return this.PlayRecoverFxCoroutine(this.CashPurchaseEffect);
    }

    /// <summary>
    /// The flag is set before OnClickMenuClose, so UpdateBackButton inside that call updates the
    /// buttons. StateClose is disabled before StateNormal is enabled, so an object in both arrays
    /// ends up enabled.
    /// </summary>
    public void ChangeStateNormal()
    {
        this._stateNormal = true;

        this.OnClickMenuClose();

        foreach (GameObject state in this.StateClose)
        {
            UIHelper.EnableGameObject(state, false);
        }

        foreach (GameObject state in this.StateNormal)
        {
            UIHelper.EnableGameObject(state, true);
        }
    }

    /// <summary>
    /// The flag is cleared before OnClickMenuClose, so that call leaves the back and close buttons
    /// alone. An object in both arrays ends up enabled, since StateClose is enabled last.
    /// </summary>
    public void ChangeStateClose()
    {
        this._stateNormal = false;

        this.OnClickMenuClose();

        foreach (GameObject state in this.StateNormal)
        {
            UIHelper.EnableGameObject(state, false);
        }

        foreach (GameObject state in this.StateClose)
        {
            UIHelper.EnableGameObject(state, true);
        }
    }

    public bool IsCommunityShow()
    {
        return UIHelper.IsUiWidgetVisible(this.CommunityPanel);
    }

    public void CloseCommunity()
    {
        // If the panel has no CommunityComponent, nothing happens. Otherwise closing is left to
        // that component.
        CommunityComponent component = this.CommunityPanel.GetComponent<CommunityComponent>();
        if (null == component)
        {
            return;
        }
        component.OnClickCloseCommunity();
    }

    /// <summary>
    /// Stops with an error if SP is already at or above its maximum. Otherwise it uses the first
    /// SP-recovery item, in ItemDataManager list order, of which the player owns at least one. With
    /// none owned it falls back to paid recovery, and with no currency at all it offers the shop.
    /// Each path acts only after the confirm popup is accepted.
    /// </summary>
    public static void RequestSpRecover(MessageKey useItemMessageKey, MessageKey useCashMessageKey, Action onSuccess = null)
    {
        // 回復件数に達しているかチェック.
        if (PersistentScene.Static.AccountInfo.Sp.Value >= PersistentScene.Static.AccountInfo.Sp.MaxValue)
        {
            string message = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.CASH_RECOVER_SP_MAX);
            PersistentScene.Static.ShowErrorPopup(message);
            return;
        }

        // 回復Itemを持っているかチェック.
        int useItemNumber = 0;
        int itemCount = 0;
        var spRecoverItemList = PersistentScene.Static.ItemDataManager.GetItemList(ItemType.SpRecover);
        foreach (var item in spRecoverItemList)
        {
            var count = PersistentScene.Static.UserItemInfoList.GetItemCount(item.Number);
            if (count > 0)
            {
                useItemNumber = item.Number;
                itemCount = count;
                break;
            }
        }

        if (useItemNumber != 0 && itemCount > 0)
        {
            ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(1);
            // Message arguments: value is 1, recovery is FunctionArgs[0] of the item data fetched
            // by the fixed number above, and count is the stack size owned.
            string messageText = UtilityLocalize.GetClientTextMessage(useItemMessageKey, "value", 1, "recovery", itemData.FunctionArgs[0], "count", itemCount);
            // 可能な場合は確認ウィンドウ表示.
            PersistentScene.Static.ShowConfirmPopup(messageText, () =>
            {
                // アイテム1個で回復.
                ItemUse.Request request = new ItemUse.Request();
                request.ItemNumber = useItemNumber;
                PersistentScene.RequestToServer<ItemUse.Request, ItemUse.Response>(request,
                    (response) =>
                    {
                        // 回復.
                        switch (response.Type)
                        {
                            // The SP stat is updated and the effect played only when the response
                            // type is SpRecover. The stack change and onSuccess below run for any
                            // type.
                            case ItemType.SpRecover:
                                PersistentScene.Static.SetTimeStat(StatType.CurrentSp, response.TimeStatInfo);
                                BaseMenuTemplateComponent baseMenuTemplateComponent = BaseMenuTemplateComponent.FindBaseMenuTemplateComponent();
                                if (baseMenuTemplateComponent != null)
                                {
                                    baseMenuTemplateComponent.PlaySpRecoverFx();
                                }
                                break;
                            default:
                                break;
                        }

                        // アイテム使用成功.
                        PersistentScene.Static.UserItemInfoList.ChangeItemStack(response.ItemNumber, response.Stack);
                        if (onSuccess != null)
                        {
                            onSuccess();
                        }
                    });
            });
        }
        else
        {
            // 現金購入.
            long cash = PersistentScene.Static.AccountInfo.Cash + PersistentScene.Static.AccountInfo.FreeCash;
            if (cash > 0)
            {
                ItemData itemData = PersistentScene.Static.ItemDataManager.GetItemData(204);
                string messageText = UtilityLocalize.GetClientTextMessage(useCashMessageKey, "value", 1, "recovery", itemData.FunctionArgs[0], "count", cash);
                // 確認ウィンドウ表示.
                PersistentScene.Static.ShowConfirmPopup(messageText, () =>
                {
                    // 現金で1件回復.
                    RecoverSp.Request request = null;
                    // Server results overwrite both currency stats and the SP time stat, then the
                    // effect plays on the live menu, if one exists, before onSuccess.
                    PersistentScene.RequestToServer<RecoverSp.Request, RecoverSp.Response>(request,
                        (response) =>
                        {
                            // ステータス設定.
                            PersistentScene.Static.SetStat(StatType.Cash, response.ResultCash);
                            PersistentScene.Static.SetStat(StatType.FreeCash, response.ResultFreeCash);
                            PersistentScene.Static.SetTimeStat(StatType.CurrentSp, response.TimeStatInfo);
                            // SP回復演出.
                            BaseMenuTemplateComponent baseMenuTemplateComponent = BaseMenuTemplateComponent.FindBaseMenuTemplateComponent();
                            if (baseMenuTemplateComponent != null)
                            {
                                baseMenuTemplateComponent.PlaySpRecoverFx();
                            }
                            // SP回復成功.
                            if (onSuccess != null)
                            {
                                onSuccess();
                            }
                        },
                        (response) =>
                        {
                            string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                            PersistentScene.Static.ShowErrorPopup(message);
                        });
                });
            }
            else
            {
                // 現金未所持の場合はショップを開くように通知.
                string message = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.CASH_NOT_ENOUGH_CASH);
                // The popup's callback opens the shop after the error is dismissed.
                PersistentScene.Static.ShowErrorPopup(message, () =>
                {
                    PersistentScene.Static.ShowShopPopup();
                });
            }
        }
    }

    /// <summary>
    /// Same flow as RequestSpRecover, but for BP. It has no success callback and no effect, and its
    /// messages have no recovery argument.
    /// </summary>
    public static void RequestBpRecover(MessageKey useItemMessageKey, MessageKey useCashMessageKey)
    {
        // 回復件数に達しているかチェック.
        if (PersistentScene.Static.AccountInfo.Bp.Value >= PersistentScene.Static.AccountInfo.Bp.MaxValue)
        {
            string message = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.CASH_RECOVER_BP_MAX);
            PersistentScene.Static.ShowErrorPopup(message);
            return;
        }

        // 回復Itemを持っているかチェック.
        int useItemNumber = 0;
        int itemCount = 0;
        var bpRecoverItemList = PersistentScene.Static.ItemDataManager.GetItemList(ItemType.BpRecover);
        foreach (var item in bpRecoverItemList)
        {
            var count = PersistentScene.Static.UserItemInfoList.GetItemCount(item.Number);
            if (count > 0)
            {
                useItemNumber = item.Number;
                itemCount = count;
                break;
            }
        }

        if (useItemNumber != 0 && itemCount > 0)
        {
            string messageText = UtilityLocalize.GetClientTextMessage(useItemMessageKey, "value", 1, "count", itemCount);
            // 可能な場合は確認ウィンドウ表示.
            PersistentScene.Static.ShowConfirmPopup(messageText, () =>
            {
                // アイテム1個で回復.
                ItemUse.Request request = new ItemUse.Request();
                request.ItemNumber = useItemNumber;
                PersistentScene.RequestToServer<ItemUse.Request, ItemUse.Response>(request,
                    (response) =>
                    {
                        // 回復.
                        switch (response.Type)
                        {
                            // Only a BpRecover response updates the BP time stat. The item stack
                            // below is updated for any response type.
                            case ItemType.BpRecover:
                                PersistentScene.Static.SetTimeStat(StatType.CurrentBp, response.TimeStatInfo);
                                break;
                            default:
                                break;
                        }

                        // アイテム使用成功.
                        PersistentScene.Static.UserItemInfoList.ChangeItemStack(response.ItemNumber, response.Stack);
                    });
            });
        }
        else
        {
            // 現金購入.
            long cash = PersistentScene.Static.AccountInfo.Cash + PersistentScene.Static.AccountInfo.FreeCash;
            if (cash > 0)
            {
                string messageText = UtilityLocalize.GetClientTextMessage(useCashMessageKey, "value", 1, "count", cash);
                // 確認ウィンドウ表示.
                PersistentScene.Static.ShowConfirmPopup(messageText, () =>
                {
                    // 現金で1件回復.
                    RecoverBp.Request request = null;
                    PersistentScene.RequestToServer<RecoverBp.Request, RecoverBp.Response>(request,
                        (response) =>
                        {
                            // ステータス設定.
                            PersistentScene.Static.SetStat(StatType.Cash, response.ResultCash);
                            PersistentScene.Static.SetStat(StatType.FreeCash, response.ResultFreeCash);
                            PersistentScene.Static.SetTimeStat(StatType.CurrentBp, response.TimeStatInfo);
                        },
                        (response) =>
                        {
                            string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                            PersistentScene.Static.ShowErrorPopup(message);
                        });
                });
            }
            else
            {
                // 現金未所持の場合はショップを開くように通知.
                string message = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.CASH_NOT_ENOUGH_CASH);
                PersistentScene.Static.ShowErrorPopup(message, () =>
                {
                    PersistentScene.Static.ShowShopPopup();
                });
            }
        }
    }

    /// <summary>
    /// エリートポイント回復.
    /// </summary>
    /// <param name="useCashMessageKey"></param>
    /// <param name="onSuccess"></param>
    public static void RequestElitePointRecover(MessageKey useCashMessageKey, Action onSuccess = null)
    {
        // 回復件数に達しているかチェック.
        if (PersistentScene.Static.AccountInfo.ElitePoint >= PersistentScene.Static.CommonDataManager.CommonTableData.Elite_Point_Max)
        {
            string message = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.CASH_RECOVER_ELITE_POINT_MAX);
            PersistentScene.Static.ShowErrorPopup(message);
            return;
        }

        // ※20.4.16. アイテム回復の仕様なし.

        // 現金購入.
        long cash = PersistentScene.Static.AccountInfo.Cash + PersistentScene.Static.AccountInfo.FreeCash;
        if (cash > 0)
        {
            string messageText = UtilityLocalize.GetClientTextMessage(useCashMessageKey, "value", 1, "count", cash);
            // 確認ウィンドウ表示.
            PersistentScene.Static.ShowConfirmPopup(messageText, () =>
            {
                // 現金で1件回復.
                RecoverElitePoint.Request request = null;
                PersistentScene.RequestToServer<RecoverElitePoint.Request, RecoverElitePoint.Response>(request,
                    (response) =>
                    {
                        // ステータス設定.
                        PersistentScene.Static.SetStat(StatType.Cash, response.ResultCash);
                        PersistentScene.Static.SetStat(StatType.FreeCash, response.ResultFreeCash);
                        PersistentScene.Static.SetStat(StatType.ElitePoint, response.ElitePoint);
                        // ポイント回復成功.
                        if (onSuccess != null)
                        {
                            onSuccess();
                        }
                    },
                    (response) =>
                    {
                        // エリートポイント回復、最大値ならStat更新だけさせる.
                        if (response.ErrorCode == RecoverElitePoint.ErrorCode.Full)
                        {
                            PersistentScene.Static.SetStat(StatType.ElitePoint, response.ElitePoint);
                            // ポイント回復成功.
                            if (onSuccess != null)
                            {
                                onSuccess();
                            }
                        }

                        string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                        PersistentScene.Static.ShowErrorPopup(message);
                    });
            });
        }
        else
        {
            // 現金未所持の場合はショップを開くように通知.
            string message = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.CASH_NOT_ENOUGH_CASH);
            PersistentScene.Static.ShowErrorPopup(message, () =>
            {
                PersistentScene.Static.ShowShopPopup();
            });
        }
    }

    /// <summary>
    /// Returns null when no active instance exists. Every caller shown here checks for that.
    /// </summary>
    public static BaseMenuTemplateComponent FindBaseMenuTemplateComponent()
    {
        return FindObjectOfType(typeof(BaseMenuTemplateComponent)) as BaseMenuTemplateComponent;
    }

    /// <summary>
    /// Records the type. Only Summon acts, and it leaves the scene immediately.
    /// </summary>
    private void ShowSubMenu(SubMenuType menuType)
    {
        this._subMenuType = menuType;

        if (this._subMenuType == SubMenuType.Summon)
        {
            this.OnClickPartyBattle();
        }
    }

    private void OnClickPartyBattle()
    {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeBattleSummon);
    }

    /// <summary>
    /// Registers a subset of the Start handlers again. It runs from Start and from every
    /// ShowBaseMenuPanel run that reaches this step, so these buttons are linked again each time
    /// the menu opens or closes.
    /// </summary>
    private void MenuOpenbyTutorialProcess()
    {
        UIHelper.RegisterUIButtonHandler(this.GachaButton, this.gameObject, this.OnClickGacha);
        UIHelper.RegisterUIButtonHandler(this.ShopButton, this.gameObject, this.OnClickShop);
        UIHelper.RegisterUIButtonHandler(this.EggButton, this.gameObject, this.OnClickEgg);
        UIHelper.RegisterUIButtonHandler(this.CardDeckButton, this.gameObject, this.OnClickCardDeck);
        var test = this.gameObject.transform.Find("DragPanel/CardMenuPanel/LeftAnchor/DeckInfo");
        UIHelper.EnableGameObject(test, this.gameObject);

        UIHelper.RegisterUIButtonHandler(this.CardEnhanceButton, this.gameObject, this.OnClickCardEnhance);
        UIHelper.RegisterUIButtonHandler(this.CardEvolveButton, this.gameObject, this.OnClickCardEvolve);
        UIHelper.RegisterUIButtonHandler(this.CardSynthesizeButton, this.gameObject, this.OnClickCardSynthesize);

        UIHelper.RegisterUIButtonHandler(this.SummonButton, this.gameObject, this.OnClickOpenSummonPopup);
        UIHelper.RegisterUIButtonHandler(this.SummonButton2, this.gameObject, this.OnClickOpenSummonPopup);

        UIHelper.RegisterUIButtonHandler(this.RaidButton, this.gameObject, this.OnClickRaid);
        UIHelper.RegisterUIButtonHandler(this.MailButton, this.gameObject, this.OnClickMail);
        UIHelper.RegisterUIButtonHandler(this.MissionButton, this.gameObject, this.OnClickMission);
        UIHelper.RegisterUIButtonHandler(this.AnnounceButton, this.gameObject, this.OnClickAnnounce);
        UIHelper.RegisterUIButtonHandler(this.HelpButton, this.gameObject, this.OnClickHelp);
        UIHelper.RegisterUIButtonHandler(this.FriendButton, this.gameObject, this.OnClickFriend);
        UIHelper.RegisterUIButtonHandler(this.FriendButton2, this.gameObject, this.OnClickFriend);
        UIHelper.RegisterUIButtonHandler(this.CardSellButton, this.gameObject, this.OnClickCardSell);
        UIHelper.RegisterUIButtonHandler(this.InventoryButton, this.gameObject, this.OnClickInventory);
        UIHelper.RegisterUIButtonHandler(this.SpButton, this.gameObject, this.OnClickSpRecover);
    }
}
