/*
 * Renders one collectible card in an NGUI scene and keeps it current every frame. SetCardData or
 * SetItemData loads the card's data: it computes and fills the stat labels, sets the frame,
 * faction, role and star marks, and chooses how boosted values are shown. Update then does four
 * things in order: it tests visibility against the UI camera, hides the stat labels while the card
 * is off screen, leases the card artwork from CardTemplateCounterManager and reports whether it is
 * visible, and drives the flashing boost labels. Three optional conversions replace the flat
 * image: a layered motion-portrait mesh, a Spine animation, or a move onto the 3D stat camera
 * layer. Lock buttons send a server request and update the local card list.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Globalization;
using Shared;
using Shared.CardLock;
using Shared.DataClass;
using Shared.DataTable;
using Shared.Helper;
using Util;

/// <summary>
/// A MonoBehaviour whose inspector fields are wired in a prefab. Almost every setter runs through
/// UIHelper.EnableGameObject and null-checks few fields itself, so each unassigned reference
/// depends on that helper to tolerate it.
/// </summary>
public class CardTemplateComponent : MonoBehaviour
{
    /// <summary>
    /// Reference size of a card in UI units; nothing in this class reads these two constants.
    /// </summary>
    public const float BaseCardWidth = 320f;
    public const float BaseCardHeight = 400f;

    /// <summary>
    /// Groups the detail-view widgets. SetCardDetailInfoEnable shows or hides them, and
    /// SetSkillData fills them. Awake starts them hidden.
    /// </summary>
    [Serializable]
    public class CardDetailInfoContainer
    {
        public GameObject DetailInfoGameObject;

        public UILabel SkillTitleLabel;

        public UILabel SkillDescLabel;

        /// <summary>
        /// Receives the current and maximum enhance counts from SetSkillData.
        /// </summary>
        public CardBindCell CardBindCell;

        public UILabel EvolveValueLabel;
        public UILabel EvolveLabel;
        public UILabel EmpowerLabel;
    }

    /// <summary>
    /// Resource paths for the select and deselect effects. The sounds actually played come from the
    /// AudioSource fields below.
    /// </summary>
    public const string SfxSelectCard = "Sound/ui_card_select";
    public const string SfxDeselectCard = "Sound/ui_card_deselect";

    public UITexture ImageTexture;
    public GameObject SpinePosition;

    public GameObject SpineClipLeft;
    public GameObject SpineClipRight;
    public GameObject SpineClipTop;
    public GameObject SpineClipBottom;
    public GameObject BackgroundObject;

    public UILabel CostLabel;
    public UILabel LevelLabel;
    public UILabel HpLabel;
    public UILabel AttackLabel;

    public UILabel TitleLabel;

    public GameObject LockButton;
    public GameObject UnlockButton;
    public GameObject LockMessageObject;
    public UILabel LockMessageLabel;
    public GameObject LockMessageBackground;

    /// <summary>
    /// Image index used to allocate the card artwork; SetCardData copies it from
    /// CardData.ImageIndex.
    /// </summary>
    public int CardImageIndex = 0;
    public int CardNumber = 0;
    public bool Holo = false;
    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    public int CardPresetSlotIndex = 0;

    public GameObject LockedIcon;
    public GameObject SelectedIcon;
    public GameObject UsingIcon;

    public GameObject AccelIcon;

    public GameObject[] Use3DstatCameraPanels;
    public GameObject FrameRoot;
    public GameObject[] PixelPerfectObjects;
    public GameObject[] FactionMark;

    public GameObjectListComponent[] FactionFrames;
    public GameObjectListComponent DisabledWindowObjects;

    public GameObject[] SingleStars;
    public GameObject UniqueStarMark;

    public GameObject TankerMark;
    public GameObject DealerMark;
    public GameObject HealerMark;

    public GameObject ActiveMark;
    public GameObject PassiveMark;

    public Transform NamePosition;

    public GameObject IconRoot;

    public GameObject SelectSpriteRoot;

    public GameObject HoloRoot;
    public GameObject AnimRoot;

    public AudioSource SelectAudioSource;
    public AudioSource DeselectAudioSource;

    public AudioSource GetNormalAudioSource;
    public AudioSource GetRareAudioSource;

    /// <summary>
    /// Role used for the stat bonus in SetCardData: Tanker raises HP and Dealer raises attack. It
    /// is separate from the role mark that RefreshFrame sets from the card data.
    /// </summary>
    public CardRoleType RoleType = CardRoleType.None;

    public CardDetailInfoContainer CardDetailInfoObjects;

    /// <summary>
    /// Mirror of CardSlotIndex, rewritten every frame by UpdateDebugValue so it can be watched in
    /// the inspector.
    /// </summary>
    public int DebugCardSlotIndex = 0;

    /// <summary>
    /// Artwork lease from CardTemplateCounterManager. Clearing it to null makes the next access
    /// allocate a new one.
    /// </summary>
    private CardTemplate _cardTemplate = null;
    /// <summary>
    /// Artwork size to request; ChangeSizeType changes it and drops the current lease.
    /// </summary>
    public CardMaterialSizeType SizeType = CardMaterialSizeType.Small;

    private CardData _cardData;
    /// <summary>
    /// Frustum planes of the UI camera, computed on the first visibility check and reused
    /// afterwards; later camera movement does not update them.
    /// </summary>
    private Plane[] _cameraPlanes;
    private bool _selected;
    /// <summary>
    /// Each of these fields keeps a value set before Start so that Start can apply it to the icons
    /// again.
    /// </summary>
    private CardIconType _cardIconType;
    private bool _using;
    private bool _locked;
    private bool _growing;
    /// <summary>
    /// True while the card shows a worn item from SetItemData rather than a user card. It switches
    /// CardSlotIndex to the item number and stops UpdateMaterial.
    /// </summary>
    private bool _isWornCard;
    /// <summary>
    /// Last visibility applied to the stat labels. Update compares against it so the labels are
    /// toggled only when visibility changes.
    /// </summary>
    private bool _showStatValue = true;

    /// <summary>
    /// The disabled overlay for the current faction, chosen by SetCardFrameGrade. It stays null
    /// until a frame has been set.
    /// </summary>
    public GameObject DisabledSprite { get; private set; }

    /// <summary>
    /// Caller's wish to show the stats. Update combines it with IsInCamera; SetCardData clears it
    /// when the card data is null.
    /// </summary>
    private bool _show = true;
    public bool Show
    {
        get { return _show; }
        set { _show = value; }
    }

    /// <summary>
    /// Worn items report their item Number. User cards report their slot index. A missing source
    /// gives 0.
    /// </summary>
    public int CardSlotIndex
    {
        get
        {
            if (_isWornCard)
            {
                return _itemData == null ? 0 : _itemData.Number;
            }
            return UserCardInfo == null ? 0 : UserCardInfo.SlotIndex;
        }
    }

    /// <summary>
    /// Unique cards always report 0 evolutions, whatever the stored count.
    /// </summary>
    public int CardEvolve
    {
        get
        {
            if (_cardData != null && _cardData.IsUnique())
            {
                return 0;
            }
            return UserCardInfo != null ? UserCardInfo.EvolveCount : 0;
        }
    }

    /// <summary>
    /// Lazy: the first read allocates artwork for the current size, image index and selected evolve
    /// level, and the result is cached until something sets the property to null. A failed
    /// allocation is logged and tried again on the next read.
    /// </summary>
    public CardTemplate CardTemplate
    {
        get
        {
            if (_cardTemplate == null)
            {
                // The evolve level comes from UserCardInfo.GetSelectedEvolveCount and is cast to
                // CardEvolutionLevel; without user info it is 0.
                var level = UserCardInfo != null ? UserCardInfo.GetSelectedEvolveCount(_cardData) : 0;
                _cardTemplate = PersistentScene.Static.CardTemplateCounterManager.AllocCardTemplate(SizeType, CardImageIndex, (CardEvolutionLevel)level);
                if (_cardTemplate == null)
                {
                    DebugWrapper.LogWarning("NULL CARD : " + CardImageIndex + " " + SizeType);
                }
            }
            return _cardTemplate;
        }
        set
        {
            _cardTemplate = value;
        }
    }

    /// <summary>
    /// Seconds since this component started updating, added up in Update.
    /// </summary>
    public float AliveTime { get; set; }

    public UserCardInfo UserCardInfo { get; set; }

    /// <summary>
    /// When true, CheckIsInCamera skips the frustum test and reports the card as visible.
    /// </summary>
    public bool AlwaysVisible { get; set; }

    /// <summary>
    /// When true, UpdateMaterial keeps the lease but stops copying the template material onto
    /// ImageTexture, so a texture set from outside is kept.
    /// </summary>
    public bool UseCustomCardTexture { get; set; }

    public bool IsInCamera { get; private set; }

    public MotionPortraitComponent CharacterMotionPortraitComponent { get; private set; }
    public MotionPortraitComponent BackgroundMotionPortraitComponent { get; private set; }
    public MotionPortraitComponent EffectMotionPortraitComponent { get; private set; }

    /// <summary>
    /// Reading this goes through the lazy CardTemplate getter, so it can itself start an
    /// allocation.
    /// </summary>
    public bool CardMaterialLoaded
    {
        get { return CardTemplate != null && CardTemplate.Material != null; }
    }

    private ItemData _itemData { get; set; }

    /// <summary>
    /// Sets the starting state before any setter runs: the card is not disabled, the detail view is
    /// hidden and no boost is shown.
    /// </summary>
    private void Awake()
    {
        SetCardDisabled(false);
        UIHelper.EnableGameObject(CardDetailInfoObjects.DetailInfoGameObject, false);

        _boostCheckType = BoostCheckType.None;
        _boostValueShowType = BoostValueShowType.None;
        // The flash half-period is the time of the curve's last key in milliseconds. With the
        // default curve, whose last key is at 2s, this is 2000. The curve needs at least one key.
        _boostStatFlashTotalTimeMs = (int)(BoostStatFlashCurve.keys[BoostStatFlashCurve.length - 1].time * 1000f);
        UIHelper.EnableGameObject(BoostMark, false);
    }

    /// <summary>
    /// Applies the using, lock, icon and growing states stored by earlier setter calls, because
    /// those calls may come before the icons are ready. It then hooks up the two lock buttons.
    /// </summary>
    private void Start()
    {
        SetCardUsing(_using);
        SetLocked(_locked);
        SetIcon(_cardIconType);
        SetGrowingMark(_growing);

        PersistentScene.Static.AudioManager.ResetSfxVolume(gameObject);
        UIHelper.RegisterUIButtonHandler(LockButton, gameObject, OnClickLockButton, true, true);
        UIHelper.RegisterUIButtonHandler(UnlockButton, gameObject, OnClickUnlockButton, true, true);
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// Locks the card on the server. The callback runs only on success: it swaps the buttons, shows
    /// the lock icon and briefly shows a green confirmation naming the card.
    /// </summary>
    private void OnClickLockButton()
    {
        RequestLockCard(CardSlotIndex, true, () =>
        {
            SetupLockButtons(true);
            SetLocked(true);
            var cardData = PersistentScene.Static.CardDataManager.GetCardData(CardNumber);
            if (cardData != null)
            {
                var msg = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.DECKSETTING_CARD_LOCK, "card", cardData.GetFullName());
                UIHelper.EnableGameObject(LockMessageObject, true);
                UIHelper.SetUiLabelText(LockMessageLabel, msg);
                // Confirmation text color for locking; the unlock handler uses its own fixed
                // color.
                LockMessageLabel.color = new Color(83f / 255f, 211f / 255f, 20f / 255f);

                {
                    // Rescales the label before it is measured, so the background width below uses
                    // the label's final scale.
                    var autoScale = LockMessageLabel.GetComponent<UITextAutoScale>();
                    if (autoScale != null)
                    {
                        autoScale.UpdateLocalScale();
                    }
                }
                var scale = LockMessageBackground.transform.localScale;
                // Background width is the label's rendered width plus 10 units of padding.
                // Example: relativeSize.x 12 at scale 20 gives a width of 250.
                var width = LockMessageLabel.relativeSize.x * LockMessageLabel.transform.localScale.x + 10f;
                LockMessageBackground.transform.localScale = new Vector3(width, scale.y, scale.z);
                // The message is disabled and then shown again through ShowInstantGameObject with
                // 0.5, so the same message can be shown again each time.
                UIHelper.EnableGameObject(LockMessageObject, false);
                UIHelper.ShowInstantGameObject(LockMessageObject, 0.5f);
            }
        }
        );
    }

    public CardData GetCardData()
    {
        return _cardData;
    }

    /// <summary>
    /// Same steps as OnClickLockButton with the unlock message and color; it clears the lock icon
    /// and shows the lock button again.
    /// </summary>
    private void OnClickUnlockButton()
    {
        RequestLockCard(CardSlotIndex, false, () =>
        {
            SetupLockButtons(false);
            SetLocked(false);
            var cardData = PersistentScene.Static.CardDataManager.GetCardData(CardNumber);
            if (cardData != null)
            {
                var msg = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.DECKSETTING_CARD_UNLOCK, "card", cardData.GetFullName());
                UIHelper.EnableGameObject(LockMessageObject, true);
                UIHelper.SetUiLabelText(LockMessageLabel, msg);
                LockMessageLabel.color = new Color(226f / 255f, 19f / 255f, 19f / 255f);

                {
                    var autoScale = LockMessageLabel.GetComponent<UITextAutoScale>();
                    if (autoScale != null)
                    {
                        autoScale.UpdateLocalScale();
                    }
                }
                var scale = LockMessageBackground.transform.localScale;
                var width = LockMessageLabel.relativeSize.x * LockMessageLabel.transform.localScale.x + 10f;
                LockMessageBackground.transform.localScale = new Vector3(width, scale.y, scale.z);
                UIHelper.EnableGameObject(LockMessageObject, false);
                UIHelper.ShowInstantGameObject(LockMessageObject, 0.5f);
            }
        }
        );
    }

    /// <summary>
    /// Static, so other screens can lock a slot without an instance. It sends one slot per request.
    /// On success it writes the new state into PersistentScene's UserCardInfoList entry and then
    /// calls onSucces. On failure it only calls onFail. Both callbacks may be null.
    /// </summary>
    public static void RequestLockCard(int slotIndex, bool locked, Action onSucces = null, Action onFail = null)
    {
        var request = new Shared.CardLock.Request
        {
            CardSlot = new int[] { slotIndex },
            Locked = locked,
        };

        PersistentScene.RequestToServer<Shared.CardLock.Request, Shared.CardLock.Response>(request, response =>
        {
            // The local card list is updated before onSucces runs, so the callback already sees
            // the new Locked value.
            PersistentScene.Static.UserCardInfoList.GetInfo(slotIndex).Locked = locked;
            if (onSucces != null)
            {
                onSucces.Invoke();
            }
        },

        response =>
        {
            if (onFail != null)
            {
                onFail.Invoke();
            }
        },
        PersistentScene.RequestToServerArgs.None
        );
    }

    /// <summary>
    /// Moves the listed panels, and FrameRoot if changeFrame is set, onto the 3DStatUI layer. Each
    /// moved root gets a UIPanel if it has none.
    /// </summary>
    public void Use3DStatUi(bool changeFrame = false)
    {
        int layer = LayerMask.NameToLayer("3DStatUI");
        if (Use3DstatCameraPanels != null)
        {
            foreach (var panel in Use3DstatCameraPanels)
            {
                if (panel == null)
                {
                    continue;
                }
                var uiPanel = panel.GetComponent<UIPanel>();
                if (uiPanel == null)
                {
                    uiPanel = panel.AddComponent<UIPanel>();
                }
                uiPanel.gameObject.layer = layer;

                // Includes inactive widgets so that hidden parts move too.
                var widgets = panel.GetComponentsInChildren<UIWidget>(true);

                // Widgets are disabled and detached from their panel before the layer change and
                // enabled again after it, so each one registers with a panel again after the move.
                foreach (var widget in widgets)
                {
                    widget.enabled = false;
                    widget.panel = null;
                }

                UIHelper.ChangeLayerRecursive(panel, layer);

                foreach (var widget in widgets)
                {
                    widget.enabled = true;
                }
            }
        }

        if (changeFrame)
        {
            if (FrameRoot != null)
            {
                var framePanel = FrameRoot.GetComponent<UIPanel>();
                if (framePanel == null)
                {
                    FrameRoot.AddComponent<UIPanel>();
                }
                UIHelper.ChangeLayerRecursive(FrameRoot, layer);
            }
        }
        // Moves the artwork 0.5 units further along z after the layer change; this offset is added
        // again on every call.
        if (ImageTexture != null)
        {
            var localPosition = ImageTexture.transform.localPosition;
            ImageTexture.transform.localPosition = new Vector3(localPosition.x, localPosition.y, localPosition.z + 0.5f);
        }
    }

    /// <summary>
    /// Snaps the active widgets under each listed object to pixel size. The array entries
    /// themselves are not null-checked.
    /// </summary>
    public void SetPixelPerfect()
    {
        if (PixelPerfectObjects == null)
        {
            return;
        }

        foreach (var go in PixelPerfectObjects)
        {
            var widgets = go.GetComponentsInChildren<UIWidget>();
            if (widgets == null)
            {
                continue;
            }

            foreach (var wid in widgets)
            {
                wid.MakePixelPerfect();
            }
        }
    }

    /// <summary>
    /// Cached UIPanel of NamePosition; the fade below animates this panel's alpha.
    /// </summary>
    private UIPanel _kodexNamePanel = null;

    /// <summary>
    /// Fades the NamePosition panel, not FrameRoot, from 'from' to 'to'. It does nothing when that
    /// object has no UIPanel. The alpha is set to 'from' at once so the delay period shows the
    /// start value.
    /// </summary>
    public void PlayFrameRootAlphaAnim(float from, float to, float delay, float duration)
    {
        if (_kodexNamePanel == null)
        {
            _kodexNamePanel = NamePosition.GetComponent<UIPanel>();
            if (_kodexNamePanel == null)
            {
                return;
            }
        }

        var dic = iTween.Hash();

        _kodexNamePanel.alpha = from;
        dic.Add("from", from);
        dic.Add("to", to);
        dic.Add("delay", delay);
        dic.Add("time", duration);
        dic.Add("easetype", iTween.EaseType.linear);
        dic.Add("onupdatetarget", gameObject);
        // iTween calls the update method by this name on this gameObject; renaming
        // FrameRootAlphaAnimUpdate breaks the fade without any compile error.
        dic.Add("onupdate", "FrameRootAlphaAnimUpdate");

        iTween.ValueTo(gameObject, dic);
    }

    private void FrameRootAlphaAnimUpdate(float value)
    {
        if (_kodexNamePanel == null)
        {
            return;
        }
        _kodexNamePanel.alpha = value;
    }

    public bool IsSelected()
    {
        return false;
    }

    public bool IsLocked()
    {
        return _locked;
    }

    /// <summary>
    /// Plays the select or deselect sound according to _selected; nothing in this class sets that
    /// field.
    /// </summary>
    public void PlaySelectSound()
    {
        SoundHelper.Play(_selected ? SelectAudioSource : DeselectAudioSource, 0f, false);
    }

    /// <summary>
    /// Caller picks the sound; true plays SelectAudioSource.
    /// </summary>
    public void PlaySelectSound(bool select)
    {
        SoundHelper.Play(select ? SelectAudioSource : DeselectAudioSource, 0f, false);
    }

    /// <summary>
    /// Sets only the lock icon. The lock buttons are handled by SetupLockButtons.
    /// </summary>
    public void SetLocked(bool show)
    {
        _locked = show;
        UIHelper.EnableGameObject(LockedIcon, _locked);
    }

    public void ToggleLocked()
    {
        _locked = !_locked;
        UIHelper.EnableGameObject(LockedIcon, _locked);
    }

    public void SetGrowingMark(bool show)
    {
        _growing = show;
        UIHelper.EnableGameObject(AccelIcon, _growing);
    }

    public enum CardIconType
    {
        None,
        Locked,
        Selected,
        Delete
    }

    /// <summary>
    /// Stores the icon type for Start. Only Selected has a visible icon here; the other values just
    /// hide SelectedIcon.
    /// </summary>
    public void SetIcon(CardIconType iconType)
    {
        _cardIconType = iconType;
        UIHelper.EnableGameObject(SelectedIcon, iconType == CardIconType.Selected);
    }

    /// <summary>
    /// Enables the disabled-window list and hides every child except the faction overlay from
    /// SetCardFrameGrade, so at most one overlay shows. The overlay is toggled last, which also
    /// hides it when isDisabled is false.
    /// </summary>
    public void SetCardDisabled(bool isDisabled)
    {
        UIHelper.EnableGameObject(DisabledWindowObjects, isDisabled);
        if (isDisabled && DisabledWindowObjects != null)
        {
            foreach (var go in DisabledWindowObjects.GameObjects)
            {
                if (go != DisabledSprite)
                {
                    UIHelper.EnableGameObject(go, false);
                }
            }
        }
        UIHelper.EnableGameObject(DisabledSprite, isDisabled);
    }

    public void SetCardUsing(bool isUsing)
    {
        _using = isUsing;
        UIHelper.EnableGameObject(UsingIcon, _using);
    }

    public void ShowLockButtons(bool showed)
    {
        UIHelper.EnableGameObject(LockButton, false);
        UIHelper.EnableGameObject(UnlockButton, false);
    }

    /// <summary>
    /// While a popup is open both buttons stay hidden. Otherwise the button shown is the one that
    /// does the opposite of the current state: Lock for an unlocked card, Unlock for a locked one.
    /// </summary>
    public void SetupLockButtons(bool locked)
    {
        if (IsPopupOn)
        {
            ShowLockButtons(false);
        }
        else
        {
            UIHelper.EnableGameObject(LockButton, !locked);
            UIHelper.EnableGameObject(UnlockButton, locked);
        }
    }

    /// <summary>
    /// The card counts as visible when its collider bounds, widened on x, meet the camera frustum.
    /// It returns false when there is no ImageTexture, UI camera or collider, unless AlwaysVisible
    /// is set.
    /// </summary>
    public bool CheckIsInCamera()
    {
        bool isInCamera = false;

        if (AlwaysVisible == true)
        {
            return true;
        }

        if (ImageTexture != null && PersistentScene.Static.UiCamera != null && collider != null)
        {
            if (_cameraPlanes == null)
            {
                _cameraPlanes = GeometryUtility.CalculateFrustumPlanes(PersistentScene.Static.UiCamera.camera);
            }
            if (_cameraPlanes != null)
            {
                // Bounds.Expand adds the given amount to the total size, so each side grows by one
                // orthographic size. Example: orthographicSize 1 widens the box by 1 on the left
                // and 1 on the right. Cards just beside the screen therefore still count as
                // visible.
                float orthographicWith = PersistentScene.Static.UiCamera.camera.orthographicSize * 2;
                Bounds bounds = collider.bounds;
                bounds.Expand(new Vector3(orthographicWith, 0, 0));

                if (GeometryUtility.TestPlanesAABB(_cameraPlanes, bounds) == true)
                {
                    isInCamera = true;
                }
            }
        }
        return isInCamera;
    }

    /// <summary>
    /// The order matters: visibility is computed before the labels are toggled and before
    /// UpdateMaterial reports it to the template manager. UpdateStatBuff runs last so its label
    /// alphas are the final ones for the frame.
    /// </summary>
    private void Update()
    {
        AliveTime += UnityEngine.Time.deltaTime;

        IsInCamera = CheckIsInCamera();

        var showStatValue = IsInCamera && _show;
        if (_showStatValue != showStatValue)
        {
            _showStatValue = showStatValue;
            UIHelper.EnableGameObject(LevelLabel, _showStatValue);
            UIHelper.EnableGameObject(CostLabel, _showStatValue);
            UIHelper.EnableGameObject(AttackLabel, _showStatValue);
            UIHelper.EnableGameObject(HpLabel, _showStatValue);
        }

        UpdateMaterial();
        UpdateDebugValue();
        UpdateStatBuff();
    }

    /// <summary>
    /// Runs every frame. Worn cards are skipped because their material comes from LoadImageTexture.
    /// Reading CardTemplate already tries an allocation, so the null branch below runs only when
    /// that attempt failed, and it tries again.
    /// </summary>
    public void UpdateMaterial()
    {
        if (_isWornCard)
        {
            return;
        }

        if (CardTemplate == null)
        {
            var level = UserCardInfo != null ? UserCardInfo.GetSelectedEvolveCount(_cardData) : 0;
            CardTemplate = PersistentScene.Static.CardTemplateCounterManager.AllocCardTemplate(SizeType, CardImageIndex, (CardEvolutionLevel)level);
            if (CardTemplate == null)
            {
                DebugWrapper.LogWarning("NULL CARD : " + CardImageIndex + " " + SizeType);
            }
        }
        else if (CardTemplate != null && UseCustomCardTexture == false)
        {
            // Reports whether the card is visible for this lease every frame.
            PersistentScene.Static.CardTemplateCounterManager.Notify(CardTemplate, IsInCamera);
            if (CardTemplate.Material != null && CardTemplate.Material.mainTexture != null)
            {
                SetMaterial(CardTemplate.Material);
            }
            else
            {
                // Without a material or texture the lease is dropped, and the next read of
                // CardTemplate allocates a new one.
                CardTemplate = null;
            }
        }
    }

    /// <summary>
    /// Dropping the lease makes the next read allocate artwork at the new size.
    /// </summary>
    public void ChangeSizeType(CardMaterialSizeType sizeType)
    {
        SizeType = sizeType;
        CardTemplate = null;
    }

    /// <summary>
    /// Keeps the size but drops the lease, for example after the evolve level changed, so the
    /// artwork is fetched again.
    /// </summary>
    public void Refresh()
    {
        ChangeSizeType(SizeType);
    }

    private void UpdateDebugValue()
    {
        DebugCardSlotIndex = CardSlotIndex;
    }

    /// <summary>
    /// Rate values passed to RateCalculator.GetValuePptt for attack and HP. 10000 is the starting
    /// value. SetCardRate only stores new values; they take effect on the next SetCardData.
    /// </summary>
    private int _atkRate = 10000;
    private int _hpRate = 10000;

    public void SetCardRate(int atkRate, int hpRate)
    {
        _atkRate = atkRate;
        _hpRate = hpRate;
    }

    /// <summary>
    /// Faction and rarity last applied by SetCardFrameGrade. The -1 start value makes the first
    /// call always apply the frame.
    /// </summary>
    private int _cardFrameFaction = -1;
    private int _cardFrameRarity = -1;

    /// <summary>
    /// Fills the card from user data and the card table. When there is no user info, level 1, no
    /// enhancement and no holo are used. Attack and HP pass through the stored rates and then the
    /// role bonus. The frame is refreshed only when the card number changes.
    /// </summary>
    public void SetCardData(UserCardInfo userCardInfo, CardData cardData, BoostCheckType boostCheckType, BoostValueShowType boostValueShowType)
    {
        // Counts as changed whenever either side is null, so passing null user info always leads
        // to a frame refresh.
        var isUserCardInfoChanged = (UserCardInfo == null || userCardInfo == null || UserCardInfo.CardNumber != userCardInfo.CardNumber);
        UserCardInfo = userCardInfo;
        _cardData = cardData;
        _itemData = null;
        _isWornCard = false;

        // Without card data the card is hidden and gets the default material, and the method
        // returns. Labels, marks and boost state keep their previous values.
        if (cardData == null)
        {
            Show = false;
            CardNumber = 0;
            CardImageIndex = 0;
            SetMaterial(PersistentScene.Static.CreateDefaultCardMaterial());
            return;
        }

        CardNumber = cardData.Number;
        CardImageIndex = cardData.ImageIndex;

        int level = 1;
        int increasedAtkPptt = 0;
        bool holo = false;

        if (userCardInfo != null)
        {
            level = userCardInfo.Level;
            // EnhanceCount is used as the enhancement argument for both GetAttack and GetHp.
            increasedAtkPptt = userCardInfo.EnhanceCount;
            holo = userCardInfo.SpeicialView;
        }
        Holo = holo;

        int level_atk_base = cardData.GetAttack(level, increasedAtkPptt);
        long ret_attack = RateCalculator.GetValuePptt(level_atk_base, _atkRate);

        int increasedHpPptt = userCardInfo == null ? 0 : userCardInfo.EnhanceCount;
        int level_hp_base = cardData.GetHp(level, increasedHpPptt);
        long ret_hp = RateCalculator.GetValuePptt(level_hp_base, _hpRate);

        switch (RoleType)
        {
            case CardRoleType.Tanker:
                // Integer percent bonus from the common table. Example: RoleEffect_Tanker 20 and
                // HP 1000 give 1000 * 120 / 100 = 1200. Healer gets no bonus.
                ret_hp = ret_hp * (PersistentScene.Static.CommonDataManager.CommonTableData.RoleEffect_Tanker + 100) / 100;
                break;
            case CardRoleType.Dealer:
                ret_attack = ret_attack * (PersistentScene.Static.CommonDataManager.CommonTableData.RoleEffect_Dealer + 100) / 100;
                break;
            case CardRoleType.Healer:
                break;
        }

        UIHelper.SetUiLabelText(CostLabel, cardData.Cost);
        UIHelper.SetUiLabelText(LevelLabel, level);
        UIHelper.SetUiLabelText(AttackLabel, ret_attack);
        UIHelper.SetUiLabelText(HpLabel, ret_hp);

        SetSkillData(userCardInfo, false);

        // Holo can be true only when userCardInfo was given, so userCardInfo is not null on this
        // path.
        if (holo && cardData.SpecialViewType != SpecialViewType.None)
        {
            bool exist3DResources = false;
            bool existSpineResources = false;
            if (cardData.SpecialViewType == SpecialViewType.Dim)
            {
                exist3DResources = CardDetailPopupComponent.Have3DResources(cardData, CardEvolutionLevel.Chaos);
            }
            else if (cardData.SpecialViewType == SpecialViewType.Anim)
            {
                existSpineResources = CardDetailPopupComponent.HaveSpineResources(cardData.ImageIndex.ToString(CultureInfo.InvariantCulture), false);
            }


            // The marker is yellow once the card is unique or has reached its maximum evolve
            // count, and gray otherwise.
            Color color = cardData.IsUnique() || userCardInfo.EvolveCount >= cardData.EvolveCount ? Color.yellow : Color.gray;
            // The 3D marker needs Dim resources at the Chaos level, and the anim marker needs
            // Spine resources for the image index. A card with neither resource shows no marker.
            UIHelper.EnableGameObject(HoloRoot, exist3DResources);
            if (exist3DResources)
            {
                UIHelper.SetUiWidgetColor(HoloRoot, color);
            }
            UIHelper.EnableGameObject(AnimRoot, existSpineResources);
            if (existSpineResources)
            {
                UIHelper.SetUiWidgetColor(AnimRoot, color);
            }
        }
        else
        {
            UIHelper.EnableGameObject(HoloRoot, false);
            UIHelper.EnableGameObject(AnimRoot, false);
        }

        // Runs after the normal labels are filled, so it can switch them off when the boost values
        // replace them.
        ApplyBoostInfo(userCardInfo, cardData, boostCheckType, boostValueShowType);

        if (isUserCardInfoChanged)
        {
            RefreshFrame();
        }
    }

    /// <summary>
    /// Computes boosted values through MixCardData. When a boost applies, the requested show mode
    /// is used. Otherwise the mode falls back to None and the boost labels are hidden.
    /// </summary>
    private void ApplyBoostInfo(UserCardInfo userCardInfo, CardData cardData, BoostCheckType boostCheckType, BoostValueShowType boostValueShowType)
    {
        _boostCheckType = boostCheckType;

        var boostedCardInfo = new MixCardData(userCardInfo, cardData, boostCheckType);
        if (boostedCardInfo.BoostApplied)
        {
            UIHelper.EnableGameObject(BoostMark, true);

            UIHelper.SetUiLabelText(BoostCostLabel, boostedCardInfo.Cost);
            UIHelper.SetUiLabelText(BoostLevelLabel, boostedCardInfo.Level);
            UIHelper.SetUiLabelText(BoostAttackLabel, boostedCardInfo.Attack);
            UIHelper.SetUiLabelText(BoostHpLabel, boostedCardInfo.Hp);

            SetBoostStatData(userCardInfo, cardData);

            _boostValueShowType = boostValueShowType;
        }
        else
        {
            UIHelper.EnableGameObject(BoostMark, false);

            _boostValueShowType = BoostValueShowType.None;
        }

        // None shows only the normal labels at full alpha. Flash shows both sets and leaves the
        // alpha to UpdateStatBuff. Show shows only the boost labels.
        switch (_boostValueShowType)
        {
            case BoostValueShowType.None:
                {
                    UIHelper.EnableGameObject(CostLabel, true);
                    UIHelper.EnableGameObject(LevelLabel, true);
                    UIHelper.EnableGameObject(AttackLabel, true);
                    UIHelper.EnableGameObject(HpLabel, true);

                    UIHelper.EnableGameObject(BoostCostLabel, false);
                    UIHelper.EnableGameObject(BoostLevelLabel, false);
                    UIHelper.EnableGameObject(BoostAttackLabel, false);
                    UIHelper.EnableGameObject(BoostHpLabel, false);

                    SetNormalStatLabelAlpha(1f);
                }
                break;
            case BoostValueShowType.Flash:
                {
                    UIHelper.EnableGameObject(CostLabel, true);
                    UIHelper.EnableGameObject(LevelLabel, true);
                    UIHelper.EnableGameObject(AttackLabel, true);
                    UIHelper.EnableGameObject(HpLabel, true);

                    UIHelper.EnableGameObject(BoostCostLabel, true);
                    UIHelper.EnableGameObject(BoostLevelLabel, true);
                    UIHelper.EnableGameObject(BoostAttackLabel, true);
                    UIHelper.EnableGameObject(BoostHpLabel, true);
                }
                break;
            case BoostValueShowType.Show:
                {
                    UIHelper.EnableGameObject(CostLabel, false);
                    UIHelper.EnableGameObject(LevelLabel, false);
                    UIHelper.EnableGameObject(AttackLabel, false);
                    UIHelper.EnableGameObject(HpLabel, false);

                    UIHelper.EnableGameObject(BoostCostLabel, true);
                    UIHelper.EnableGameObject(BoostLevelLabel, true);
                    UIHelper.EnableGameObject(BoostAttackLabel, true);
                    UIHelper.EnableGameObject(BoostHpLabel, true);

                    SetEnchantStatLabelAlpha(1f);
                }
                break;
        }
    }

    public void SetCardDetailInfoEnable(bool enable = true)
    {
        UIHelper.EnableGameObject(CardDetailInfoObjects.DetailInfoGameObject, enable);
    }

    /// <summary>
    /// Returns early without user info or table data and leaves the labels as they were. It fills
    /// the skill title and description with the persistent boost applied, the enhance cells, and an
    /// evolve counter.
    /// </summary>
    public void SetSkillData(UserCardInfo userCardInfo, bool isBuffedByLeader)
    {
        const bool SHOW_SKILL_DETAIL = true;

        if (userCardInfo == null)
        {
            return;
        }

        CardData cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
        if (cardData == null)
        {
            return;
        }

        // The description builder receives both the point bonus rate and the boosted card values.
        // The same isBuffedByLeader flag is passed for two arguments.
        var postBoostRate = PersistentScene.Static.BoostCardManager.GetPointBonusRate(cardData.Number, PersistentScene.Static.CommonDataManager.CommonTableData);
        var boostedCard = new MixCardData(userCardInfo, cardData, BoostCheckType.CheckPersistent);

        SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(cardData.SkillIndex, cardData.SkillLevel);

        string title;
        string description;

        if (skillData != null)
        {
            title = skillData.NameKor;
            description = CardDetailPopupComponent.BuildSkillDescText(skillData, boostedCard, postBoostRate, isBuffedByLeader, isBuffedByLeader, SHOW_SKILL_DETAIL);
        }
        else
        {
            // When the skill is missing the title is empty, but the description is still built
            // with a null skill.
            title = string.Empty;
            description = CardDetailPopupComponent.BuildSkillDescText(null, boostedCard, postBoostRate, isBuffedByLeader, isBuffedByLeader, SHOW_SKILL_DETAIL);
        }

        UIHelper.SetUiLabelText(CardDetailInfoObjects.SkillTitleLabel, title);
        UIHelper.SetUiLabelText(CardDetailInfoObjects.SkillDescLabel, description);

        var maxEnhanceCount = cardData.GetEnhanceMaxCount(userCardInfo.EnhanceCount);
        CardDetailInfoObjects.CardBindCell.SetEnableCells(userCardInfo.EnhanceCount, maxEnhanceCount);

        const bool isActive = true;

        // The current count is yellow once at least one evolve is done and gray at zero. A second
        // gray tag before " / max" is added until the maximum is reached. Examples: 1 of 3 gives
        // yellow "1" and gray " / 3"; 3 of 3 stays yellow throughout.
        var colorString = userCardInfo.EvolveCount == 0 ?
            StatString.ColorToNGUIFormat(Color.gray) : StatString.ColorToNGUIFormat(Color.yellow);

        var evolveTextBuilder = new System.Text.StringBuilder();
        evolveTextBuilder.Append(colorString);
        evolveTextBuilder.Append(userCardInfo.EvolveCount);
        if (userCardInfo.EvolveCount != cardData.EvolveCount)
        {
            evolveTextBuilder.Append(StatString.ColorToNGUIFormat(Color.gray));
        }
        evolveTextBuilder.Append(" / ");
        evolveTextBuilder.Append(cardData.EvolveCount);
        UIHelper.SetUiLabelText(CardDetailInfoObjects.EvolveValueLabel, evolveTextBuilder);

        // Unique cards show the empower label instead of the evolve label.
        var isUnique = cardData.IsUnique() == isActive;
        UIHelper.EnableGameObject(CardDetailInfoObjects.EvolveLabel, !isUnique);
        UIHelper.EnableGameObject(CardDetailInfoObjects.EmpowerLabel, isUnique);
    }

    /// <summary>
    /// Shows a worn item in place of a user card. Only Worn items whose FunctionArgs reach the
    /// SkillType index are shown; anything else returns without changes. The SkillType arg is used
    /// as the faction for both the mark and the frame.
    /// </summary>
    public void SetItemData(ItemData itemData)
    {
        if (itemData.ItemType != ItemType.Worn)
        {
            return;
        }

        if (itemData.FunctionArgs == null || itemData.FunctionArgs.Length <= (int)WornCardIndex.SkillType)
        {
            return;
        }

        var itemDecorator = new WornCardDecorator(itemData);
        // Grade is raised to at least 1 before it is used as the frame rarity.
        var rarity = System.Math.Max(itemDecorator.GetFunctionArg(WornCardIndex.BasicStatGrade), 1);

        // Clearing UserCardInfo and setting _isWornCard makes CardSlotIndex return the item number
        // and makes UpdateMaterial stop managing the artwork.
        UserCardInfo = null;
        _itemData = itemData;
        _isWornCard = true;

        // Worn items have no real stats, so fixed placeholder values are shown.
        UIHelper.SetUiLabelText(CostLabel, 0);
        UIHelper.SetUiLabelText(LevelLabel, 1);
        UIHelper.SetUiLabelText(AttackLabel, 0);
        UIHelper.SetUiLabelText(HpLabel, 0);

        // -1 matches neither skill type, so both skill marks are hidden. The card shows no role
        // mark or stars.
        SetSkillActivenessType(-1);
        SetRole(CardRoleType.Wild);
        SetFaction(itemData.FunctionArgs[(int)WornCardIndex.SkillType]);
        SetRarityStars(0);
        SetCardFrameGrade(itemData.FunctionArgs[(int)WornCardIndex.SkillType], (int)rarity);
        UIHelper.SetUiLabelText(TitleLabel, itemData.Name);

        LoadImageTexture(itemDecorator.GetImageIndex());
    }

    /// <summary>
    /// Maps the image type to a bundle named WornCard&lt;n&gt;.qu under /General/Card. Unlisted
    /// types use WornCard4. The material is assigned when the load callback runs, not during this
    /// call.
    /// </summary>
    private void LoadImageTexture(WornCardImageType imageType)
    {
        if (ImageTexture == null)
        {
            return;
        }

        var bundlePath = PersistentScene.GetAssetbundlePath("/General/Card") + "/";

        var imageName = string.Empty;

        switch (imageType)
        {
            case WornCardImageType.Eastern:
                imageName = "WornCard1";
                break;

            case WornCardImageType.Western:
                imageName = "WornCard2";
                break;

            case WornCardImageType.SF:
                imageName = "WornCard3";
                break;

            case WornCardImageType.Mystery:
                imageName = "WornCard0";
                break;

            case WornCardImageType.SpecialReward:
                imageName = "WornCard8";
                break;

            case WornCardImageType.SpecialRewardPlus:
                imageName = "WornCard9";
                break;
            default:
                imageName = "WornCard4";
                break;
        }

        bundlePath += imageName + ".qu";
        bundlePath = AssetbundleManager.ReplaceDirectorySeparator(bundlePath);

        PersistentScene.Static.CreateWornCardMaterial(
            bundlePath,
            imageName,
            (assetbundle, createdMaterial) =>
            {
                ImageTexture.material = createdMaterial;
            });
    }

    /// <summary>
    /// Reloads the frame marks, stars and full title from the table entry for UserCardInfo. Nothing
    /// changes when either the user info or the table entry is missing.
    /// </summary>
    public void RefreshFrame()
    {
        if (UserCardInfo == null)
        {
            return;
        }

        var cardData = PersistentScene.Static.CardDataManager.GetCardData(UserCardInfo.CardNumber);
        if (cardData == null)
        {
            return;
        }

        SetSkillActivenessType(cardData.Passive);
        SetRole(cardData.Role);
        SetFaction(cardData.Faction);
        SetRarityStars(cardData.Rarity);
        SetCardFrameGrade(cardData.Faction, cardData.Rarity);
        UIHelper.SetUiLabelText(TitleLabel, cardData.GetFullName());
    }

    public void EnableIconsAndSelections(bool show)
    {
        UIHelper.EnableGameObject(IconRoot, show);
        UIHelper.EnableGameObject(SelectSpriteRoot, show);
    }

    /// <summary>
    /// Assigns only when the material differs or none is set, so the per-frame call from
    /// UpdateMaterial leaves an already matching material alone.
    /// </summary>
    private void SetMaterial(Material material)
    {
        if (ImageTexture != null)
        {
            if (ImageTexture.material != null && ImageTexture.material.Equals(material) == false)
            {
                ImageTexture.material = material;
            }
            else if (ImageTexture.material == null)
            {
                ImageTexture.material = material;
            }
        }
    }

    /// <summary>
    /// Tears down the layered portrait. The root is found as the character layer's parent, the
    /// layer objects are destroyed and then the root, and the layer bundle is unloaded. Clearing
    /// the flag lets a later conversion start fresh.
    /// </summary>
    public void DestroyMotionPortrait()
    {
        GameObject moRootObject = null;
        if (CharacterMotionPortraitComponent != null)
        {
            moRootObject = CharacterMotionPortraitComponent.transform.parent.gameObject;
            Destroy(CharacterMotionPortraitComponent.GameObject);
            CharacterMotionPortraitComponent = null;
        }
        if (BackgroundMotionPortraitComponent != null)
        {
            Destroy(BackgroundMotionPortraitComponent.gameObject);
            BackgroundMotionPortraitComponent = null;
        }
        if (EffectMotionPortraitComponent != null)
        {
            Destroy(EffectMotionPortraitComponent.gameObject);
            EffectMotionPortraitComponent = null;
        }

        Destroy(moRootObject);
        PersistentScene.Static.AssetbundleManager.UnloadAssetbundle(_layerBundlepath, false, true);
        _layerBundlepath = string.Empty;

        _motionPortraitComponentLoaded = false;
    }

    /// <summary>
    /// Starts the conversion as a coroutine because it waits for the artwork and for the layer
    /// bundle to load.
    /// </summary>
    public void ConvertToMotionPortrait(int cellCountX, int cellCountY, float bStr = 0, float cStr = 0, float eStr = 0, float zOffset = 0, bool cullEnable = false)
    {
        StartCoroutine(ConvertToMotionPortraitCoroutine(cellCountX, cellCountY, cullEnable, bStr, cStr, eStr, zOffset));
    }

    /// <summary>
    /// Bundle holding the portrait layers. It is derived from the artwork bundle name and unloaded
    /// by DestroyMotionPortrait.
    /// </summary>
    private string _layerBundlepath = string.Empty;

    /// <summary>
    /// Set by the bundle callback. It ends the wait loop below and also marks that a portrait
    /// exists, so the next conversion destroys it first.
    /// </summary>
    private bool _motionPortraitComponentLoaded = false;
    /// <summary>
    /// It waits for Small-size artwork and an assigned material. It then loads the layer bundle and
    /// builds one mesh per color layer that share one heightmap. Missing heightmap or character
    /// textures stop it with ImageTexture still shown.
    /// </summary>
    private IEnumerator ConvertToMotionPortraitCoroutine(int cellCountX, int cellCountY, bool cullEnable, float bStr = 0, float cStr = 0, float eStr = 0, float zOffset = 0)
    {
        if (_motionPortraitComponentLoaded)
        {
            DestroyMotionPortrait();
        }

        if (CharacterMotionPortraitComponent != null)
        {
            yield break;
        }

        if (ImageTexture == null)
        {
            yield break;
        }

        // Waits for Small artwork only; the layer bundle name is derived from that template's
        // bundle name.
        while (CardTemplate == null || CardTemplate.SizeType != CardMaterialSizeType.Small)
        {
            yield return null;
        }

        while (ImageTexture.material == null)
        {
            yield return null;
        }

        AssetBundle assetBundle = null;

        // Example: an artwork bundle named xyzN.qu becomes xyzC.qu.
        _layerBundlepath = CardTemplate.AssetbundleName.Replace("N.", "C.");
        PersistentScene.Static.AssetbundleManager.GetAssetbundle(_layerBundlepath, null, (loadedbundle, error) =>
        {
            if (error != null)
            {
                DebugWrapper.LogError(error);
            }

            assetBundle = loadedbundle;
            _motionPortraitComponentLoaded = true;
        });

        while (_motionPortraitComponentLoaded == false)
        {
            yield return null;
        }

        if (assetBundle == null)
        {
            DebugWrapper.LogWarning("Null assetbundle");
            yield break;
        }

        string cardcode = System.IO.Path.GetFileNameWithoutExtension(_layerBundlepath);
        if (string.IsNullOrEmpty(cardcode))
        {
            DebugWrapper.LogError("Filename extract failed");
            yield break;
        }

        // The last character is dropped, and a suffix letter then names each texture. Continuing
        // the example, xyzC gives the code xyz and the heightmap xyzL. The R texture is the
        // character, G the background, B the effects, and D a flat backdrop.
        cardcode = cardcode.Substring(0, (cardcode.Length - 1));
        string heightmapTextureName = cardcode + "L";

        Texture2D heightmapTexture = PersistentScene.Static.AssetbundleManager.LoadAsset<Texture2D>(assetBundle, heightmapTextureName);
        if (heightmapTexture == null)
        {
            yield break;
        }

        string rTextureName = cardcode + "R";
        Texture2D rTexture = PersistentScene.Static.AssetbundleManager.LoadAsset<Texture2D>(assetBundle, rTextureName);

        string gTextureName = cardcode + "G";
        Texture2D gTexture = PersistentScene.Static.AssetbundleManager.LoadAsset<Texture2D>(assetBundle, gTextureName);

        string bTextureName = cardcode + "B";
        Texture2D bTexture = PersistentScene.Static.AssetbundleManager.LoadAsset<Texture2D>(assetBundle, bTextureName);

        string bgTextureName = cardcode + "D";
        Texture2D bgTexture = PersistentScene.Static.AssetbundleManager.LoadAsset<Texture2D>(assetBundle, bgTextureName);

        if (rTexture == null)
        {
            DebugWrapper.LogError("CharTexture null");
            yield break;
        }

        DebugWrapper.Log("Begin converting to motion portrait : " + CardTemplate.AssetbundleName);

        // Not read afterwards.
        var imageMaterial = ImageTexture.material;

        // The flat image is hidden only after the required textures are found; the meshes now
        // replace it.
        ImageTexture.enabled = false;

        Material characterMaterial = new Material(Shader.Find("IO_Unlit_Transparent_Colored_ZWriteOn_Cull"));
        characterMaterial.SetTexture("_MainTex", rTexture);//Character
        // Every layer reads the same heightmap through a different channel color: red for the
        // character, green for the background and blue for the effects. Only the character builds
        // morph data.
        CharacterMotionPortraitComponent = CreateMotionPortraitComponent(characterMaterial, heightmapTexture, ImageTexture, cellCountX, cellCountY, new Color(1, 0, 0, 0), zOffset, true);

        if (gTexture != null)
        {
            Material backgroundMaterial = new Material(Shader.Find("IO_Unlit_Transparent_Colored_ZWriteOn_Cull"));
            backgroundMaterial.SetTexture("_MainTex", gTexture);//Background
            BackgroundMotionPortraitComponent = CreateMotionPortraitComponent(backgroundMaterial, heightmapTexture, ImageTexture, cellCountX, cellCountY, new Color(0, 1, 0, 0), zOffset);
        }

        if (bTexture != null)
        {
            Material effectMaterial = new Material(Shader.Find("IO_Unlit_Transparent_Colored_ZWriteOn_Cull"));
            effectMaterial.SetTexture("_MainTex", bTexture);//Effects
            EffectMotionPortraitComponent = CreateMotionPortraitComponent(effectMaterial, heightmapTexture, ImageTexture, cellCountX, cellCountY, new Color(0, 0, 1, 0), zOffset);
        }

        // The root sits at the character's position under this object. Reassigning a transform's
        // parent keeps world position, so the layers stay where CreateMotionPortraitComponent
        // placed them.
        GameObject moRoot = new GameObject("MotionPortraitRoot");
        PortraitRootComponent rootComponent = moRoot.AddComponent<PortraitRootComponent>();
        moRoot.transform.parent = this.gameObject.transform;
        moRoot.layer = CharacterMotionPortraitComponent.gameObject.layer;
        moRoot.transform.localPosition = CharacterMotionPortraitComponent.transform.localPosition;
        moRoot.transform.localScale = Vector3.one;
        moRoot.transform.localRotation = Quaternion.identity;

        // Reparented in the order background, character, effect, which fixes their order among the
        // root's children.
        if (BackgroundMotionPortraitComponent != null)
        {
            BackgroundMotionPortraitComponent.transform.parent = moRoot.transform;
        }
        CharacterMotionPortraitComponent.transform.parent = moRoot.transform;
        if (EffectMotionPortraitComponent != null)
        {
            EffectMotionPortraitComponent.transform.parent = moRoot.transform;
        }

        rootComponent.CharacterComponent = CharacterMotionPortraitComponent;
        rootComponent.BackgroundComponent = BackgroundMotionPortraitComponent;
        rootComponent.EffectComponent = EffectMotionPortraitComponent;

        // The optional backdrop is a plain quad at zOffset, scaled like the artwork.
        if (bgTexture != null)
        {
            Material bgMaterial = new Material(Shader.Find("Unlit/Texture"));
            bgMaterial.mainTexture = bgTexture;

            GameObject bgObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
            MeshRenderer bgRenderer = bgObject.GetComponent<MeshRenderer>();
            bgRenderer.material = bgMaterial;

            bgObject.layer = moRoot.layer;
            bgObject.transform.parent = moRoot.transform;
            bgObject.transform.localPosition = new Vector3(0, 0, zOffset);
            bgObject.transform.localScale = ImageTexture.transform.localScale;
            bgObject.transform.localRotation = Quaternion.identity;
        }

        rootComponent.LoadMetaDataFromAssetbundle(assetBundle, cardcode);

        if (cullEnable)
        {
            rootComponent.SetCullWindows(ImageTexture.transform);
        }
    }

    /// <summary>
    /// Starts the Spine loading. onLoaded always receives the animation, or null on any failure.
    /// </summary>
    public void ConvertToSpinePortrait(string resourceId, bool useBaseSpine, Action<SkeletonAnimation> onLoaded)
    {
        StartCoroutine(ConvertToSpinePortraitCoroutine(resourceId, useBaseSpine, onLoaded));
    }

    /// <summary>
    /// On Windows, or when a base Spine is requested, the prefab loads synchronously from Resources
    /// or an asset path. Otherwise it comes from a downloaded bundle, and onLoaded runs in the load
    /// callback after the coroutine has ended.
    /// </summary>
    public IEnumerator ConvertToSpinePortraitCoroutine(string resourceId, bool useBaseSpine, Action<SkeletonAnimation> onLoaded)
    {
        if (PersistentScene.IsWindows || useBaseSpine)
        {
            UnityEngine.Object spinePrefab = null;
            if (useBaseSpine)
            {
                spinePrefab = Resources.Load("Spine/" + resourceId + "CS");
            }
            else
            {
                spinePrefab = Resources.LoadAssetAtPath<GameObject>("Assets/AssetbundleSource/iPhone4/Spine/" + resourceId + "CS.prefab");
            }

            if (spinePrefab == null)
            {
                onLoaded(null);
                yield break;
            }

            GameObject spineObject = Instantiate(spinePrefab) as GameObject;
            if (spineObject == null)
            {
                onLoaded(null);
                yield break;
            }

            var spine = spineObject.GetComponent<SkeletonAnimation>();
            if (spine == null)
            {
                spine = spineObject.AddComponent<SkeletonAnimation>();
            }

            // Both branches place the object the same way: Water layer, child of SpinePosition,
            // scale 0.4, at the artwork's local position.
            spineObject.layer = LayerMask.NameToLayer("Water");
            spineObject.transform.parent = SpinePosition.transform;
            spineObject.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
            spineObject.transform.localRotation = Quaternion.identity;
            spineObject.transform.localPosition = ImageTexture.transform.localPosition;

            onLoaded(spine);
            yield break;
        }

        string spineResourceName = resourceId + "CS";
        string assetbundlePath = PersistentScene.GetAssetbundlePath("/Spine/" + spineResourceName + ".qu");

        DebugWrapper.Log("Load spine assetbundle : " + assetbundlePath);
        PersistentScene.Static.AssetbundleManager.GetAssetbundle(assetbundlePath, null, (assetbundle, error) =>
        {
            if (string.IsNullOrEmpty(error) == false)
            {
                DebugWrapper.LogError("Cannot load spine assetbundle : " + error);
                onLoaded(null);
                return;
            }

            if (assetbundle == null)
            {
                DebugWrapper.LogError("Cannot load spine assetbundle : Null assetbundle");
                onLoaded(null);
                return;
            }

            var spineMeshObject = assetbundle.Load(spineResourceName, typeof(GameObject)) as GameObject;
            var spineObject = spineMeshObject != null ? Instantiate(spineMeshObject) as GameObject : null;

            // The bundle is unloaded once the instance exists; the false argument leaves loaded
            // assets in place.
            PersistentScene.Static.AssetbundleManager.UnloadAssetbundle(assetbundlePath, false, false);

            if (spineObject == null)
            {
                onLoaded(null);
                return;
            }

            var spine = spineObject.GetComponent<SkeletonAnimation>();
            if (spine == null)
            {
                spine = spineObject.AddComponent<SkeletonAnimation>();
            }

            spineObject.layer = LayerMask.NameToLayer("Water");
            spineObject.transform.parent = SpinePosition.transform;
            spineObject.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
            spineObject.transform.localRotation = Quaternion.identity;
            spineObject.transform.localPosition = ImageTexture.transform.localPosition;

            onLoaded(spine);
        });
    }

    /// <summary>
    /// Builds a portrait mesh of cellCountX by cellCountY cells that sits where the artwork widget
    /// is. It copies the widget's layer, parent, position, scale and rotation, and adds zOffset to
    /// the position.
    /// </summary>
    private static MotionPortraitComponent CreateMotionPortraitComponent(Material material, Texture2D heightmapTexture, UITexture imageTexture, int cellCountX, int cellCountY, Color channelColor, float zOffset = 0, bool buildMorphInfo = false)
    {
        int layer = imageTexture.gameObject.layer;
        Transform parent = imageTexture.transform.parent;
        Vector3 localPosition = imageTexture.transform.localPosition;
        Vector3 localScale = imageTexture.transform.localScale;
        // The mesh's depth axis is scaled like its width instead of keeping the widget's z scale.
        localScale.z = localScale.x;
        Quaternion localQuaternion = imageTexture.transform.localRotation;

        MotionPortraitComponent component = MotionPortrait.CreateMotionPortrait(cellCountX, cellCountY, null);
        component.GameObject.name = "MotionPortrait";
        MotionPortrait.SetMotionPortraitImage(component, material);
        component.GameObject.layer = layer;
        component.GameObject.transform.parent = parent;
        component.GameObject.transform.localPosition = localPosition + new Vector3(0, 0, zOffset);
        component.GameObject.transform.localScale = localScale;
        component.GameObject.transform.localRotation = localQuaternion;

        MotionPortrait.SetMotionPortraitHeightmap(component, heightmapTexture, channelColor);
        if (buildMorphInfo)
        {
            MotionPortrait.SetMotionPortraitMorphmap(component, heightmapTexture, cellCountX, cellCountY);
        }
        return component;
    }

    /// <summary>
    /// Moves the character mesh by offset scaled by the absolute depth of each vertex. Example: z
    /// 0.5 and offset (2,0,0) move a vertex 1 on x. Each call starts from Vertices rather than the
    /// mesh's current vertices, so repeated calls do not add up.
    /// </summary>
    public void SetMotionPortraitOffset(Vector3 offset)
    {
        if (CharacterMotionPortraitComponent == null)
        {
            return;
        }

        var vertices = new Vector3[CharacterMotionPortraitComponent.Vertices.Length];
        CharacterMotionPortraitComponent.Vertices.CopyTo(vertices, 0);

        for (int i = 0; i < CharacterMotionPortraitComponent.Vertices.Length; ++i)
        {
            var org = CharacterMotionPortraitComponent.Vertices[i];

            // 0에 가까운 버텍스는 이동하지 않습니다
            var positive = Mathf.Abs(org.z);
            var offsetVertex = offset * positive;

            vertices[i] = org + offsetVertex;
        }
        CharacterMotionPortraitComponent.MeshFilter.sharedMesh.vertices = vertices;
    }

    /// <summary>
    /// 1 shows the passive mark, 0 shows the active mark, and any other value shows neither.
    /// </summary>
    public void SetSkillActivenessType(int passiveInfo)
    {
        UIHelper.EnableGameObject(PassiveMark, passiveInfo == 1);
        UIHelper.EnableGameObject(ActiveMark, passiveInfo == 0);
    }

    public void SetRole(CardRoleType type)
    {
        UIHelper.EnableGameObject(TankerMark, type == CardRoleType.Tanker);
        UIHelper.EnableGameObject(DealerMark, type == CardRoleType.Dealer);
        UIHelper.EnableGameObject(HealerMark, type == CardRoleType.Healer);
    }

    /// <summary>
    /// Faction numbers start at 1. Example: faction 2 lights FactionMark[1]. Faction 0, or a value
    /// beyond the array, shows no mark.
    /// </summary>
    public void SetFaction(int factionType)
    {
        if (FactionMark == null)
        {
            return;
        }

        for (int i = 0; i < FactionMark.Length; i++)
        {
            UIHelper.EnableGameObject(FactionMark[i], factionType == i + 1);
        }
    }

    /// <summary>
    /// At 7 or more only the unique mark is shown. Below that the first numberOfStars stars are
    /// lit. Example: 3 lights stars 0 to 2, and 0 lights none.
    /// </summary>
    private void SetRarityStars(int numberOfStars)
    {
        const int QUNIQUE = 7;
        bool isUnique = numberOfStars >= QUNIQUE;
        UIHelper.EnableGameObject(UniqueStarMark, isUnique);
        if (SingleStars != null)
        {
            for (int i = 0; i < SingleStars.Length; i++)
            {
                UIHelper.EnableGameObject(SingleStars[i], i < numberOfStars && isUnique == false);
            }
        }
    }

    public void SetCardFrameGrade(CardFactionType factionType, CardRarity rarity)
    {
        SetCardFrameGrade((int)factionType, (int)rarity);
    }

    /// <summary>
    /// An out-of-range faction falls back to frame 0. Repeat calls with the same faction and rarity
    /// return early, and the low-graphics option is read only when the frame changes.
    /// </summary>
    public void SetCardFrameGrade(int faction, int rarity)
    {
        if (faction >= FactionFrames.Length)
        {
            faction = 0;
        }

        bool cardFrameGradeChanged = !(_cardFrameFaction == faction && _cardFrameRarity == rarity);
        if (cardFrameGradeChanged == false)
        {
            return;
        }

        // Two rarities share one frame: rarity 1 and 2 give 1, 3 and 4 give 2, 7 gives 4. Below,
        // the index is capped at the last frame in the faction's list.
        int rarityValue = Math.Abs((rarity + 1) / 2);

        if (FactionFrames != null)
        {
            for (int faction_index = 0; faction_index < FactionFrames.Length; ++faction_index)
            {
                var list = FactionFrames[faction_index];
                if (list != null)
                {
                    if (faction_index == faction)
                    {
                        int frameRarityIndex = Math.Min(rarityValue, list.GameObjects.Length - 1);
                        for (var radirity_index = 0; radirity_index < list.GameObjects.Length; ++radirity_index)
                        {
                            UIHelper.EnableGameObject(list.GameObjects[radirity_index], radirity_index == frameRarityIndex);
                        }
                        UIHelper.EnableGameObject(list, true);
                    }
                    else
                    {
                        UIHelper.EnableGameObject(list, false);
                    }
                }
            }
        }

        // Chooses the faction's disabled overlay for SetCardDisabled; the overlay list is indexed
        // by faction.
        if (DisabledWindowObjects != null && DisabledWindowObjects.GameObjects.Length > faction)
        {
            DisabledSprite = DisabledWindowObjects.GameObjects[faction];
        }

        // One effect per faction, shown only for rarity 7 and above and never in low-graphics
        // mode.
        if (QRareFx != null)
        {
            for (int index = 0; index < QRareFx.GameObjects.Length; ++index)
            {
                GameObject fxGo = QRareFx.GameObjects[index];
                if (OptionScene.ClientOptionData.LowGraphicsMode)
                {
                    UIHelper.EnableGameObject(fxGo, false);
                    continue;
                }

                bool enable = (index == faction && rarity >= 7);
                UIHelper.EnableGameObject(fxGo, enable);
            }
        }

        _cardFrameFaction = faction;
        _cardFrameRarity = rarity;
    }

    /// <summary>
    /// Animates the labels from the current user info to resultCardInfo. It does nothing unless
    /// both exist, have the same card number, and the card is in the table.
    /// </summary>
    public void StartStatValueChange(UserCardInfo resultCardInfo, float waitTime)
    {
        if (resultCardInfo == null || UserCardInfo == null)
        {
            return;
        }

        if (resultCardInfo.CardNumber != UserCardInfo.CardNumber)
        {
            return;
        }

        var cardData = PersistentScene.Static.CardDataManager.GetCardData(resultCardInfo.CardNumber);
        if (cardData == null)
        {
            return;
        }

        StartCoroutine(StatValueChangeCoroutine(UserCardInfo, resultCardInfo, cardData, waitTime));
    }

    private const float CardStatChangeTime = 1f;

    private IEnumerator StatValueChangeCoroutine(UserCardInfo prevCardInfo, UserCardInfo postCardInfo, CardData cardData, float waitTime)
    {
        // Set before the animation, so later calls to SetCardData inside the coroutine see the
        // same card number and skip the frame refresh.
        UserCardInfo = postCardInfo;

        var prevLevel = prevCardInfo.Level;
        var postLevel = postCardInfo.Level;
        // Table values without the stored rates or role bonus. The counting animation can
        // therefore end at a different number than the one SetCardData shows afterwards.
        long prevAtkValue = cardData.GetAttack(prevCardInfo.Level, prevCardInfo.EnhanceCount);
        long postAtkValue = cardData.GetAttack(postCardInfo.Level, postCardInfo.EnhanceCount);
        long prevHpValue = cardData.GetHp(prevCardInfo.Level, prevCardInfo.EnhanceCount);
        long postHpValue = cardData.GetHp(postCardInfo.Level, postCardInfo.EnhanceCount);

        if (waitTime > 0)
        {
            yield return new WaitForSeconds(waitTime);
        }

        var timeManager = new ClientNormalTimeManager(CardStatChangeTime);
        while (timeManager.CheckProcessNotEnd() == true)
        {
            // The ratio is the time manager's delta divided by the one-second duration. Mathf.Lerp
            // clamps it to 0..1. Example: level 10 to 20 at ratio 0.5 shows 15.
            var ratio = timeManager.GetDeltaTime(true) / CardStatChangeTime;

            int levelValue = (int)Mathf.Lerp(prevLevel, postLevel, ratio);
            int atkValue = (int)Mathf.Lerp(prevAtkValue, postAtkValue, ratio);
            int hpValue = (int)Mathf.Lerp(prevHpValue, postHpValue, ratio);
            UIHelper.SetUiLabelText(LevelLabel, levelValue);
            UIHelper.SetUiLabelText(HpLabel, hpValue);
            UIHelper.SetUiLabelText(AttackLabel, atkValue);
            yield return null;
        }

        // Replaces the animated values with the full calculation and reuses the boost settings
        // from the last SetCardData.
        SetCardData(postCardInfo, cardData, _boostCheckType, _boostValueShowType);

        // Each changed stat gets a white-to-green ping-pong tween. An existing TweenColor on the
        // label is reused.
        if (prevHpValue != postHpValue)
        {
            const float duration = 0.5f;
            TweenColor tween = HpLabel.GetComponent<TweenColor>();
            if (tween == null)
            {
                tween = HpLabel.gameObject.AddComponent<TweenColor>();
            }
            tween.duration = duration;
            tween.style = UITweener.Style.PingPong;
            tween.from = Color.white;
            tween.to = Color.green;
        }

        if (prevAtkValue != postAtkValue)
        {
            const float duration = 0.5f;
            TweenColor tween = AttackLabel.GetComponent<TweenColor>();
            if (tween == null)
            {
                tween = AttackLabel.gameObject.AddComponent<TweenColor>();
            }
            tween.duration = duration;
            tween.style = UITweener.Style.PingPong;
            tween.from = Color.white;
            tween.to = Color.green;
        }

        if (prevCardInfo.Level != postCardInfo.Level)
        {
            const float duration = 0.5f;
            TweenColor tween = LevelLabel.GetComponent<TweenColor>();
            if (tween == null)
            {
                tween = LevelLabel.gameObject.AddComponent<TweenColor>();
            }
            tween.duration = duration;
            tween.style = UITweener.Style.PingPong;
            tween.from = Color.white;
            tween.to = Color.green;
        }
    }

    public void SetBoostStatData(UserCardInfo userCardInfo, CardData cardData)
    {
    }

    /// <summary>
    /// Alpha of the boost labels over time. Its last key sets the flash half-period read in Awake.
    /// </summary>
    public AnimationCurve BoostStatFlashCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(2f, 0f));
    
    /// <summary>
    /// One effect object per faction; SetCardFrameGrade uses it for the top rarity.
    /// </summary>
    public GameObjectListComponent QRareFx = null;

    public UILabel BoostCostLabel;
    public UILabel BoostLevelLabel;
    public UILabel BoostAttackLabel;
    public UILabel BoostHpLabel;
    public GameObject BoostMark;

    private int _boostStatFlashTotalTimeMs;

    /// <summary>
    /// When set, SetupLockButtons hides both lock buttons.
    /// </summary>
    public bool IsPopupOn = false;

    private BoostCheckType _boostCheckType;
    private BoostValueShowType _boostValueShowType;

    /// <summary>
    /// Only in Flash mode. The phase comes from the wall clock, so every flashing card on screen is
    /// in step. The two label sets cross-fade, and their alphas always add up to 1.
    /// </summary>
    private void UpdateStatBuff()
    {
        if (_boostValueShowType != BoostValueShowType.Flash)
        {
            return;
        }

        if (BoostStatFlashCurve == null)
        {
            return;
        }

        if (_boostStatFlashTotalTimeMs <= 0)
        {
            return;
        }

        float t = 0f;
        var ticks = Shared.Helper.Time.ToTimeMs(DateTime.Now);
        // The cycle is two half-periods. The second half runs backward, so the curve plays forward
        // and then back. Example: half-period 2000 and position 2500 give t = 4000 - 2500 = 1500,
        // which is 1.5s.
        float cyclePos = ticks % (_boostStatFlashTotalTimeMs * 2);
        if (cyclePos < _boostStatFlashTotalTimeMs)
        {
            t = cyclePos;
        }
        else
        {
            t = (_boostStatFlashTotalTimeMs * 2) - cyclePos;
        }
        t /= 1000f;

        var rate = EvaluateEnchantCurve(t);

        SetEnchantStatLabelAlpha(rate);
        SetNormalStatLabelAlpha(1f - rate);
    }

    /// <summary>
    /// Keeps the result within 0..1 so the alphas stay valid whatever shape the curve has.
    /// </summary>
    private float EvaluateEnchantCurve(float t)
    {
        if (BoostStatFlashCurve == null)
        {
            return 0f;
        }
        var value = BoostStatFlashCurve.Evaluate(t);

        value = Mathf.Clamp01(value);

        return value;
    }

    /// <summary>
    /// Alpha of the normal stat labels, skipping any that are not assigned.
    /// </summary>
    private void SetNormalStatLabelAlpha(float a)
    {
        if (CostLabel != null)
        {
            CostLabel.alpha = a;
        }
        if (LevelLabel != null)
        {
            LevelLabel.alpha = a;
        }
        if (AttackLabel != null)
        {
            AttackLabel.alpha = a;
        }
        if (HpLabel != null)
        {
            HpLabel.alpha = a;
        }
    }

    /// <summary>
    /// Alpha of the boost stat labels, skipping any that are not assigned.
    /// </summary>
    private void SetEnchantStatLabelAlpha(float a)
    {
        if (BoostCostLabel != null)
        {
            BoostCostLabel.alpha = a;
        }
        if (BoostLevelLabel != null)
        {
            BoostLevelLabel.alpha = a;
        }
        if (BoostAttackLabel != null)
        {
            BoostAttackLabel.alpha = a;
        }
        if (BoostHpLabel != null)
        {
            BoostHpLabel.alpha = a;
        }
    }
}
