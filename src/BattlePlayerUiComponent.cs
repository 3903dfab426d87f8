/*
 * Drives one combatant's slot in the party battle HUD: level and name labels, an HP gauge with a
 * shield segment and a danger tint, floating damage and heal numbers, buff icons and buff stay
 * effects, casting bars, greeting and FP labels, avatar pop-ups and portrait shakes. A caller
 * binds the slot to a BattleBaseActor through Initialize, which takes either the user path (a card
 * thumbnail under ThumbParent) or the monster path (a full body texture plus a pool of damage
 * number slots). From then on Update polls the actor every frame to rebuild buff icons and stay
 * effects, recycle damage slots, grey the portrait on death and time out the greeting panel. Event
 * methods such as SetHp, AddDamageValue, StartCastSkill and ShowUsingCard are called from outside
 * and mostly run as coroutines on this MonoBehaviour, so disabling or destroying the object stops
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared.DataClass;
using UnityEngine;
using Util;
using Message = Shared.ClientTextKey.MessageKey;

public class BattlePlayerUiComponent : MonoBehaviour
{
    public const int GaugeAnimationMs = 1000;
    /// <summary>
    /// How long the +N or -N HP change label stays visible, in milliseconds, before
    /// ShowForDurationCoroutine hides it again.
    /// </summary>
    public const int ShowLabelDurationMs = 1500;
    /// <summary>
    /// Casting skill name labels pulse between a Min and a Max value written straight into
    /// localScale x and y. The WithPrefix pair, 13 to 14 instead of 16 to 17, is used when
    /// SkillNamePrefixExist picks the prefixed label.
    /// </summary>
    public const int MinCastingSkillNameSize = 16;
    public const int MaxCastingSkillNameSize = 17;
    public const int MinCastingSkillNameSizeWithPrefix = 13;
    public const int MaxCastingSkillNameSizeWithPrefix = 14;
    /// <summary>
    /// Time for RiseRoot to travel the RisePx offset, in either direction.
    /// </summary>
    private const int RiseDurationMs = 500;
    /// <summary>
    /// How long a damage number slot stays booked in AllocRandomDamagePosition before
    /// UpdateDamagePositionList returns it to the free pool; 1000 ms gives an EndTime one second
    /// after booking.
    /// </summary>
    private const int ValueRiseDurationMs = 1000;

    // refer
    public PartyBattleScene Scene;

    // element
    public GameObject RootObject;
    public GameObject ThumbParent;
    public UITexture FullSizePortrait;
    /// <summary>
    /// Set when the monster portrait material had no texture yet at Initialize; Update calls
    /// DefaultScaleEnemyPortrait each frame until the texture appears and the scaling succeeds.
    /// </summary>
    private bool _tryRescalePortrait;
    public UILabel LevelLabel;

    public UILabel NameLabel;
    public UILabel MaxHpLabel;
    public UILabel CurrentHpLabel;
    public UILabel HpAddLabel; // 에너미 게이지때문에 활성화/비활성화 방식으로 애니메이션 삽입
    public UILabel HpSubLabel; // HP 감소율
    public UILabel ShieldHpLabel;
    public UIGaugeAnimator HpGauge;
    public UIGaugeAnimator ShieldGauge;
    public UISlider CastingSlider;
    public UILabel CastingSkillNameLabel;
    public UILabel CastingSkillNameLabelWithPrefix; // "난무 : " 을 붙이는 경우
    /// <summary>
    /// HP state for the gauge and labels; SetHp keeps _currentHp clamped to 0.._maxHp, and a _maxHp
    /// of zero or less means the maximum is not known yet.
    /// </summary>
    private long _maxHp;
    private long _currentHp;
    private long _shieldHp;
    public GameObject GreetMessagePanel;
    public UILabel GreetMessageLabel;
    public UILabel GreetFpLabel;
    public GameObject BotMark;
    public GameObject OwnerMark;
    public GameObject DangerGradient;

    /// <summary>
    /// Scale handed to the card thumbnail builder for the user portrait.
    /// </summary>
    public Vector3 ThumbScale = new Vector3(0.5f, 0.5f, 1.0f);
    public UIGrid BuffGrid;
    public GameObject OpenUserMark;
    public RevivePanelComponent RevivePanel;
    public GameObject BattleStateAway;
    public GameObject BattleStateCancel;
    public GameObject BattleStateReady;
    public GameObject BattleStateSummon;

    // rise element
    public GameObject RiseRoot;
    public Color DangerousGaugeColor = Color.red;
    public float RisePx = 10.0f;
    /// <summary>
    /// Resting and raised positions of RiseRoot, or of this transform when RiseRoot is missing,
    /// captured once in Start; the raised one is RisePx higher on y.
    /// </summary>
    private Vector3 _defaultPosition;
    private Vector3 _risedPosition;
    /// <summary>
    /// Becomes true or false only after a rise or lower animation has finished, so RiseCoroutine
    /// skips a request that matches the settled state.
    /// </summary>
    private bool _rised;
    /// <summary>
    /// Last visibility applied to GreetMessagePanel; UpdateMessage touches the panel only when the
    /// computed state differs from this.
    /// </summary>
    private bool _speakEnable;
    /// <summary>
    /// MinValue means no greeting is pending, so UpdateMessage computes the panel as hidden.
    /// </summary>
    private DateTime _speakEndTime = DateTime.MinValue;

    // damage list auto position
    public GameObject DamageLabelTemplate;
    public GameObject HealLabelTemplate;
    /// <summary>
    /// Base spacing in local units for the damage number grid, and the range of the random jitter
    /// added to each enemy damage number.
    /// </summary>
    public int ValueOffsetX = 30;
    public GameObject ValueStartPoint;

    // buff
    public GameObject BuffTemplate;

    // battle
    private BattleBaseActor _battleBaseActor;
    /// <summary>
    /// Damage slots move between these two lists: free positions in the first, booked ones with
    /// their release time in the second.
    /// </summary>
    private readonly List<Vector2> _availableDamagePositionList = new List<Vector2>();
    private readonly List<DamagePositionInfo> _allocatedDamagePositionList = new List<DamagePositionInfo>();
    /// <summary>
    /// Live buff icon templates in BuffGrid, matched to the actor's buffs by BuffIndex in
    /// UpdateBuffTime.
    /// </summary>
    private readonly List<BattleBuffTemplateComponent> _battleBuffTemplateList = new List<BattleBuffTemplateComponent>();
    /// <summary>
    /// Maps a buff stay effect name to its spawned object; a null value marks an effect whose load
    /// has started but whose callback has not run yet.
    /// </summary>
    private readonly Dictionary<string, GameObject> _buffStayEffectDic = new Dictionary<string, GameObject>();
    private bool _danger;
    private bool _targeted;
    private GameObject _portraitObject;
    /// <summary>
    /// Once set by DisableBuffStayEffect, Update skips both buff passes; nothing in this class sets
    /// it back to false.
    /// </summary>
    private bool _disableBuffUpdate;
    /// <summary>
    /// Foreground colour read from HpGauge in Start, used as the healthy end of the danger colour
    /// blend and restored when HP is high enough.
    /// </summary>
    private Color _normalGaugeColor;
    private bool _showingFullBodyZoomInEffect;
    /// <summary>
    /// Full body portrait scale after sizing; the zoom effect scales relative to it and
    /// ChangeImageAsMob restores it.
    /// </summary>
    private Vector3 _initialPortraitSize;
    /// <summary>
    /// Shakes in progress for the full body portrait and for the thumbnail, kept so a new shake can
    /// replace the running one or yield to it.
    /// </summary>
    private ShakeHandle _currentShakeHandle;
    private ShakeHandle _currentShakeThumbnailHandle;
    /// <summary>
    /// Resting local position of the full body portrait, set in the monster Initialize; shakes and
    /// ChangeImageAsMob put the transform back here.
    /// </summary>
    private Vector3 _initialFullSizePortraitPosition;
    public Action<BattleBuffTemplateComponent> OnClickBuffIcon { get; set; }

    public bool IsUser { get; set; }

    /// <summary>
    /// True when the bound actor's LoginId equals the logged-in account's LoginId; false while no
    /// actor is bound.
    /// </summary>
    public bool IsMyPlayer
    {
        get { return _battleBaseActor != null && PersistentScene.Static.AccountInfo.LoginId == _battleBaseActor.LoginId; }
    }

    // ui reaction
    public Action<BattleBaseActor> OnClickUser { get; set; }
    public Action<BattleBaseActor> OnClickPortrait { get; set; }

    public BattleBaseActor BattleBaseActor
    {
        get { return _battleBaseActor; }
    }

    /// <summary>
    /// When false, UpdatePortraitColor leaves the thumbnail colour alone instead of greying it on
    /// death.
    /// </summary>
    public bool UseDeadPortrait = true;

    public Action<string> OnClickRevive { get; set; }
    public BattleUserState BattleUserState;

    public GameObject AvatarPanel;
    public UITexture AvatarTexture;
    /// <summary>
    /// Avatar skin last shown; RefreshAvatar ignores a repeat of this index, and Clear resets it to
    /// 0.
    /// </summary>
    private int _avatarIndex;


    /// <summary>
    /// Records the rise positions and the gauge colour, hides the templates that are only cloned
    /// and never shown themselves, and wires the root click and the revive button.
    /// </summary>
    private void Start()
    {
        _defaultPosition = RiseRoot != null ? RiseRoot.transform.localPosition : transform.localPosition;
        _risedPosition = new Vector3(_defaultPosition.x, _defaultPosition.y + RisePx, _defaultPosition.z);

        // The danger gradient follows whatever SetDanger stored before Start ran.
        UIHelper.EnableGameObject(DangerGradient, _danger);
        UIHelper.EnableGameObject(DamageLabelTemplate, false);
        UIHelper.EnableGameObject(HealLabelTemplate, false);
        UIHelper.EnableGameObject(BuffTemplate, false);

        UIHelper.RegisterUIButtonHandler(RootObject, gameObject, HandleClickUser, true);
        if (RevivePanel != null)
        {
            RevivePanel.OnClick = OnClickReviveButton;
        }

        // The untinted foreground colour is kept so RefreshHpGauge can blend away from it and
        // return to it.
        Transform foreground = HpGauge.foreground;
        if (foreground)
        {
            UIWidget foregroundWidget = foreground.GetComponent<UIWidget>();
            if (foregroundWidget)
            {
                _normalGaugeColor = foregroundWidget.color;
            }
        }
    }

    /// <summary>
    /// Stay effects may be parented under the scene's FxRoot rather than this object, so they are
    /// destroyed explicitly when the slot goes away.
    /// </summary>
    private void OnDestroy()
    {
        ClearBuffStayEffect();
    }

    /// <summary>
    /// The portrait rescale retry runs first because it does not need an actor; the buff, damage
    /// slot, portrait colour and greeting passes after it all read the bound actor.
    /// </summary>
    private void Update()
    {
        if (_tryRescalePortrait)
        {
            _tryRescalePortrait = !DefaultScaleEnemyPortrait();
        }

        if (_battleBaseActor == null)
        {
            return;
        }

        if (!_disableBuffUpdate)
        {
            UpdateBuffTime();
            UpdateDurationalBuffEffect();
        }

        UpdateDamagePositionList();
        UpdatePortraitColor();
        UpdateMessage();
    }

    private void HandleClickUser()
    {
        if (OnClickUser != null && _battleBaseActor != null)
        {
            OnClickUser(_battleBaseActor);
        }
    }

    private void OnClickReviveButton()
    {
        if (OnClickRevive != null)
        {
            OnClickRevive(_battleBaseActor.LoginId);
        }
    }

    /// <summary>
    /// Chooses between the plain and the prefixed casting label: true when the actor is an open
    /// user or a dummy, false when no actor is bound.
    /// </summary>
    private bool SkillNamePrefixExist()
    {
        bool o = true;
        if (_battleBaseActor != null)
        {
            return _battleBaseActor.OpenUser || _battleBaseActor.IsDummy == o;
        }

        return false;
    }

    /// <summary>
    /// Returns the slot to an unused state: stay effects destroyed, state marks and HP change
    /// labels hidden, LoginId blanked on the bound actor so RefreshOwnerMark and IsMyPlayer stop
    /// matching it, the avatar index reset so the next avatar pops up again, and the object
    /// disabled, which also stops its running coroutines.
    /// </summary>
    public void Clear()
    {
        ClearBuffStayEffect();
        HideBattleStateMark();
        HideHpAddedValue();
        _battleBaseActor.LoginId = string.Empty;
        _avatarIndex = 0;
        UIHelper.EnableGameObject(gameObject, false);
    }

    /// <summary>
    /// Binds an actor and lays out the slot for its side; the user branch and the monster branch
    /// hand off to the matching overload below.
    /// </summary>
    public void Initialize(BattleBaseActor battleBaseActor, BattleUserType userType)
    {
        _battleBaseActor = battleBaseActor;
        IsUser = (userType == BattleUserType.User);

        // A thumbnail from an earlier binding is destroyed first, since the user overload builds a
        // new one under ThumbParent.
        if (_portraitObject != null)
        {
            Destroy(_portraitObject);
            _portraitObject = null;
        }

        // Hp 게이지 너비 재조정
        var manuals = HpGauge.GetComponentsInChildren<UIManualStretch>();
        foreach (var manual in manuals)
        {
            manual.Initialize();
            manual.ProcessStretch();
        }

        switch (userType)
        {
            case BattleUserType.User:
                Initialize(battleBaseActor.ShowCardInfo, battleBaseActor.Level, 
                    battleBaseActor.NickName, 
                    battleBaseActor.CurHp, battleBaseActor.MaxHp, battleBaseActor.ShieldHp);

                UIHelper.EnableGameObject(BotMark, battleBaseActor.IsDummy);

                UIHelper.EnableGameObject(OpenUserMark, battleBaseActor.OpenUser);

                RefreshOwnerMark(PersistentScene.Static.BattleDataManager.BattleData.OwnerLoginId);

                // Dummies get the bot mark and skip both the join pop and the avatar pop-up.
                if (!battleBaseActor.IsDummy)
                {
                    StartCoroutine(UserJoinEffectCoroutine());
                    RefreshAvatar(battleBaseActor.AvatarSkinIndex);
                }
                break;

            case BattleUserType.Monster:
                // The monster table is looked up by AvatarSkinIndex; when no row is found the
                // actor's nickname is used, and the overload below skips the level override and
                // the portrait.
                var monsterData = PersistentScene.Static.MonsterDataManager.GetData(battleBaseActor.AvatarSkinIndex);
                var monsterName = monsterData != null ? monsterData.GetFullName() : battleBaseActor.NickName;

                Initialize(monsterData, battleBaseActor.ShowCardInfo, battleBaseActor.Level, monsterName, 
                    battleBaseActor.CurHp, battleBaseActor.MaxHp, battleBaseActor.ShieldHp);
                break;
        }
    }

    /// <summary>
    /// User path: labels and gauge through SetBaseValue, then a battle thumbnail built under
    /// ThumbParent whose click raises OnClickPortrait. A missing ThumbParent, card info or card
    /// data row leaves the slot with labels and gauge only.
    /// </summary>
    public void Initialize(ShowCardInfo showCardInfo, int level, string nickname, long currentHp, long maxHp, long shieldHp)
    {
        SetBaseValue(level, nickname, currentHp, maxHp, shieldHp);

        if (ThumbParent == null)
        {
            return;
        }

        if (showCardInfo == null)
        {
            return;
        }

        var cardData = PersistentScene.Static.CardDataManager.GetCardData(showCardInfo.Number);
        if (cardData == null)
        {
            return;
        }

        var buildCardInfo = new BuildCardInfo(showCardInfo, cardData, ThumbScale, ThumbParent.transform);
        buildCardInfo.BoostCheckType = BoostCheckType.CheckBattle;
        _portraitObject = PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);

        _initialPortraitPosition = _portraitObject.transform.position;
        UIHelper.RegisterUIButtonHandler(_portraitObject, gameObject, OnClickPortraitInner, true);
    }

    /// <summary>
    /// Monster path: labels and gauge first, then the full body texture sized and offset from the
    /// monster row, and last the damage number grid.
    /// </summary>
    public void Initialize(MonsterData monsterData, ShowCardInfo showCardInfo, int level, string nickname, long currentHp, long maxHp, long shieldHp)
    {
        SetBaseValue(level, nickname, currentHp, maxHp, shieldHp);
        
        // EliteGrade
        if(monsterData != null &&
            (PersistentScene.Static.BattleDataManager.BattleData.Type == BattleType.Elite ||
            PersistentScene.Static.BattleDataManager.BattleData.Type == BattleType.EliteWait))
            UIHelper.SetUiLabelText(LevelLabel, monsterData.HardModeGrade);

        if (FullSizePortrait == null)
        {
            return;
        }

        if (monsterData == null)
        {
            return;
        }

        // A material cached by PersistentScene takes priority; only when it is null is one created
        // from the card number and the monster's ImageGrade.
        Material portraitMaterial = PersistentScene.CachedAssetbundleMaterial;
        if (portraitMaterial == null)
        {
            portraitMaterial = PersistentScene.Static.CreateFullBodyPortraitMaterial(showCardInfo.Number, (CardEvolutionLevel)monsterData.ImageGrade, null);
        }

        if (portraitMaterial == null)
        {
            return;
        }
        
        FullSizePortrait.material = portraitMaterial;
        // Sizing order: explicit ImageWidth and ImageHeight from the data win, then the texture's
        // own pixel size, and when neither is available yet Update retries the texture size each
        // frame.
        if (monsterData.ImageWidth > 0 && monsterData.ImageHeight > 0)
        {
            FullSizePortrait.transform.localScale = new Vector3(monsterData.ImageWidth, monsterData.ImageHeight, 1.0f);
            _initialPortraitSize = FullSizePortrait.transform.localScale;
        }
        else if (portraitMaterial.mainTexture != null)
        {
            DefaultScaleEnemyPortrait();
        }
        else
        {
            _tryRescalePortrait = true;
        }
        // The offset is applied whichever sizing branch ran, and is remembered as the rest
        // position for shakes and ChangeImageAsMob.
        FullSizePortrait.transform.localPosition = new Vector3(monsterData.ImageOffsetX, monsterData.ImageOffsetY, 0.0f);
        _initialFullSizePortraitPosition = FullSizePortrait.transform.localPosition;
        InitDamagePositionList();
    }

    private Vector3 _initialPortraitPosition;

    /// <summary>
    /// Shared by both Initialize overloads: writes the labels, stores HP and draws the gauge
    /// without animation.
    /// </summary>
    private void SetBaseValue(int level, string nickname, long currentHp, long maxHp, long shieldHp)
    {
        UIHelper.SetUiLabelText(LevelLabel, level);
        UIHelper.SetUiLabelText(NameLabel, nickname);

        _maxHp = maxHp;
        _currentHp = currentHp;
        _shieldHp = shieldHp;
        RefreshHpGauge(false);
        if (HpGauge)
        {
            // DecayGauge is pinned to the same value so no trailing decay bar animates down from
            // an earlier binding's HP.
            UIHelper.SetUiSliderValueFix(HpGauge.DecayGauge, HpGauge.sliderValue);
        }
        // initial is true here so an unknown maximum shows the localized unknown text on both HP
        // labels.
        SetHpValue(true);

        HideHpAddedValue();
    }

    /// <summary>
    /// Sizes the full body portrait to its texture's pixel width and height; returns false while
    /// the texture is missing so the caller can try again.
    /// </summary>
    private bool DefaultScaleEnemyPortrait()
    {
        Material portraitMaterial = FullSizePortrait.material;

        if (portraitMaterial.mainTexture == null)
        {
            return false;
        }

        FullSizePortrait.transform.localScale = new Vector3(portraitMaterial.mainTexture.width, portraitMaterial.mainTexture.height, 1);
        _initialPortraitSize = FullSizePortrait.transform.localScale;
        return true;
    }

    private void HideHpAddedValue()
    {
        UIHelper.EnableGameObject(HpAddLabel, false);
        UIHelper.EnableGameObject(HpSubLabel, false);
    }

    /// <summary>
    /// Shows OwnerMark only when the bound actor's LoginId equals ownerLoginId; the mark stays
    /// hidden while no actor is bound.
    /// </summary>
    public void RefreshOwnerMark(string ownerLoginId)
    {
        if (_battleBaseActor != null)
        {
            UIHelper.EnableGameObject(OwnerMark, _battleBaseActor.LoginId == ownerLoginId);
        }
        else
        {
            UIHelper.EnableGameObject(OwnerMark, false);
        }
    }

    /// <summary>
    /// Applies an HP update. A newMaxHp of zero or less keeps the current maximum. The new HP is
    /// clamped to 0.._maxHp, the difference appears as a +N or -N label, and the gauge is redrawn
    /// only when HP, maximum or shield changed. Example: _currentHp 800 and newHp 650 show -150 and
    /// move the gauge down.
    /// </summary>
    public void SetHp(long newHp, long shieldHp, long newMaxHp = 0)
    {
        var maxHpChanged = false;
        if (newMaxHp > 0)
        {
            maxHpChanged = _maxHp != newMaxHp;
            _maxHp = newMaxHp;
        }

        // With an unknown maximum (_maxHp 0) this clamp forces newHp to 0.
        newHp = Math.Min(newHp, _maxHp);
        newHp = Math.Max(newHp, 0);

        bool shieldChanged = shieldHp != _shieldHp;
        _shieldHp = shieldHp;

        // The HP bar animates when there is no shield or the shield is unchanged; a shield that
        // just changed to a positive value makes the HP bar jump straight to its new value, like
        // the shield bar, which is always set directly.
        bool animateShield = _shieldHp <= 0 || !shieldChanged;

        if (newHp > _currentHp)
        {
            long addedHp = newHp - _currentHp;
            UIHelper.SetUiLabelText(HpAddLabel, "+" + addedHp);
            // Both change labels are hidden first so only the newest one is visible.
            HideHpAddedValue();
            ShowForDuration(HpAddLabel, ShowLabelDurationMs);
            _currentHp = newHp;
            RefreshHpGauge(animateShield);
        }
        else if (newHp < _currentHp)
        {
            long subHp = _currentHp - newHp;
            UIHelper.SetUiLabelText(HpSubLabel, "-" + subHp);
            HideHpAddedValue();
            ShowForDuration(HpSubLabel, ShowLabelDurationMs);
            _currentHp = newHp;
            RefreshHpGauge(animateShield);
        }
        else if(maxHpChanged || shieldChanged)
        {
            RefreshHpGauge(animateShield);
        }
        SetHpValue();
    }

    /// <summary>
    /// Draws HP and shield on one scale of maximum plus shield. Example: max 1000, shield 250 and
    /// current 500 give total 1250, an HP ratio of 0.4 and a shield end of 0.6, so the shield
    /// segment covers 0.4 to 0.6. With no known maximum the HP bar shows full and the shield empty.
    /// </summary>
    private void RefreshHpGauge(bool animate)
    {
        if (_maxHp <= 0)
        {
            UIHelper.SetUiSliderValue(HpGauge, 1);
            UIHelper.SetUiSliderValue(ShieldGauge, 0);
            UIHelper.SetUiWidgetColor(HpGauge.foreground.gameObject, _normalGaugeColor);
        }
        else
        {
            long totalHp = _maxHp + _shieldHp;
            float currentHpRatio = (float)_currentHp / totalHp;
            float shieldHpRatio = 0;
            if (_shieldHp > 0)
            {
                shieldHpRatio = currentHpRatio + (float) _shieldHp / totalHp;
            }
            
            if (animate)
            {
                if (HpGauge != null)
                {
                    HpGauge.SetSliderValue(currentHpRatio);
                    // SetSliderValue followed by StartAnimatior lets the animator tween toward the
                    // target; the else branch writes the value directly.
                    HpGauge.StartAnimatior();
                }
            }
            else
            {
                if (HpGauge != null)
                {
                    HpGauge.sliderValue = currentHpRatio;
                }
            }

            if (ShieldGauge != null)
            {
                ShieldGauge.sliderValue = shieldHpRatio;
            }

            if (HpGauge != null && HpGauge.foreground != null)
            {
                // The danger tint compares HP with the maximum alone, ignoring shield. Below 40
                // percent it blends toward DangerousGaugeColor: HP 200 of 1000 gives ratio 0.2 and
                // blend 1 - 0.2/0.4 = 0.5, halfway; at 0 HP the blend is 1, the full danger
                // colour.
                float hpRatio = (float)_currentHp / _maxHp;
                if (hpRatio < 0.4f)
                {
                    float colorLerpRatio = Mathf.Clamp01(1.0f - hpRatio / 0.4f);
                    Color changedColor = Color.Lerp(_normalGaugeColor, DangerousGaugeColor, colorLerpRatio);
                    UIHelper.SetUiWidgetColor(HpGauge.foreground.gameObject, changedColor);
                }
                else
                {
                    UIHelper.SetUiWidgetColor(HpGauge.foreground.gameObject, _normalGaugeColor);
                }
            }
        }
    }

    /// <summary>
    /// Writes the current, maximum and shield labels through StatString; the shield label appears
    /// as +N only while the shield is positive.
    /// </summary>
    private void SetHpValue(bool initial = false)
    {
        if (_maxHp <= 0)
        {
            // wait for subscription

            if (initial)
            {
                var messageText = UtilityLocalize.GetClientTextMessage(Message.WORLDBOSS_HP_UNKNOWN);

                UIHelper.SetUiLabelText(CurrentHpLabel, messageText);
                UIHelper.SetUiLabelText(MaxHpLabel, messageText);
            }
        }
        else
        {
            UIHelper.SetUiLabelText(CurrentHpLabel, Util.StatString.GetCountByValue(_currentHp, false));

            UIHelper.SetUiLabelText(MaxHpLabel, Util.StatString.GetCountByValue(_maxHp, false));
        }

        if (_shieldHp > 0)
        {
            UIHelper.EnableGameObject(ShieldHpLabel, true);
            UIHelper.SetUiLabelText(ShieldHpLabel, string.Format("+{0}", Util.StatString.GetCountByValue(_shieldHp, false)));
        }
        else
        {
            UIHelper.EnableGameObject(ShieldHpLabel, false);
        }
    }

    /// <summary>
    /// Moves RiseRoot up by RisePx when enable is true and back down when it is false.
    /// </summary>
    public void Rise(bool enable)
    {
        StartCoroutine(RiseCoroutine(enable));
    }

    /// <summary>
    /// Places RiseRoot at _defaultPosition plus a fraction of the full offset read from the timer,
    /// passing enable as the timer flag so the same curve serves raising and lowering. The request
    /// is dropped when the slot already sits in the requested state or RiseRoot is missing.
    /// </summary>
    private IEnumerator RiseCoroutine(bool enable)
    {
        if (_rised == enable)
        {
            yield break;
        }

        if (RiseRoot == null)
        {
            yield break;
        }

        var timer = new ClientNormalTimeManager(RiseDurationMs);
        while (timer.CheckProcessNotEnd())
        {
            var deltaPosition = (_risedPosition - _defaultPosition)*timer.GetDeltaTimeMs(enable)/RiseDurationMs;
            RiseRoot.transform.localPosition = _defaultPosition + deltaPosition;
            yield return null;
        }

        _rised = enable;
    }

    /// <summary>
    /// Turns a label on for durationMs and off again afterwards; a null component is ignored.
    /// </summary>
    private void ShowForDuration(Component comp, int durationMs)
    {
        if (comp == null)
        {
            return;
        }

        StartCoroutine(ShowForDurationCoroutine(comp.gameObject, durationMs));
    }

    /// <summary>
    /// Static, so it touches only the object passed in; the object is disabled when the timer runs
    /// out.
    /// </summary>
    private static IEnumerator ShowForDurationCoroutine(GameObject obj, int durationMs)
    {
        if (obj == null)
        {
            yield break;
        }

        var timer = new ClientNormalTimeManager(durationMs);
        obj.SetActive(true);
        while (timer.CheckProcessNotEnd())
        {
            yield return null;
        }
        obj.SetActive(false);
    }

    public void SetDanger(bool danger)
    {
        _danger = danger;
        UIHelper.EnableGameObject(DangerGradient, _danger);
    }

    public void SetTargeted(bool targeted)
    {
        _targeted = targeted;
    }

    /// <summary>
    /// Pop-in on join: the scale starts at 1.5 times the original and eases toward 1 by Lerp with
    /// factor deltaTime*10 each frame, for example from 1.5 to about 1.42 in one 60 fps frame,
    /// until Mathf.Approximately reports 1; the original scale is then set exactly.
    /// </summary>
    private IEnumerator UserJoinEffectCoroutine()
    {
        var originalScale = gameObject.transform.localScale;
        float currentSize = 1.5f;
        while (!Mathf.Approximately(currentSize, 1))
        {
            currentSize = Mathf.Lerp(currentSize, 1, Time.deltaTime * 10);
            gameObject.transform.localScale = originalScale * currentSize;
            yield return null;
        }
        gameObject.transform.localScale = originalScale;
    }

    /// <summary>
    /// Shakes the full body portrait sideways; Low, Medium and High map to amplitudes of 5, 10 and
    /// 15 units, and None does nothing.
    /// </summary>
    public void ShakePortrait(float duration, ShakeLevel level)
    {
        if (FullSizePortrait == null)
        {
            return;
        }

        var amplitude = 0.0f;
        switch (level)
        {
            case ShakeLevel.None:
                return;

            case ShakeLevel.Low:
                amplitude = 5;
                break;

            case ShakeLevel.Medium:
                amplitude = 10;
                break;

            case ShakeLevel.High:
                amplitude = 15;
                break;
        }

        // A running shake with a larger amplitude wins and the new request is dropped; a request
        // of equal or larger amplitude invalidates it, which ends its coroutine loop, and takes
        // over.
        if (_currentShakeHandle != null && _currentShakeHandle.Valid)
        {
            if (_currentShakeHandle.Amplitude > amplitude)
            {
                return;
            }

            _currentShakeHandle.Valid = false;
            _currentShakeHandle = null;
        }

        // Position is the portrait's rest position, so every shake ends with the transform back
        // there.
        var handle = new ShakeHandle
        {
            Valid = true,
            Duration = duration,
            Amplitude = amplitude,
            EndTime = Time.time + duration,
            Position = _initialFullSizePortraitPosition,
            Transform = FullSizePortrait.transform
        };
        _currentShakeHandle = handle;

        StartCoroutine(ShakePortrait(handle, duration, amplitude));
    }

    /// <summary>
    /// Same ranking rules as ShakePortrait, for the card thumbnail, with smaller amplitudes of 2, 3
    /// and 5.
    /// </summary>
    public void ShakeThumbnail(float duration, ShakeLevel level)
    {
        if (_portraitObject == null)
        {
            return;
        }

        var amplitude = 0.0f;
        switch (level)
        {
            case ShakeLevel.None:
                return;

            case ShakeLevel.Low:
                amplitude = 2;
                break;

            case ShakeLevel.Medium:
                amplitude = 3;
                break;

            case ShakeLevel.High:
                amplitude = 5;
                break;
        }

        if (_currentShakeThumbnailHandle != null && _currentShakeThumbnailHandle.Valid)
        {
            if (_currentShakeThumbnailHandle.Amplitude > amplitude)
            {
                return;
            }

            _currentShakeThumbnailHandle.Valid = false;
            _currentShakeThumbnailHandle = null;
        }

        var handle = new ShakeHandle
        {
            Valid = true,
            Duration = duration,
            Amplitude = amplitude,
            EndTime = Time.time + duration,
            Position = _initialFullSizePortraitPosition,
            Transform = _portraitObject.transform
        };
        _currentShakeThumbnailHandle = handle;

        StartCoroutine(ShakePortrait(handle, duration, amplitude));
    }

    /// <summary>
    /// Static worker shared by both shakes. The offset shrinks linearly from amplitude to 0 over
    /// duration and flips sign every 1/50 second, because (int)(elapsed*50) changes parity at that
    /// rate; at 0.25 s into a 0.5 s, 10 unit shake the offset is 5, made negative because 12 is
    /// even. On exit, whether timed out or invalidated, the transform returns to Position and the
    /// handle is marked invalid.
    /// </summary>
    private static IEnumerator ShakePortrait(ShakeHandle handle, float duration, float amplitude)
    {
        var startTime = Time.time;
        var endTime = startTime + duration;

        while (Time.time < endTime && handle.Valid)
        {
            var elapsedTime = Time.time - startTime;
            var ratio = Mathf.Clamp01(elapsedTime/duration);
            var localOffsetX = amplitude*(1.0f - ratio);
            if (((int) (elapsedTime*50))%2 == 0)
            {
                localOffsetX = -localOffsetX;
            }

            Vector3 localPosition = handle.Position + Vector3.right*localOffsetX;
            handle.Transform.localPosition = localPosition;
            yield return null;
        }

        handle.Transform.localPosition = handle.Position;
        handle.Valid = false;
    }

    /// <summary>
    /// Shared between a shake request and its coroutine: clearing Valid from outside stops the
    /// coroutine, and Amplitude ranks a new request against the running one.
    /// </summary>
    public class ShakeHandle
    {
        public bool Valid { get; set; }
        public float Duration { get; set; }
        public float Amplitude { get; set; }
        public float EndTime { get; set; }
        public Vector3 Position { get; set; }
        public Transform Transform { get; set; }
    }

    /// <summary>
    /// A booked damage number slot and the Time.time at which it becomes free again.
    /// </summary>
    public class DamagePositionInfo
    {
        public Vector2 Position { get; set; }
        public float EndTime { get; set; }
    }

    public enum ShakeLevel
    {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3,
    }

    /// <summary>
    /// Spawns a floating damage number and returns its start point in world space. Enemy slots take
    /// a free grid position plus random jitter: with ValueOffsetX 30, Random.Range over ints gives
    /// -30..29, halved to -15..14.5 on each axis. User slots use a zero offset. Without
    /// ValueStartPoint the local offset itself is returned.
    /// </summary>
    public Vector3 AddDamageValue(long value, bool isMyValue, bool isSkillValue)
    {
        Vector3 offset = Vector3.zero;        
        if (!IsUser)
        {
            offset = (Vector3)AllocRandomDamagePosition();

            offset.x += UnityEngine.Random.Range(-ValueOffsetX, ValueOffsetX) * 0.5f;
            offset.y += UnityEngine.Random.Range(-ValueOffsetX, ValueOffsetX) * 0.5f;
            offset.z = 0;
        }

        // The offset goes to the coroutine as a Vector2, so z is dropped there.
        StartCoroutine(ValueCoroutine(value, true, isMyValue, isSkillValue, offset));

        var localPosVector = offset;
        if(ValueStartPoint)
            localPosVector = ValueStartPoint.transform.TransformPoint(localPosVector);
        
        return localPosVector;
    }

    /// <summary>
    /// Heal numbers always start at ValueStartPoint with no slot and no jitter.
    /// </summary>
    public void AddHealValue(long value, bool isMyValue)
    {
        StartCoroutine(ValueCoroutine(value, false, isMyValue, false, Vector2.zero));
    }

    /// <summary>
    /// Clones the damage or heal template under ValueStartPoint and fades it out. Own values are
    /// scaled by 1.2, and own skill damage turns yellow; other values are scaled by 0.8 at half
    /// alpha. Own damage lasts 2000 ms, everything else 1000 ms.
    /// </summary>
    private IEnumerator ValueCoroutine(long value, bool isDamage, bool isMyValue, bool isSkillValue, Vector2 damagePosition)
    {
        if (ValueStartPoint == null)
        {
            yield break;
        }

        var valueGameObject = Instantiate(isDamage? DamageLabelTemplate : HealLabelTemplate) as GameObject;
        if (valueGameObject == null)
        {
            yield break;
        }

        valueGameObject.transform.parent = ValueStartPoint.transform;
        valueGameObject.transform.localPosition = damagePosition;
        valueGameObject.transform.localScale = Vector3.one;
        UIHelper.EnableGameObject(valueGameObject, true);

        var textLabel = valueGameObject.GetComponentInChildren<UILabel>();
        float startAlpha = 1.0f;
        UIHelper.SetUiLabelText(textLabel, value);

        if (textLabel)
        {
            var labelColor = textLabel.color;
            var labelSize = textLabel.transform.localScale;
            if (isMyValue)
            {
                labelColor = isSkillValue ? Color.yellow : labelColor;
                labelSize *= 1.2f;
            }
            else
            {
                labelSize *= 0.8f;
                labelColor.a = 0.5f;
            }
            textLabel.color = labelColor;
            textLabel.transform.localScale = labelSize;
            startAlpha = labelColor.a;
        }

        var fadeTime = 0.1f;
        var durationMs = isMyValue && isDamage ? 2000 : 1000;
        var timer = new ClientNormalTimeManager(durationMs);
        while (timer.CheckProcessNotEnd())
        {
            var ratio = (float)timer.GetDeltaTimeMs(true) / durationMs;
            valueGameObject.transform.localPosition = new Vector3(damagePosition.x, damagePosition.y, 0);

            var alpha = startAlpha;
            // The fade covers the last 10 percent of the duration: at ratio 0.95 the alpha is
            // startAlpha * 0.05 / 0.1, half the starting alpha.
            if (fadeTime > 0 && (1.0f - ratio) < fadeTime)
            {
                alpha = startAlpha * (1.0f - ratio) / fadeTime;
            }
            Color color = textLabel.color;
            color.a = alpha;
            UIHelper.SetUiWidgetColor(textLabel, color);
            yield return null;
        }
        Destroy(valueGameObject);
    }

    /// <summary>
    /// Takes a random free slot and books it for ValueRiseDurationMs. When none is free it returns
    /// the earliest booked slot still held, without booking it again; with no slots at all it
    /// returns zero.
    /// </summary>
    public Vector2 AllocRandomDamagePosition()
    {
        var count = _availableDamagePositionList.Count;
        if (count == 0)
        {
            if (_allocatedDamagePositionList.Count > 0)
            {
                return _allocatedDamagePositionList[0].Position;
            }

            return Vector3.zero;
        }

        var index = UnityEngine.Random.Range(0, count);
        var position = _availableDamagePositionList[index];
        _availableDamagePositionList.RemoveAt(index);
        _allocatedDamagePositionList.Add(new DamagePositionInfo
        {
            Position = position,
            EndTime = Time.time + (ValueRiseDurationMs/1000.0f)
        });
        return position;
    }

    /// <summary>
    /// Builds the enemy slot grid: four rows j = 0..3, three columns on rows where j%2 == 0
    /// (shifted right by ValueOffsetX/2) and two on the others, ten slots in all, then stretched by
    /// 3 on x and 2 on y. With ValueOffsetX 30, row 0 stores (-45, -60), (45, -60) and (135, -60),
    /// and row 1 stores (-90, -20) and (0, -20). User slots build no grid.
    /// </summary>
    private void InitDamagePositionList()
    {
        if (IsUser)
        {
            return;
        }

        for (int j = 0; j <= 3; j++)
        {
            bool odd = (j%2 == 0);
            var width = odd ? 2 : 1;

            for (int i = 0; i <= width; i++)
            {
                // row : 3, column : W(1), 2 + W(2)
                int x = ValueOffsetX*i*2/2 - ValueOffsetX;
                int y = ValueOffsetX*j*2/3 - ValueOffsetX;

                if (odd)
                {
                    x += ValueOffsetX/2;
                }

                _availableDamagePositionList.Add(new Vector2(x*3, y*2));
            }
        }
    }

    /// <summary>
    /// Frees every booked slot whose EndTime has passed; FindAll copies the matches first so the
    /// list is not changed while it is being searched.
    /// </summary>
    private void UpdateDamagePositionList()
    {
        var list = _allocatedDamagePositionList.FindAll(e => Time.time >= e.EndTime);

        foreach (var info in list)
        {
            _allocatedDamagePositionList.Remove(info);
            _availableDamagePositionList.Add(info.Position);
        }
    }

    public void SetThumbnailColor(Color color)
    {
        UIHelper.SetUiWidgetColor(_portraitObject, color);
    }

    public void ShowFullBodyZoomInEffect()
    {
        StartCoroutine(FullBodyZoomInEffectCoroutine());
    }

    /// <summary>
    /// Plays a zoom burst on the full body portrait. A clone placed slightly in front grows from
    /// 1.15 to 1.8 times the base size while fading from alpha 0.5 to 0 over 0.3 s, with the real
    /// portrait held at 1.15; the portrait then stays near 1.15 for about 0.2 s and shrinks back to
    /// the base size over 0.4 s. The busy flag blocks overlapping bursts.
    /// </summary>
    private IEnumerator FullBodyZoomInEffectCoroutine()
    {
        if (_showingFullBodyZoomInEffect)
        {
            yield break;
        }

        if (FullSizePortrait == null)
        {
            yield break;
        }

        var originalScale = _initialPortraitSize;
        var clonedFullSizePortrait = Instantiate(FullSizePortrait.gameObject) as GameObject;
        if (clonedFullSizePortrait == null)
        {
            yield break;
        }
        clonedFullSizePortrait.transform.parent = FullSizePortrait.transform.parent;
        clonedFullSizePortrait.transform.localPosition = FullSizePortrait.transform.localPosition + Vector3.back * 0.1f;
        var uiWidget = clonedFullSizePortrait.GetComponent<UIWidget>();
        if (uiWidget != null)
        {
            // The busy flag and all three phases run only when the clone has a UIWidget; otherwise
            // the clone is destroyed at once and the portrait scale reset.
            _showingFullBodyZoomInEffect = true;
            Vector3 zoomInStartScale = originalScale * 1.15f;
            Vector3 zoomInEndScale = originalScale * 1.8f;

            Vector3 originalPortraitTargetScale = originalScale * 1.15f;

            const float startZoomOutDuration = 0.2f;
            const float processingDuration = 0.3f;
            const float zoomOutDuration = 0.4f;

            var timeManager = new ClientNormalTimeManager(processingDuration);
            while (timeManager.CheckProcessNotEnd())
            {
                var ratio = timeManager.GetDeltaTime() / processingDuration;

                Vector3 currentScale = Vector3.Lerp(zoomInStartScale, zoomInEndScale, ratio);
                float currentAlpha = Mathf.Lerp(0.5f, 0.0f, ratio);
                UIHelper.SetUiWidgetAlpha(uiWidget, currentAlpha);
                uiWidget.transform.localScale = currentScale;

                FullSizePortrait.transform.localScale = zoomInStartScale;

                yield return null;
            }

            timeManager.SetEndTime(startZoomOutDuration);
            while (timeManager.CheckProcessNotEnd())
            {
                var ratio = timeManager.GetDeltaTime() / zoomOutDuration;

                FullSizePortrait.transform.localScale = Vector3.Lerp(FullSizePortrait.transform.localScale, originalPortraitTargetScale, ratio);

                yield return null;
            }

            FullSizePortrait.transform.localScale = originalPortraitTargetScale;

            timeManager.SetEndTime(zoomOutDuration);
            while (timeManager.CheckProcessNotEnd())
            {
                var ratio = timeManager.GetDeltaTime() / zoomOutDuration;
                // Ease-out: the ratio becomes 1 - (1 - t)^6, so t = 0.5 already gives about 0.984
                // and most of the shrink happens early.
                ratio = (1 - ratio) * (1 - ratio) * (1 - ratio);
                ratio = 1 - ratio*ratio;

                FullSizePortrait.transform.localScale = Vector3.Lerp(originalPortraitTargetScale, originalScale, ratio);

                yield return null;
            }

            _showingFullBodyZoomInEffect = false;
        }
        Destroy(clonedFullSizePortrait);
        FullSizePortrait.gameObject.transform.localScale = originalScale;
    }

    /// <summary>
    /// Starts a casting bar. The optional effect is spawned at the thumbnail position one unit
    /// along Vector3.back and is destroyed by the onEnd callback however the coroutine ends. The
    /// unused skill name label is hidden, and for the local player no label is passed, so only the
    /// slider shows.
    /// </summary>
    public void StartCastSkill(long endTimeMs, SkillData skillData, int castingTImeMs, GameObject effectResource)
    {
        GameObject effectInstance = null;
        if (effectResource != null)
        {
            effectInstance = Instantiate(effectResource) as GameObject;
            if (effectInstance)
            {
                Vector3 targetPosition = ThumbParent.gameObject.transform.position + Vector3.back;
                effectInstance.transform.position = targetPosition;
            }
        }
        
        UILabel labelObject = null;

        var prefixExist = SkillNamePrefixExist();
        

        if (prefixExist)
        {
            UIHelper.EnableGameObject(CastingSkillNameLabel, false);
            labelObject = CastingSkillNameLabelWithPrefix;
        }
        else
        {
            UIHelper.EnableGameObject(CastingSkillNameLabelWithPrefix, false);
            labelObject = CastingSkillNameLabel;
        }

        if (IsMyPlayer)
        {
            labelObject = null;
        }

        StartCoroutine(CastSkillCoroutine(CastingSlider, endTimeMs, skillData, castingTImeMs, labelObject, prefixExist, delegate
        {
            if (effectInstance)
            {
                Destroy(effectInstance);
                effectInstance = null;
            }
        }));
    }

    /// <summary>
    /// Fills castingSlider from the time remaining until endTimeMs and pulses the skill name scale
    /// until that time passes. Each early exit still calls onEnd so callers can release what they
    /// spawned.
    /// </summary>
    public static IEnumerator CastSkillCoroutine(UISlider castingSlider, long endTimeMs, SkillData skillData, int castingTImeMs, UILabel skillNameLabel, bool prefixExist, Action onEnd) // Make Static for Debugger Battle Scene 
    {
        if (castingSlider == null)
        {
            if (onEnd != null)
            {
                onEnd();
            }
            yield break;
        }
        if (skillData == null)
        {
            if (onEnd != null)
            {
                onEnd();
            }
            yield break;
        }
        if (castingTImeMs <= 0)
        {
            if (onEnd != null)
            {
                onEnd();
            }
            yield break;
        }

        UIHelper.EnableGameObject(castingSlider, true);
        UIHelper.EnableGameObject(skillNameLabel, true);
        var skillNameText = UtilityLocalize.GetClientTextMessage(Message.BATTLE_ATTACK_SKILL_CASTING,
            "skill", skillData.NameKor);
        UIHelper.SetUiLabelText(skillNameLabel, skillNameText);
        UIHelper.SetUiWidgetAlpha(skillNameLabel, 1);
        UIHelper.SetUiWidgetColor(skillNameLabel, Color.white);

        var minCastingSkillNameSize = prefixExist ? MinCastingSkillNameSizeWithPrefix : MinCastingSkillNameSize;
        var maxCastingSkillNameSize = prefixExist ? MaxCastingSkillNameSizeWithPrefix : MaxCastingSkillNameSize;

        while (true)
        {
            var currentTime = DateTime.Now;
            // The end time is converted through the client time offset on every frame, so a change
            // in that offset also moves the end of the cast.
            var endTime = PersistentScene.Static.GetOffsetApplyedClientTime(endTimeMs);
            if (currentTime >= endTime)
            {
                break;
            }

            // When another cast or skill use has rewritten the label's text, this coroutine lets
            // go of the label so it neither rescales nor hides the newer text.
            if (skillNameLabel && !string.Equals(skillNameLabel.text, skillNameText))
            {
                skillNameLabel = null;
            }

            var remainTimeMs = (int)(endTime - currentTime).TotalMilliseconds;
            // castingTImeMs 2000 with 500 ms left gives 1 - 500/2000 = 0.75; more time left than
            // castingTImeMs clamps the ratio to 0.
            var castingRatio = Mathf.Clamp01(1.0f - (float)remainTimeMs/castingTImeMs);
            castingSlider.sliderValue = castingRatio;

            if (skillNameLabel)
            {
                // The scale swings between min and max by (sin(6t)+1)/2, about one cycle every
                // 1.05 s: 16 to 17 for the plain label, 13 to 14 for the prefixed one.
                var scale = minCastingSkillNameSize + (Mathf.Sin(Time.time*6)+1)*0.5f*Mathf.Abs(maxCastingSkillNameSize-minCastingSkillNameSize);
                var labelLocalScale = skillNameLabel.transform.localScale;
                labelLocalScale.x = scale;
                labelLocalScale.y = scale;
                skillNameLabel.transform.localScale = labelLocalScale;
            }
            yield return null;
        }

        UIHelper.EnableGameObject(castingSlider, false);
        UIHelper.EnableGameObject(skillNameLabel, false);
        if (onEnd != null)
        {
            onEnd();
        }
    }

    /// <summary>
    /// Plays the cast effect from the thumbnail position under fxRoot through
    /// BattleCardTemplateComponent's coroutine; null inputs do nothing.
    /// </summary>
    public void ShowSkillCastEffect(GameObject effectResource, Transform fxRoot)
    {
        if (effectResource == null || fxRoot == null)
        {
            return;
        }

        StartCoroutine(BattleCardTemplateComponent.SkillCastCoroutine(effectResource, ThumbParent.transform.position, fxRoot));
    }

    /// <summary>
    /// Returns a new list holding the actor's buffs, or an empty one when the actor is dead, so
    /// callers can remove entries freely and a dead actor loses all icons and stay effects.
    /// </summary>
    private List<UserBuffData> GetVisibleUserBuffList()
    {
        var visibleUserBuffList = new List<UserBuffData>();
        
        if (_battleBaseActor.IsDied)
        {
            return visibleUserBuffList;
        }

        visibleUserBuffList.AddRange(_battleBaseActor.GetUserBuffDataList());

        return visibleUserBuffList;
    }
    /// <summary>
    /// Reconciles icons with buffs by BuffIndex: matched templates get fresh data and their buff is
    /// struck from the working list, unmatched templates are cleared and removed from BuffGrid, and
    /// each buff left over gets a new template. A buff whose BuffId has no data row is skipped and
    /// tried again next frame.
    /// </summary>
    private void UpdateBuffTime()
    {
        var visibleUserBuffList = GetVisibleUserBuffList();
        
        // remove orphan template
        var orphans = new List<BattleBuffTemplateComponent>();
        foreach (var item in _battleBuffTemplateList)
        {
            var template = item;
            var droppedBuffData = visibleUserBuffList.Find(data => data.BuffIndex == template.BuffIndex);
            if (droppedBuffData == null)
            {
                orphans.Add(template);
            }
            else
            {
                template.SetUserBuffData(droppedBuffData, false);
                visibleUserBuffList.Remove(droppedBuffData);
            }
        }

        foreach (var orphan in orphans)
        {
            var template = orphan;
            template.ClearIcon();
            UIHelper.RemoveListObject<BattleBuffTemplateComponent>(BuffGrid, data => data == template);
            _battleBuffTemplateList.Remove(orphan);
        }

        // make new template
        foreach (var newBuffData in visibleUserBuffList)
        {
            var buffData = PersistentScene.Static.BuffDataManager.GetData(newBuffData.BuffId);
            if (buffData == null)
            {
                continue;
            }

            var template = UIHelper.AddListObject<BattleBuffTemplateComponent>(BuffTemplate, BuffGrid);
            if (template == null)
            {
                continue;
            }

            template.Scene = Scene;
            template.BuffData = buffData;
            template.SetUserBuffData(newBuffData, true);
            template.IsUser = IsUser;
            template.SetBuffDisplay();
            // Clicks on an icon reach HandleClickBuffIcon with the icon's GameObject.
            UIHelper.RegisterUIButtonHandler(template.gameObject, gameObject, HandleClickBuffIcon, true);
            _battleBuffTemplateList.Add(template);
        }
        
        if (BuffGrid != null)
        {
            BuffGrid.Reposition();
        }
    }

    /// <summary>
    /// Keeps one stay effect per distinct effect name among buffs with a positive DurationMs:
    /// missing names are started and names no longer wanted are destroyed.
    /// </summary>
    private void UpdateDurationalBuffEffect()
    {
        if (Scene == null)
        {
            return;
        }

        var effectNameList = new List<string>();
        foreach (var buff in GetVisibleUserBuffList())
        {
            SkillData skillData = PersistentScene.Static.SkillDataManager.GetData(buff.SkillId, buff.Level);
            if (skillData == null)
            {
                continue;
            }

            if (buff.DurationMs <= 0)
            {
                continue;
            }

            SkillEffectType effectType = IsUser ? SkillEffectType.UserBuffStay : SkillEffectType.EnemyBuffStay;

            var effectName = Scene.GetEffectName(skillData, effectType);
            if (!string.IsNullOrEmpty(effectName) && !effectNameList.Contains(effectName))
            {
                effectNameList.Add(effectName);
            }
        }
        
        foreach (var effectName in effectNameList)
        {
            if (string.IsNullOrEmpty(effectName))
            {
                continue;
            }

            if (_buffStayEffectDic.ContainsKey(effectName))
            {
                continue;
            }

            // A null placeholder goes in before the load so later frames do not start the same
            // effect again while ShowBuffStayEffect is still loading; the callback swaps in the
            // real object.
            _buffStayEffectDic.Add(effectName, null);

            // Effects attach under ThumbParent when it exists, otherwise under the scene's FxRoot.
            Transform effectTransform = ThumbParent ? ThumbParent.transform : Scene.FxRoot;
            var displayingEffectName = effectName;
            Scene.ShowBuffStayEffect(displayingEffectName, effectTransform, fx =>
            {
                _buffStayEffectDic.Remove(displayingEffectName);
                _buffStayEffectDic.Add(displayingEffectName, fx);
            });
        }
        
        // ToArray snapshots the keys so entries can be removed from the dictionary while
        // iterating.
        var keysToBeRemoved = _buffStayEffectDic.Keys.ToArray().Where(item => !effectNameList.Contains(item));
        foreach (var successfulBuffName in keysToBeRemoved)
        {
            GameObject fx;
            _buffStayEffectDic.TryGetValue(successfulBuffName, out fx);
            _buffStayEffectDic.Remove(successfulBuffName);
            if (fx)
            {
                Destroy(fx);
            }
        }
    }

    /// <summary>
    /// Destroys every tracked stay effect, placeholders included, and empties the map so
    /// UpdateDurationalBuffEffect starts the wanted ones afresh.
    /// </summary>
    public void ClearBuffStayEffect()
    {
        foreach (var effect in _buffStayEffectDic.Values)
        {
            Destroy(effect);
        }

        _buffStayEffectDic.Clear();
    }

    /// <summary>
    /// Clears the effects and stops both buff passes in Update from here on.
    /// </summary>
    public void DisableBuffStayEffect()
    {
        ClearBuffStayEffect();
        _disableBuffUpdate = true;
    }

    /// <summary>
    /// Resolves the clicked icon's template and forwards it to OnClickBuffIcon.
    /// </summary>
    private void HandleClickBuffIcon(GameObject senderObject)
    {
        var template = senderObject.GetComponent<BattleBuffTemplateComponent>();
        if (template == null)
        {
            return;
        }

        if (OnClickBuffIcon != null)
        {
            OnClickBuffIcon(template);
        }
        
        DebugWrapper.Log("CLICK BUFF : " + template.BuffData.NameKor);
    }

    /// <summary>
    /// Dead actors get 50 percent grey and living ones white; UpdatePortraitColor applies this to
    /// the thumbnail every frame.
    /// </summary>
    private Color GetPortraitColor()
    {
        if (_battleBaseActor.IsDied)
        {
            return new Color(0.5f, 0.5f, 0.5f, 1.0f);
        }
        return Color.white;
    }

    private void UpdatePortraitColor()
    {
        if (!UseDeadPortrait)
        {
            return;
        }
        var color = GetPortraitColor();
        SetThumbnailColor(color);
    }

    /// <summary>
    /// Fades the full body portrait out tinted with color; a duration of zero or less hides it at
    /// once.
    /// </summary>
    public void StartPortraitGoneProcessor(int durationMs, Color color)
    {
        if (durationMs <= 0)
        {
            UIHelper.EnableGameObject(FullSizePortrait, false);
            return;
        }
        
        StartCoroutine(PortraitGoneProcessor(durationMs, color));
    }

    private IEnumerator PortraitGoneProcessor(int durationMs, Color color)
    {
        UIHelper.SetUiWidgetColor(FullSizePortrait, color);

        var timeManager = new ClientNormalTimeManager(durationMs);
        while (timeManager.CheckProcessNotEnd())
        {
            // Alpha is the timer's value for flag false divided by durationMs; once time is up the
            // portrait is disabled whatever alpha it reached.
            var alpha = (float) timeManager.GetDeltaTimeMs(false)/durationMs;
            UIHelper.SetUiWidgetAlpha(FullSizePortrait, alpha);
            yield return null;
        }

        UIHelper.EnableGameObject(FullSizePortrait, false);
    }

    private void OnClickPortraitInner()
    {
        if (OnClickPortrait != null)
        {
            OnClickPortrait(_battleBaseActor);
        }
    }

    /// <summary>
    /// Sets the greeting text and keeps the panel up until three seconds from now; another message
    /// restarts the three seconds. Empty text and a missing panel are ignored.
    /// </summary>
    public void ShowGreetMessage(string message)
    {
        if (GreetMessagePanel == null || string.IsNullOrEmpty(message))
        {
            return;
        }

        _speakEndTime = DateTime.Now.AddSeconds(3);
        
        UIHelper.SetUiLabelText(GreetMessageLabel, message);
    }

    /// <summary>
    /// Toggles GreetMessagePanel only when the time-based state flips, so the panel is not
    /// re-enabled on every frame.
    /// </summary>
    private void UpdateMessage()
    {
        var speakEnable = _speakEndTime > DateTime.Now;
        if (_speakEnable != speakEnable)
        {
            _speakEnable = speakEnable;
            if (_speakEnable)
            {
                UIHelper.EnableGameObject(GreetMessagePanel, true);
            }
            else
            {
                UIHelper.EnableGameObject(GreetMessagePanel, false);
            }
        }
    }
    
    /// <summary>
    /// Shows the localized FP text followed by +addedFp for four seconds; zero or negative gains
    /// are ignored.
    /// </summary>
    public void ShowFpMessage(int addedFp)
    {
        if (GreetFpLabel == null || addedFp <= 0)
        {
            return;
        }

        StartCoroutine(ShowFpMessageCoroutine(addedFp));
    }

    private IEnumerator ShowFpMessageCoroutine(int addedFp)
    {
        UIHelper.EnableGameObject(GreetFpLabel, true);
        if (addedFp > 0)
        {
            var fpMessage = UtilityLocalize.GetClientTextMessage(Message.STAT_FP) + " +" + addedFp;
            UIHelper.SetUiLabelText(GreetFpLabel, fpMessage);
        }

        var timeManager = new ClientNormalTimeManager(4f);
        while (timeManager.CheckProcessNotEnd())
        {
            yield return null;
        }
        UIHelper.EnableGameObject(GreetFpLabel, false);
    }

    /// <summary>
    /// Shows a tiny card sliding across when a card number is given, and flashes the skill name on
    /// the same label choice as StartCastSkill, with no label for the local player.
    /// </summary>
    public void ShowUsingCard(ShowCardInfo showCardInfo, SkillData skillData)
    {
        if (showCardInfo != null && showCardInfo.Number > 0)
        {
            StartCoroutine(ShowUsingCardCoroutine(showCardInfo));
        }

        UILabel labelObject = null;

        var prefixExist = SkillNamePrefixExist();
        if (prefixExist)
        {
            UIHelper.EnableGameObject(CastingSkillNameLabel, false);
            labelObject = CastingSkillNameLabelWithPrefix;
        }
        else
        {
            UIHelper.EnableGameObject(CastingSkillNameLabelWithPrefix, false);
            labelObject = CastingSkillNameLabel;
        }

        if (IsMyPlayer)
        {
            labelObject = null;
        }

        StartCoroutine(ShowUsingSkillNameCoroutine(skillData, labelObject, prefixExist));
    }

    private IEnumerator ShowUsingCardCoroutine(ShowCardInfo showCardInfo)
    {
        var cardData = PersistentScene.Static.CardDataManager.GetCardData(showCardInfo.Number);
        if (cardData == null)
        {
            DebugWrapper.LogError("Card data not found : " + showCardInfo.Number);
            yield break;
        }

        Material cardMaterial = null;

        bool cardImageLoaded = false;
        PersistentScene.Static.CreateCardMaterial(CardMaterialSizeType.Tiny, cardData.ImageIndex, (CardEvolutionLevel)showCardInfo.GetSelectedEvolveCount(cardData), delegate(AssetBundle assetbundle, Material material)
        {
            cardImageLoaded = true;
            cardMaterial = material;
        });
        // Waits until CreateCardMaterial's callback has run; the material it hands back may still
        // be null.
        while (!cardImageLoaded)
        {
            yield return null;
        }

        if (cardMaterial == null)
        {
            DebugWrapper.LogError("Cannot create card material : " + showCardInfo.Number);
            yield break;
        }
        
        var showingObject = new GameObject("ShowingCard");
        showingObject.transform.parent = transform;
        showingObject.transform.localScale = Vector3.one;
        showingObject.transform.localPosition = Vector3.zero;
        UIHelper.ChangeLayerRecursive(showingObject, gameObject.layer);
        var buildCardInfo = new BuildCardInfo(showCardInfo, cardData, Vector3.one * 0.2f, showingObject.transform);
        buildCardInfo.BoostCheckType = BoostCheckType.CheckBattle;
        buildCardInfo.BoostValueShowType = BoostValueShowType.Show;
        var cardObject = PersistentScene.Static.BuildCardTinyImage(buildCardInfo);

        var startPosition = new Vector3(100, 50, -10);
        var endPosition = new Vector3(-50, 50, -10);
        cardObject.transform.localPosition = startPosition;

        var timeManager = new ClientNormalTimeManager(1f);
        while (timeManager.CheckProcessNotEnd())
        {
            // Alpha stays at 1 for the first half and fades to 0 over the second: ratio 0.75 gives
            // 2 - 1.5 = 0.5. The position eases toward endPosition by Lerp with factor
            // deltaTime*50, which clamps to 1 at 50 fps or below, so the card then lands there at
            // once.
            var alpha = Mathf.Min(2f - 2f*timeManager.GetDeltaTimeRatio(), 1.0f);
            UIHelper.SetUiWidgetAlpha(cardObject, alpha);
            cardObject.transform.localPosition = Vector3.Lerp(cardObject.transform.localPosition, endPosition, Time.deltaTime*50);
            yield return null;
        }

        // Destroying the holder object also removes the card built under it.
        Destroy(showingObject);
    }

    /// <summary>
    /// Flashes the used skill name in orange at the maximum size for two seconds, fully opaque for
    /// the first second and fading over the second, since alpha is (1 - ratio) * 2 clamped to 0..1.
    /// It stops early, without hiding the label, when another caller changes the label text.
    /// </summary>
    private static IEnumerator ShowUsingSkillNameCoroutine(SkillData skillData, UILabel skillNameLabel, bool prefixExist)
    {
        if (skillNameLabel == null || skillData == null)
        {
            yield break;
        }
        
        UIHelper.EnableGameObject(skillNameLabel, true);
        var skillNameText = UtilityLocalize.GetClientTextMessage(Message.BATTLE_ATTACK_SKILL_CAST, "skill", skillData.NameKor);
        UIHelper.SetUiLabelText(skillNameLabel, skillNameText);
        UIHelper.SetUiWidgetAlpha(skillNameLabel, 1);
        UIHelper.SetUiWidgetColor(skillNameLabel, new Color(254 / 255f, 90 / 255f, 0, 1));

        var maxCastingSkillNameSize = prefixExist ? MaxCastingSkillNameSizeWithPrefix : MaxCastingSkillNameSize;

        var timeManager = new ClientNormalTimeManager(2f);
        while (timeManager.CheckProcessNotEnd())
        {
            if (!string.Equals(skillNameLabel.text, skillNameText))
            {
                yield break;
            }

            if (skillNameLabel)
            {
                var ratio = timeManager.GetDeltaTimeRatio();
                var alpha = Mathf.Clamp01((1.0f - ratio)*2);
                UIHelper.SetUiWidgetAlpha(skillNameLabel, alpha);

                var labelLocalScale = skillNameLabel.transform.localScale;
                labelLocalScale.x = maxCastingSkillNameSize;
                labelLocalScale.y = maxCastingSkillNameSize;
                skillNameLabel.transform.localScale = labelLocalScale;
            }
            yield return null;
        }

        UIHelper.EnableGameObject(skillNameLabel, false);
    }

    public void HideBattleStateMark()
    {
        SetBattleStateMark(BattleUserState.None);
    }

    /// <summary>
    /// Stores the state and shows at most one of the four state marks; None, or any other value,
    /// hides all four.
    /// </summary>
    public void SetBattleStateMark(BattleUserState battleState)
    {
        BattleUserState = battleState;
        UIHelper.EnableGameObject(BattleStateAway, battleState == BattleUserState.Away);
        UIHelper.EnableGameObject(BattleStateCancel, battleState == BattleUserState.Cancel);
        UIHelper.EnableGameObject(BattleStateReady, battleState == BattleUserState.Ready);
        UIHelper.EnableGameObject(BattleStateSummon, battleState == BattleUserState.Summon);
    }

    /// <summary>
    /// Shows the avatar pop-up for a new skin index. A repeat of the stored index, including 0
    /// right after Clear, is ignored, and an index with no data row is stored but shows nothing.
    /// </summary>
    private void RefreshAvatar(int avatarIndex)
    {
        if (AvatarPanel == null)
        {
            return;
        }

        if (_avatarIndex == avatarIndex)
        {
            return;
        }
        _avatarIndex = avatarIndex;

        var avatarData = PersistentScene.Static.AvatarSkinDataManager.GetData(_avatarIndex);
        if (avatarData == null)
        {
            return;
        }

        StartCoroutine(ShowAvatarCoroutine(avatarData));
    }

    /// <summary>
    /// Shows the avatar icon sized to its texture for five seconds, then fades the panel over one
    /// second and hides it.
    /// </summary>
    private IEnumerator ShowAvatarCoroutine(AvatarSkinData avatarData)
    {
        UIHelper.EnableGameObject(AvatarPanel, true);
        UIHelper.SetUiWidgetAlpha(AvatarPanel, 1);

        bool cardLoaded = false;
        Material portraitMaterial = PersistentScene.Static.CreatePortraitCardMaterial(avatarData.PortraitCardNumber, CardEvolutionLevel.Normal, delegate
        {
            cardLoaded = true;
        });

        AvatarTexture.material = PersistentScene.Static.SkinIconAssetManager.CreateIconMaterial(avatarData.Icon);
        if (AvatarTexture.mainTexture != null)
        {
            var width = AvatarTexture.mainTexture.width;
            var height = AvatarTexture.mainTexture.height;
            AvatarTexture.transform.localScale = new Vector3(width, height, 1.0f);
        }

        var timeManager = new ClientNormalTimeManager(5f);
        while (timeManager.CheckProcessNotEnd())
        {
            yield return null;
        }

        timeManager.SetEndTime(1f);
        while (timeManager.CheckProcessNotEnd())
        {
            var alpha = timeManager.GetDeltaTime(false);
            UIHelper.SetUiWidgetAlpha(AvatarPanel, alpha);
            yield return null;
        }
        UIHelper.EnableGameObject(AvatarPanel, false);
    }

    /// <summary>
    /// Swaps the full body portrait to another card image, restores the initial size and position
    /// once the material has loaded, then plays a scene effect on the enemy.
    /// </summary>
    public void ChangeImageAsMob(int number, int evolve)
    {
        StartCoroutine(ChangeImageAsMobCoroutine(number, evolve));
    }

    private IEnumerator ChangeImageAsMobCoroutine(int number, int evolve)
    {
        var materialLoaded = false;
        // The loop waits for the load callback; a null result leaves the old portrait in place.
        Material portraitMaterial = PersistentScene.Static.CreateFullBodyPortraitMaterial(number, (CardEvolutionLevel)evolve, delegate
        {
            materialLoaded = true;
        });
        while (!materialLoaded)
        {
            yield return null;
        }

        if (portraitMaterial == null)
        {
            yield break;
        }

        FullSizePortrait.material = portraitMaterial;
        FullSizePortrait.transform.localScale = _initialPortraitSize;
        FullSizePortrait.transform.localPosition = _initialFullSizePortraitPosition;
        Scene.ShowSkillEffectToEnemy(3, 1);
    }
}
