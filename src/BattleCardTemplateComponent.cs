/*
 * Drives one battle skill card widget. Initialize resolves card and skill data from the user
 * card's number and skill level, then shows the matching frame, class icon, skill name and
 * texture. Cooldowns arrive through SetCooltime and UnsetCooltime as end times in milliseconds.
 * Each frame, UpdateCoolTime compares the current end time with the clock to switch cooldown on or
 * off, fill the sliders, shade the card and toggle the standby effect and sound. Update also
 * pulses the selection sprite and shows the silence effect. Shake needs InitPosition to have
 * captured the resting local position first.
 */
using System;
using System.Collections;
using UnityEngine;
using Shared.DataClass;

public class BattleCardTemplateComponent : MonoBehaviour
{
    public GameObject[] Frame;
    public GameObject[] Class;
    public UITexture CardTexture;
    public UILabel SkillLabel;
    public UISlider CooltimeSlider;
    public UISprite CoolTimeForeground;
    public UISprite ShadeSprite;
    public UISlider CastingSlider;
    public UIManualButtonOffset ButtonOffset;
    public UISprite SelectSprite;
    public GameObject StandbyEffect;
    public GameObject SlienceEffect;
    public AudioSource StandbySound;

    private UserCardDataBattle _userBattleCardData = null;
    private CardData _cardData = null;
    private SkillData _skillData = null;

    /// <summary>
    /// Total cooldown length, never below 1 because UpdateCoolTime divides by it.
    /// </summary>
    private int _coolTimeMs = 1;

    private bool _showCoolTimeSlider = true;

    private GameObject _myClassObject = null;

    private bool _isEnabled = true;
    /// <summary>
    /// End of the current cooldown, where 0 means none. It is passed to GetOffsetApplyedClientTime
    /// to get the local end time.
    /// </summary>
    private long _coolEndTimeMs = 0;
    /// <summary>
    /// Changes only inside UpdateCoolTime, so a new end time takes effect on the next call to it.
    /// </summary>
    private bool _isOnCool = false;

    // 선택 색상 효과
    public float SelectMaxAlpha = 0.85f;
    public float SelectMinAlpha = 0.3f;
    public int SelectFlashTime = 1000;
    private bool _isSelected = false;
    /// <summary>
    /// Start of the flash cycle, reset whenever Selected turns true so the pulse begins at
    /// SelectMaxAlpha.
    /// </summary>
    private DateTime _selectedTime = DateTime.Now;

    /// <summary>
    /// Resting position that Shake oscillates around and returns to; it stays zero until
    /// InitPosition runs.
    /// </summary>
    private Vector3 _initialPosition;

    // 대기 상태
    private bool _showStandbyEffect = true;

    /// <summary>
    /// UISlider on the active class icon, assigned in RefreshClass; it is null when that object has
    /// no UISlider.
    /// </summary>
    public UISlider CooltimeIconSlider { get; private set; }

    public UserCardDataBattle UserBattleCardData
    {
        get
        {
            return _userBattleCardData;
        }
        set
        {
            // Does not store the value directly: Initialize assigns it and refreshes every visual.
            Initialize(value);
        }
    }

    public CardData CardData
    {
        get
        {
            return _cardData;
        }
    }

    public SkillData SkillData
    {
        get
        {
            return _skillData;
        }
    }

    public int CardNumber
    {
        get
        {
            // Returns 0 when no card data has been resolved.
            return _cardData != null ? _cardData.Number : 0;
        }
    }

    public bool Selected
    {
        get
        {
            return _isSelected;
        }
        set
        {
            // Acts only on a change, so setting true again does not restart the flash.
            if (_isSelected != value)
            {
                _isSelected = value;
                UIHelper.EnableGameObject(SelectSprite, _isSelected);

                if (_isSelected)
                {
                    _selectedTime = DateTime.Now;
                }
            }
        }
    }

    #region MonoBehaviours

    private void Start()
    {
        UIHelper.EnableGameObject(CooltimeSlider, _isOnCool && _showCoolTimeSlider);
        UpdateCardShade();
        UIHelper.EnableGameObject(SelectSprite, false);
        // The isFirstLoad flag shows the effect without playing the standby sound when the card
        // first appears.
        UpdateStandbyEffect(true);
    }

    private void Update()
    {
        UpdateCoolTime();
        UpdateSelectSprite();
        UpdateEffect();
    }

    #endregion

    #region Initializers

    public void Initialize(UserCardDataBattle userBattleCardData)
    {
        // Stored even when null; each early return leaves the previous card data, skill data and
        // visuals in place.
        _userBattleCardData = userBattleCardData;
        if (_userBattleCardData == null)
        {
            return;
        }

        _cardData = PersistentScene.Static.CardDataManager.GetCardData(_userBattleCardData.Number);
        if (_cardData == null)
        {
            return;
        }

        _skillData = PersistentScene.Static.SkillDataManager.GetData(_cardData.SkillIndex, userBattleCardData.SkillLevel);

        string skillName;
        if (_skillData != null)
        {
            skillName = _skillData.NameKor;
        }
        else
        {
            // Placeholder name used when no skill matches this index and level.
            skillName = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.CARD_SKILL_NAME_NONE);
        }

        RefreshFrame(_cardData.Rarity);
        RefreshClass(_cardData.Role);
        UIHelper.SetUiLabelText(SkillLabel, skillName);

        if (CardTexture == null)
        {
            return;
        }

        // The material arrives through the callback, so the texture updates asynchronously; the
        // evolution stage comes from the user card.
        PersistentScene.Static.CreateCardMaterial(CardMaterialSizeType.Small, _cardData.ImageIndex, (CardEvolutionLevel)_userBattleCardData.GetSelectedEvolveCount(_cardData), delegate(AssetBundle assetbundle, Material material)
        {
            CardTexture.material = material;
        });
    }

    public void InitPosition()
    {
        // Call once the card sits at its layout position, since Shake always returns to this
        // point.
        _initialPosition = transform.localPosition;

        if (ButtonOffset != null)
        {
            ButtonOffset.ResetPosition();
        }
    }

    private void RefreshFrame(CardRarity rarity)
    {
        RefreshFrame((int)rarity);
    }

    private void RefreshFrame(int rarity)
    {
        if (Frame == null)
        {
            return;
        }

        // Two rarities share each frame: 1 and 2 give index 0, 3 and 4 give 1, 5 gives 2. Rarity 0
        // gives -1, and any index outside Frame enables no frame.
        int rarityIndex = Mathf.FloorToInt((rarity - 1) / 2f);
        for (int i = 0; i < Frame.Length; i++)
        {
            UIHelper.EnableGameObject(Frame[i], i == rarityIndex);
        }
    }

    private void RefreshClass(CardRoleType job)
    {
        if (Class == null)
        {
            return;
        }

        // Role values are 1-based; an index outside Class leaves every class icon hidden.
        int index = (int)job - 1;
        for (int i = 0; i < Class.Length; i++)
        {
            bool isMyClass = i == index;
            UIHelper.EnableGameObject(Class[i], isMyClass);
            if (isMyClass)
            {
                _myClassObject = Class[i];
            }
        }

        if (_myClassObject != null)
        {
            // Reassigned only when a class object was found.
            CooltimeIconSlider = _myClassObject.GetComponent<UISlider>();
        }
    }

    #endregion

    #region Cooltime

    public void SetCooltime(long endTimeMs, int coolTimeMs, bool showCoolTimeSlider)
    {
        // A cooldown can only be extended: with an end time of 5000 stored, a call with 4000 is
        // ignored. Call UnsetCooltime first to shorten one.
        if (_coolEndTimeMs < endTimeMs)
        {
            _showCoolTimeSlider = showCoolTimeSlider;
            _coolEndTimeMs = endTimeMs;
            // Clamped to 1 so the ratio in UpdateCoolTime never divides by zero.
            _coolTimeMs = System.Math.Max(coolTimeMs, 1);

            UpdateCoolTime();
            UpdateCardShade();
        }
    }

    public void UnsetCooltime()
    {
        // Clears the end time and duration; the following UpdateCoolTime compares the cleared end
        // time with now.
        _coolEndTimeMs = 0;
        _coolTimeMs = 1;

        UpdateCoolTime();
        UpdateCardShade();
    }

    /// <summary>
    /// Two-state machine. While cooling, it refreshes the fill or ends the cooldown once the end
    /// time passes. While idle, it starts cooling when the end time lies ahead. Each transition
    /// fires exactly once and updates the shade and the standby effect.
    /// </summary>
    private void UpdateCoolTime()
    {
        DateTime currentTime = DateTime.Now;
        DateTime coolEndTime = PersistentScene.Static.GetOffsetApplyedClientTime(_coolEndTimeMs);

        if (_isOnCool)
        {
            if (coolEndTime > currentTime)
            {
                UIHelper.EnableGameObject(CooltimeSlider, _isOnCool && _showCoolTimeSlider);

                // This is the elapsed time, not the time left. With a 10000 ms duration and 4000
                // ms left, it gives 6000 and a ratio of 0.6, so the fill grows toward 1.
                int remainCoolTimeMs = _coolTimeMs - (int)((coolEndTime - currentTime).TotalMilliseconds);

                if (remainCoolTimeMs > 0)
                {
                    float ratio = (float)remainCoolTimeMs / (float)(_coolTimeMs);
                    SetCooltimeRatio(ratio);
                }
                else
                {
                    // Reached when the time left is at least the duration.
                    SetCooltimeRatio(1f);
                }
            }
            else
            {
                _isOnCool = false;
                UIHelper.EnableGameObject(CooltimeSlider, _isOnCool && _showCoolTimeSlider);
                UpdateCardShade();

                if (CooltimeIconSlider != null)
                {
                    // The icon is shown full once the cooldown ends.
                    CooltimeIconSlider.sliderValue = 1f;
                }

                // Standby turns on, and its sound plays, only at the moment the cooldown ends.
                _showStandbyEffect = true;
                UpdateStandbyEffect();
            }
        }
        else
        {
            if (coolEndTime > currentTime)
            {
                _isOnCool = true;
                UIHelper.EnableGameObject(CooltimeSlider, _isOnCool && _showCoolTimeSlider);
                UpdateCardShade();

                _showStandbyEffect = false;
                UpdateStandbyEffect();
            }
        }

        if (ButtonOffset != null)
        {
            // The button offset is disabled while cooling.
            ButtonOffset.enabled = !_isOnCool;
        }
    }

    #endregion

    private void UpdateCardShade()
    {
        // The card is shaded when it is disabled or cooling; the class icon is greyed to half
        // brightness.
        bool useable = CanUseSkill();

        UIHelper.EnableGameObject(ShadeSprite, !useable);
        if (useable)
        {
            UIHelper.SetUiWidgetColor(_myClassObject, new Color(1f, 1f, 1f, 1f));
        }
        else
        {
            UIHelper.SetUiWidgetColor(_myClassObject, new Color(0.5f, 0.5f, 0.5f, 1f));
        }
    }

    private void UpdateStandbyEffect(bool isFirstLoad = false)
    {
        if (OptionScene.ClientOptionData.LowGraphicsMode)
        {
            // Low graphics mode hides the effect, but the sound below still plays.
            UIHelper.EnableGameObject(StandbyEffect, false);
        }
        else
        {
            UIHelper.EnableGameObject(StandbyEffect, _showStandbyEffect);
        }

        if (_showStandbyEffect && !isFirstLoad)
        {
            // The sound plays only on a cooldown-end transition, never on first load.
            SoundHelper.SetVolume(StandbySound, OptionScene.OptionData.SfxVolume);
            SoundHelper.Play(StandbySound, 0f, false);
        }
    }

    public bool CanUseSkill()
    {
        if (_isEnabled == false)
        {
            return false;
        }

        if (_isOnCool)
        {
            return false;
        }

        return true;
    }

    public void SetEnabled(bool isEnabled)
    {
        if (_isEnabled != isEnabled)
        {
            _isEnabled = isEnabled;
            UpdateCardShade();
        }
    }

    public void SetCooltimeRatio(float ratio)
    {
        if (CoolTimeForeground != null)
        {
            CoolTimeForeground.fillAmount = ratio;
        }

        if (CooltimeIconSlider != null)
        {
            CooltimeIconSlider.sliderValue = ratio;
        }
    }

    public void StartCastSkill(long endTimeMs, SkillData skillData, int castingTImeMs, GameObject effectResource)
    {
        // Skills without a positive casting time show no casting bar or effect.
        if (skillData == null)
        {
            return;
        }

        if (skillData.CastingTimeMs <= 0)
        {
            return;
        }

        GameObject effectInstance = null;
        if (effectResource != null)
        {
            effectInstance = Instantiate(effectResource) as GameObject;
            if (effectInstance)
            {
                // Vector3.back offsets the effect one unit along negative z from the card.
                Vector3 position = this.gameObject.transform.position + Vector3.back;
                effectInstance.transform.position = position;
            }
        }

        // The castingTImeMs argument is passed on separately from skillData.CastingTimeMs. The
        // delegate destroys the captured effect instance when CastSkillCoroutine invokes it.
        StartCoroutine(BattlePlayerUiComponent.CastSkillCoroutine(CastingSlider, endTimeMs, skillData, castingTImeMs, null, false, delegate
        {
            if (effectInstance)
            {
                Destroy(effectInstance);
                effectInstance = null;
            }
        }));
    }

    #region Selected SpriteEffecct
    private void UpdateSelectSprite()
    {
        if (_isSelected == false)
        {
            return;
        }

        // These guards prevent a division by a zero half-period and skip an empty or inverted
        // alpha range.
        if (SelectFlashTime <= 0f || SelectMaxAlpha - SelectMinAlpha <= 0f)
        {
            return;
        }

        // Triangle wave over SelectFlashTime. With 1000 ms, 0.85 and 0.3, the alpha is 0.85 at 0
        // ms, 0.575 at 250, 0.3 at 500, 0.575 at 750, then repeats.
        float flashMilliSecond = (SelectFlashTime / 2f);
        float alphaDifferencePower = (SelectMaxAlpha - SelectMinAlpha);
        float timeDiffFromStart = (float)(DateTime.Now - _selectedTime).TotalMilliseconds % SelectFlashTime;
        if (timeDiffFromStart < flashMilliSecond)
        {
            float alpha = (flashMilliSecond - timeDiffFromStart) * alphaDifferencePower / flashMilliSecond + SelectMinAlpha;
            UIHelper.SetUiWidgetAlpha(SelectSprite, alpha);
        }
        else
        {
            float alpha = (timeDiffFromStart - flashMilliSecond) * alphaDifferencePower / flashMilliSecond + SelectMinAlpha;
            UIHelper.SetUiWidgetAlpha(SelectSprite, alpha);
        }
    }

    private void UpdateEffect()
    {
        // Re-evaluated every frame from the battle user data.
        UIHelper.EnableGameObject(SlienceEffect, !PersistentScene.Static.BattleDataManager.UserData.SkillUsable);
    }

    #endregion

    #region Shake Effects
    public void Shake(float duration, float amplitude)
    {
        StartCoroutine(ShakeCoroutine(duration, amplitude));
    }

    /// <summary>
    /// The offset decays linearly from amplitude to 0 and flips sign every 0.02 s. For example,
    /// amplitude 10 over 0.5 s gives ±5 at 0.25 s. The card snaps back to _initialPosition at the
    /// end.
    /// </summary>
    private IEnumerator ShakeCoroutine(float duration, float amplitude)
    {
        float startTime = Time.time;
        float endTime = startTime + duration;

        while (Time.time < endTime)
        {
            float elapsedTime = Time.time - startTime;
            float ratio = Mathf.Clamp01(elapsedTime / duration);
            float localOffsetX = amplitude * (1f - ratio);
            if ((int)(elapsedTime * 50f) % 2 == 0)
            {
                localOffsetX = -localOffsetX;
            }

            Vector3 localPosition = _initialPosition + Vector3.right * localOffsetX;
            transform.localPosition = localPosition;
            yield return null;
        }

        transform.localPosition = _initialPosition;
    }

    #endregion    


    #region Shills Cast Effect
    public void ShowSkillCastEffect(GameObject effectResource, Transform fxRoot)
    {
        if (effectResource == null || fxRoot == null)
        {
            return;
        }

        StartCoroutine(SkillCastCoroutine(effectResource, this.gameObject.transform.position, fxRoot));
    }

    /// <summary>
    /// Static, so other components can run it too. The effect is placed at the card's x and y but
    /// at fxRoot's depth. Infinite effects are left alive. Other effects wait out Duration, then
    /// fly their projectile until IsFlying clears, and are then destroyed.
    /// </summary>
    public static IEnumerator SkillCastCoroutine(GameObject effectResource, Vector3 effectRoot, Transform fxRoot)
    {
        GameObject fxCard = Instantiate(effectResource) as GameObject;
        if (fxCard != null)
        {
            DebugWrapper.Log("Init Skill Effect Card : " + fxCard);

            {
                // Kept inactive while it is parented and positioned, then activated at its final
                // place.
                fxCard.SetActive(false);

                Vector3 pos = effectRoot;

                fxCard.transform.parent = fxRoot;
                fxCard.transform.position = new Vector3(pos.x, pos.y, fxRoot.position.z);

                // Without a BattleEffectComponent the duration stays 0, so the wait ends at once
                // and the effect is destroyed.
                float effectDuration = 0;
                bool infinite = false;

                // play
                fxCard.SetActive(true);

                BattleEffectComponent fxComponent = fxCard.GetComponent<BattleEffectComponent>();
                if (fxComponent != null)
                {
                    fxComponent.PlaySound();

                    effectDuration = fxComponent.Duration;
                    infinite = fxComponent.InfinitePlay;
                }

                if (infinite)
                {
                    DebugWrapper.Log("Set Skill Effect Card : " + fxCard + " -> Infinite play");
                    yield break;
                }
                ClientNormalTimeManager timer = new ClientNormalTimeManager(effectDuration);
                while (timer.CheckProcessNotEnd())
                {
                    yield return null;
                }

                if (fxComponent != null)
                {
                    fxComponent.FlyProjectile();

                    while (fxComponent.IsFlying)
                    {
                        yield return null;
                    }
                }

                Destroy(fxCard);
            }
        }
    }

#endregion
}
