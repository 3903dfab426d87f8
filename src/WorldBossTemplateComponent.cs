/*
 * Shows one world boss battle. SetBattleInfo stores the battle data and limit time, then fills the
 * boss thumbnail, name, level, HP label and slider, the registration time in several formats, and
 * the remaining attack count. Update reruns UpdateLeftTime every frame to count down to the stored
 * limit. The static GetTimeText and GetAttackCountText add localized unit suffixes and need no
 * instance.
 */
using System;
using System.Linq;
using Shared.DataClass;
using Shared;
using UnityEngine;


public class WorldBossTemplateComponent : MonoBehaviour
{
	public enum TemplateType
	{
		Battle,
		Report
	}

	public TemplateType Type { get; set; }

	#region Inspector

    /// <summary>
    /// 카드 배경
    /// </summary>
    public UISprite BackgroundSprite;

	/// <summary>
	/// 카드 생성할 Postion
	/// </summary>
	public GameObject CardPosition;

    /// <summary>
    /// 카드 사이즈
    /// </summary>
    public float CardSize;

	/// <summary>
	/// 보스 이름
	/// </summary>
	public UILabel BossNameLabel;

	/// <summary>
	/// 보스 레벨
	/// </summary>
	public UILabel BossLevelLabel;

	/// <summary>
	/// 보스 체력
	/// </summary>
	public UILabel BossHpLabel;

	/// <summary>
	/// 보스 체력
	/// </summary>
	public UISlider BossHpSlider;

	/// <summary>
	/// 일자
	/// </summary>
	public UILabel DayLabel;

	/// <summary>
	/// 시간
	/// </summary>
	public UILabel HourLabel;

	/// <summary>
	/// 분
	/// </summary>
	public UILabel MinLabel;

	public UILabel MonthDateLabel;

	/// <summary>
	/// 시간
	/// </summary>
	public UILabel HourMinLabel;

    /// <summary>
    /// 남은 시간
    /// </summary>
    public UILabel LeftTimeLabel;

    /// <summary>
    /// 남은 횟수
    /// </summary>
    public UILabel LeftAttackCountLabel;    

    /// <summary>
    /// 참가하기 버튼
    /// </summary>
    public UIButtonController JoinButton;

    #endregion

    private BattleData _battleData;
    /// <summary>
    /// Defaults to the moment the component is created, so before SetBattleInfo the countdown shows
    /// 0 seconds.
    /// </summary>
    private DateTime _battleLimitTime = DateTime.Now;

    /// <summary>
    /// 남은 공격 횟수
    /// </summary>
    public int LeftAttackCount;

    #region Properties
    public BattleData BattleData
    {
        get
        {
            return _battleData;
        }
    }
    #endregion

    #region MonoBehaviour
    private void Start()
	{
		
	}

    /// <summary>
    /// Recomputes the remaining time and rewrites the label every frame.
    /// </summary>
    private void Update()
    {
        UpdateLeftTime();
    }
    #endregion

    #region Method
    private void UpdateLeftTime()
    {
        TimeSpan timeSpan = _battleLimitTime - DateTime.Now;
        string text = GetTimeText(timeSpan);
        UIHelper.SetUiLabelText(this.LeftTimeLabel, text + " " + UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.TIME_LEFT_ALONE));
    }

    /// <summary>
    /// Picks the largest whole unit: 1 h 30 m gives 1 plus the hour text, 45 m 10 s gives 45 plus
    /// the minute text, and 50 s gives 50 plus the second text. Hours use TotalHours, so 26 h shows
    /// 26. A past limit falls through to seconds, clamped to 0.
    /// </summary>
    public static string GetTimeText(TimeSpan timeSpan)
    {

        if ((int)timeSpan.TotalHours > 0)
        {
            return (((int)timeSpan.TotalHours).ToString() + UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.TIME_HOUR_DURATIONAL));
        }
        else if (timeSpan.Minutes > 0)
        {
            return (timeSpan.Minutes.ToString() + UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.TIME_MINUTE));
        }
        else
        {
            return (Math.Max(timeSpan.Seconds, 0).ToString() + UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.TIME_SECOND));
        }
    }

    public static string GetAttackCountText(int attackCount)
    {
        // Negative counts are shown as 0.
        return (Math.Max(attackCount, 0) + UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORLDBOSS_ATTACK_COUNT));
    }

    /// <summary>
    /// 핸들러 등록.
    /// </summary>
    public void RegisterUIButtonHandler(GameObject receiver, UIHelper.UiButtonHandlerWithSender handler)
    {
        // Registers the handler with this template's own object as the clicked object and the
        // given receiver.
        UIHelper.RegisterUIButtonHandler(this.gameObject, receiver, handler);
    }

    /// <summary>
    /// 참가하기 버튼 활성화.
    /// </summary>
    public void SetJoinButtonState(bool enable)
    {
        this.JoinButton.SetButtonEnable(enable);
    }

	public void SetBattleInfo(BattleDataWorldBoss battleDataWithLeader, MonsterData monsterData, bool rewardExist = false)
	{
	    // The battle data is stored first because the limit time, the monster lookup and every
	    // following setter read from it.
	    _battleData = battleDataWithLeader.BattleData;
	    _battleLimitTime = Shared.Helper.Time.ToDateTime(_battleData.LimitTimeMs);

		if (monsterData == null)
		{
		    // With no monster supplied, it is looked up by the battle's monster number.
		    monsterData = PersistentScene.Static.MonsterDataManager.GetData(_battleData.MonsterNumber);
		}

	    SetBossBaseInfo(_battleData, monsterData);
	    SetBossHpInfo(_battleData.CurHp, _battleData.MaxHp);
	    SetDateTimeInfo(_battleData.RegisterTimeMs);

        LeftAttackCount = battleDataWithLeader.LeftAttackCount;
        UIHelper.SetUiLabelText(this.LeftAttackCountLabel, GetAttackCountText(this.LeftAttackCount));
    }

	private void SetBossBaseInfo(BattleData battleData, MonsterData monsterData)
	{
		// The boss thumbnail uses a card info derived from the monster data, and its card number
		// drives the card lookup.
		UserCardInfo cardInfo = new UserCardInfo(monsterData);
		
		CardData card = PersistentScene.Static.CardDataManager.GetCardData(cardInfo.CardNumber);
		BuildCardInfo buildCardInfo = new BuildCardInfo(cardInfo,
												card, 
												Vector3.one * this.CardSize, 
												this.CardPosition.transform);
		
		PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);

		// 보스 이름
		UIHelper.SetUiLabelText(this.BossNameLabel, MonsterData.GetFullName(monsterData));

		// 보스 레벨
		UIHelper.SetUiLabelText(this.BossLevelLabel, battleData.Level);
	}

	private void SetBossHpInfo(long curHp, long maxHp)
	{
        // A max of 0 or less means HP is unknown: both sides show the unknown text and the slider
        // stays full.
        if (maxHp <= 0)
        {
            string UnknownStr = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.WORLDBOSS_HP_UNKNOWN);
            UIHelper.SetUiLabelText(this.BossHpLabel, UnknownStr + " | " + UnknownStr);
            UIHelper.SetUiSliderValue(this.BossHpSlider, 1.0f); //체력을 못구했어도 슬라이더는 꽉차있도록 해놓는다.
        }
        else
        {
            // curHP 가 노드가 가지고 있지 않은 값일 경우 0 으로 표시.
            curHp = Math.Max(curHp, 0);

            UIHelper.SetUiLabelText(this.BossHpLabel, Util.StatString.GetCountByValue(Math.Max(curHp, 0), false) + " | " + Util.StatString.GetCountByValue(maxHp, false));
		
		    // 슬라이더
		    float value = 0.0f;
		    if (maxHp > 0)
		    {
			    // E.g. a current HP of 2,500 out of a max of 10,000 gives 0.25; a negative current
			    // HP was clamped to 0 first, so the slider cannot go below empty.
			    value = (float)curHp / (float)maxHp;
		    }
		
		    UIHelper.SetUiSliderValue(this.BossHpSlider, value);
        }
    }

    private void SetDateTimeInfo(long dateTimeMs)
    {
        // 날짜 표시
        DateTime dateTime = Shared.Helper.Time.ToDateTime(dateTimeMs);

        // Writes one instant in five forms, all zero-padded 24-hour: yyyy-MM-dd, hour alone,
        // minute alone, month and day joined by a comma, and HH:mm.
        UIHelper.SetUiLabelText(this.DayLabel, string.Format("{0:yyyy-MM-dd}", dateTime));
        UIHelper.SetUiLabelText(this.HourLabel, string.Format("{0:HH}", dateTime));
        UIHelper.SetUiLabelText(this.MinLabel, string.Format("{0:mm}", dateTime));
        UIHelper.SetUiLabelText(this.MonthDateLabel, string.Format("{0:MM},{0:dd}", dateTime));
        UIHelper.SetUiLabelText(this.HourMinLabel, string.Format("{0:HH}:{0:mm}", dateTime));
    }
    #endregion
}
