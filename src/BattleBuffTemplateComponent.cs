/*
 * Drives one buff icon on a battle HUD from server buff data. When anything has changed,
 * SetUserBuffData copies the values, refreshes the up/down grade marks and stack count through
 * SetBuffDisplay, and replays a shrink-in animation through ShowBuffRenew. The animation waits
 * until Start has run, and a flag keeps a second coroutine from starting while one is active. For
 * non-passive buffs, Update flashes the icon and drains the time sprite as the converted expiry
 * time approaches.
 */
using System;
using System.Collections;
using UnityEngine;
using Shared.DataClass;

/// <summary>
/// HP바 오른쪽 버프 표시 아이콘
/// </summary>
public class BattleBuffTemplateComponent : MonoBehaviour
{
    /// <summary>
    /// Below this many milliseconds left, the time sprite starts draining and slow flashing begins.
    /// </summary>
    private const int TimeSpriteMoveStartTimeMs = 5000;

    /// <summary>
    /// Half-periods of the ping-pong used for flashing; the fast one applies below
    /// FlashFastStartTimeMs.
    /// </summary>
    private const int FlashTimeMs = 250;
    private const int FlashFastTimeMs = 100;
    private const int FlashStartTimeMs = 5000;
    private const int FlashFastStartTimeMs = 2000;

#pragma warning disable 649
    public GameObject RootUi;
    public UISprite TimeSprite;
    public UITexture BuffIcon;
    public GameObject StackPanel;
    public UILabel StackLabel;

    public GameObject[] UpIcon;
    public GameObject[] DownIcon;
#pragma warning restore 649

    private UIPanel _uiPanel;

    private SkillData _skillData;
    private BuffData _buffData;

    public PartyBattleScene Scene { get; set; }

    public int BuffIndex { get; set; }

    /// <summary>
    /// Only the first non-null assignment is kept, and the icon material is built at that moment;
    /// later assignments are ignored.
    /// </summary>
    public BuffData BuffData
    {
        get { return _buffData; }
        set
        {
            if (_buffData == null)
            {
                _buffData = value;
                if (_buffData != null)
                {
                    BuffIcon.material = PersistentScene.Static.BuffIconAssetManager.CreateIconMaterial(_buffData.Icon);
                }
            }
        }
    }

    public int BuffStack { get; set; }

    public int ValueA { get; set; }

    public int ValueB { get; set; }

    public int IntervalMs { get; set; }

    public int DurationMs { get; set; }

    public int StackCount { get; set; }

    public bool IsPassive { get; set; }

    public string CasterNickName { get; set; }

    public long ExpireTimeMs { get; set; }

    public bool IsUser { get; set; }
    
    /// <summary>
    /// 버프 등록 직후 코루틴에 의해 객체의 업데이트가 시작을 위한 변수
    /// </summary>
    private bool _initialized;

    /// <summary>
    /// 버프가 등록되고 코루틴이 실행 중인지 추적하는 변수
    /// </summary>
    private bool _processBuffRenew;

    public float StartScale = 1.5f;

    public bool UseBuffSound = true;

    public void Start()
    {
        _uiPanel = RootUi.GetComponent<UIPanel>();
        // Before this point ShowBuffRenew only toggles the time sprite, so a buff set up before
        // Start plays its renew animation here.
        _initialized = true;
        ShowBuffRenew();
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// 버프 등록이 있을 때 마다 코루틴에 의해 러링된 스프라이트 애니매이션으로 등록 된 것을 표시
    /// </summary>
    public void ShowBuffRenew()
    {
        // The time sprite is shown only for timed buffs, even before initialization.
        UIHelper.EnableGameObject(TimeSprite, !IsPassive);

        if (!_initialized)
        {
            return;
        }

        // Only one coroutine runs at a time, because each takes its end scale from the current
        // scale; a second one started mid-animation would settle at an enlarged size.
        if (!_processBuffRenew)
        {
            _processBuffRenew = true;
            StartCoroutine(InitCoroutine());
        }
    }
    
    /// <summary>
    /// 스케일 내려가는 효과 코루틴
    /// </summary>
    private IEnumerator InitCoroutine()
    {
        _processBuffRenew = true;

        if (UseBuffSound)
        {
            if (Scene != null && _buffData != null)
            {
                Scene.PlayBuffSound(_buffData.SoundType);
            }
        }

        // Starts StartScale times larger and shrinks to the current scale; the curve -f*f+2f gives
        // 0.75 at f 0.5, so the motion slows near the end.
        Vector3 startScale = transform.localScale * StartScale;
        Vector3 endScale = transform.localScale;
        ClientNormalTimeManager timeManager = new ClientNormalTimeManager(200);
        while (timeManager.CheckProcessNotEnd())
        {
            float f = timeManager.GetDeltaTimeRatio();
            transform.localScale = Vector3.Lerp(startScale, endScale, (-f * f + (2.0f * f)));
            yield return null;
        }

        // Snaps to the exact end scale, since the last loop frame may stop short of it.
        transform.localScale = endScale;

        _processBuffRenew = false;
    }

    public void Update()
    {
        if (!IsPassive)
        {
            float alpha = 1.0f;
            // Milliseconds left until ExpireTimeMs after conversion to client time; negative once
            // expired.
            int durationMs = (int)(PersistentScene.Static.GetOffsetApplyedClientTime(ExpireTimeMs) - DateTime.Now).TotalMilliseconds;
            if (durationMs < FlashFastStartTimeMs)
            {
                // PingPong over 100 folds the remaining time into 0..100, giving full alpha below
                // 50 and 0.4 above; for example, 1830 ms left folds to 30, giving alpha 1.0.
                float f = Mathf.PingPong(durationMs, FlashFastTimeMs);
                alpha = f < FlashFastTimeMs / 2 ? 1.0f : 0.4f;
            }
            else if (durationMs < TimeSpriteMoveStartTimeMs)
            {
                // Between 2000 and 5000 ms left, the same rule uses 250, switching at 125.
                float f = Mathf.PingPong(durationMs, FlashTimeMs);
                alpha = f < FlashTimeMs / 2 ? 1.0f : 0.4f;
            }

            UIHelper.SetUiWidgetAlpha(RootUi, alpha);
            if (BuffIcon != null)
            {
                BuffIcon.alpha = alpha;
            }

            if (TimeSprite != null)
            {
                float fillAmount = 1.0f;
                if (durationMs < TimeSpriteMoveStartTimeMs)
                {
                    // Drains linearly over the last 5000 ms, so 2500 ms left gives 0.5, and clamps
                    // to 0 once expired.
                    fillAmount = Math.Max(durationMs / (float)TimeSpriteMoveStartTimeMs, 0.0f);
                }
                
                TimeSprite.fillAmount = fillAmount;
            }
        }
    }

    /// <summary>
    /// 버프 삭제될 때 -> 아이콘 비활성화
    /// </summary>
    public void ClearIcon()
    {
        if (BuffIcon == null)
        {
            return;
        }

        UIHelper.EnableGameObject(BuffIcon, false);
    }

    /// <summary>
    /// 서버에서 내려받은 사용자의 버프 세팅
    /// </summary>
    /// <param name="renewSkill">패시브 여부와 스킬 정보도 함께 갱신</param>
    public void SetUserBuffData(UserBuffData userBuffData, bool renewSkill = true)
    {
        BuffIndex = userBuffData.BuffIndex;
        // StackCount mirrors BuffStack, so both are compared; the display and animation refresh
        // only when some value differs from what is shown.
        if (BuffStack != userBuffData.BuffStack
            || ValueA != userBuffData.ValueA
            || ValueB != userBuffData.ValueB
            || IntervalMs != userBuffData.IntervalMs
            || DurationMs != userBuffData.DurationMs
            || StackCount != userBuffData.BuffStack
            || ExpireTimeMs != userBuffData.EndTimeMs)
        {
            BuffStack = userBuffData.BuffStack;
            ValueA = userBuffData.ValueA;
            ValueB = userBuffData.ValueB;
            IntervalMs = userBuffData.IntervalMs;
            DurationMs = userBuffData.DurationMs;
            StackCount = userBuffData.BuffStack;
            ExpireTimeMs = userBuffData.EndTimeMs;
            SetBuffDisplay();
            ShowBuffRenew();
        }

        // IsPassive and _skillData are set after SetBuffDisplay. On the very first call, the grade
        // computed there therefore comes from whatever _skillData was before; the caller that
        // renews the skill (UpdateBuffTime, for a new icon) calls SetBuffDisplay again right after.
        if (renewSkill)
        {
            IsPassive = userBuffData.IsPassive;
            _skillData = PersistentScene.Static.SkillDataManager.GetData(userBuffData.SkillId, userBuffData.Level);
        }
    }

    /// <summary>
    /// 사용자 버프 Display
    /// (서버에서 내려받은 버프 목록)
    /// </summary>
    public void SetBuffDisplay()
    {
        // SkillGrade 1 maps to index 0 of the up or down icon arrays; without skill data, index 0
        // is used.
        int grade = 0;
        if (_skillData != null)
        {
            grade = _skillData.SkillGrade - 1;
        }

        // BuffData must be assigned before this runs, since _buffData is dereferenced without a
        // null check.
        SetBuffDisplay(_buffData.IconType, grade);

        // The stack count is shown only for buffs that can stack beyond one.
        if (_buffData.MaxStack > 1)
        {
            UIHelper.EnableGameObject(StackPanel, true);
            UIHelper.SetUiLabelText(StackLabel, StackCount);
        }
        else
        {
            UIHelper.EnableGameObject(StackPanel, false);
        }
    }

    /// <summary>
    /// HP바 버프 아이콘에 Up Down 표시 적용
    /// </summary>
    private void SetBuffDisplay(BuffIconType iconType, int iconGrade)
    {
        // Enables at most the one entry matching both icon type and grade and disables every
        // other, so a grade outside an array leaves that whole array off.
        if (UpIcon != null)
        {
            int i = 0;
            foreach (var o in UpIcon)
            {
                UIHelper.EnableGameObject(o, iconType == BuffIconType.Up && i == iconGrade);
                i++;
            }
        }

        if (DownIcon != null)
        {
            int i = 0;
            foreach (var o in DownIcon)
            {
                UIHelper.EnableGameObject(o, iconType == BuffIconType.Down && i == iconGrade);
                i++;
            }
        }
    }

    /// <summary>
    /// 버프 번호로 버프 데이터 및 아이콘 조회
    /// </summary>
    /// <param name="buffNumber">버프 번호</param>
    /// <param name="texture">텍스처</param>
    /// <returns>성공여부</returns>
    public static bool BuildBuffIconMaterial(int buffNumber, ref UITexture texture)
    {
        // Returns false without touching the texture when it is null, the buff number is unknown
        // or no material was created; otherwise only its material is replaced.
        if (texture == null)
        {
            return false;
        }

        BuffData data = PersistentScene.Static.BuffDataManager.GetData(buffNumber);
        if (data == null)
        {
            return false;
        }

        Material material = PersistentScene.Static.BuffIconAssetManager.CreateIconMaterial(data.Icon);
        if (material == null)
        {
            return false;
        }

        texture.material = material;
        return true;
    }
}
