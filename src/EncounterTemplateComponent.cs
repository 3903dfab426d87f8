using System;
using UnityEngine;
using Shared.DataClass;

/// <summary>
/// One row of the raid list: a battle (party, open or elite) that can be joined, or the report of
/// a finished one. Shows the monster, its level and HP, the leader and the time left.
/// </summary>
public class EncounterTemplateComponent : MonoBehaviour
{
    public enum TemplateType
    {
        Battle,
        Report,
    }

    public GameObject CardPosition;
    public float CardSize = 1.0f;
    public UILabel MonsterNameLabel;
    public UILabel LevelLabel;
    public UILabel HpLabel;
    public UISlider HpSlider;
    public UILabel LeaderNameLabel;
    public UILabel LeftTimeLabel;
    public GameObject JoinButtonNormal;
    public GameObject JoinButtonOpen;

    public UILabel[] RoleCountLabels;

    public TemplateType Type { get; set; }

    public BattleData BattleData { get; private set; }

    /// <summary>
    /// Whether the selected deck may join; the list's join handlers ignore a tap while false.
    /// </summary>
    public bool JoinButtonEnable { get; private set; }

    private bool _opened;
    private DateTime _limitTime = DateTime.Now;

    private void Update()
    {
        if (BattleData != null)
        {
            UIHelper.SetUiLabelText(LeftTimeLabel, WorldBossTemplateComponent.GetTimeText(_limitTime - DateTime.Now));
        }
    }

    public void SetBattleInfo(BattleDataWithLeaderClient encounterData, MonsterData monsterData)
    {
        BattleData = encounterData.BattleDataWithLeader.BattleData;
        _opened = encounterData.Opened;
        _limitTime = Shared.Helper.Time.ToDateTime(BattleData.LimitTimeMs);

        SetMonsterInfo(monsterData, BattleData.Level, BattleData.CurHp, BattleData.MaxHp);
        UIHelper.SetUiLabelText(LeaderNameLabel, encounterData.BattleDataWithLeader.NickName);
        SetRoleCountState(BattleData);
        UIHelper.EnableGameObject(JoinButtonNormal, !_opened);
        UIHelper.EnableGameObject(JoinButtonOpen, _opened);
    }

    public void SetReportInfo(ReportDataWithLeader reportDataWithLeader, MonsterData monsterData)
    {
        ReportData reportData = reportDataWithLeader.ReportData;
        SetMonsterInfo(monsterData, reportData.Level, reportData.CurHp, reportData.MaxHp);
        UIHelper.SetUiLabelText(LeaderNameLabel, reportDataWithLeader.NickName);
        UIHelper.EnableGameObject(JoinButtonNormal, false);
        UIHelper.EnableGameObject(JoinButtonOpen, false);
    }

    public bool IsOpened()
    {
        return _opened;
    }

    /// <summary>
    /// Shows how many tankers, dealers and healers the battle holds.
    /// </summary>
    public void SetRoleCountState(BattleData battleData)
    {
        BattleData = battleData;
        for (int i = 0; RoleCountLabels != null && battleData.RoleCount != null && i < RoleCountLabels.Length && i < battleData.RoleCount.Length; ++i)
        {
            UIHelper.SetUiLabelText(RoleCountLabels[i], battleData.RoleCount[i]);
        }
    }

    /// <summary>
    /// A row can be joined only with a deck the deck button marks valid.
    /// </summary>
    public void SetJoinButtonState(RaidListDeckButtonComponent deckButtonComponent)
    {
        JoinButtonEnable = deckButtonComponent != null && deckButtonComponent.IsValid;
    }

    /// <summary>
    /// A player sent away from this elite battle may not return before the block time the battle
    /// gave; until then the tap is answered with the re-enter message.
    /// </summary>
    public bool CheckEliteWaitEnterAble()
    {
        if (BattleData == null)
        {
            return false;
        }

        DateTime blockTime = PersistentScene.Static.BattleDataManager.GetEliteWaitBlockTime(Shared.Helper.BattleIdCalculator.BuildBattleHashId(BattleData));
        if (blockTime > DateTime.Now)
        {
            PersistentScene.Static.ShowErrorPopup(UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BATTLE_ELITE_RE_ENTER));
            return false;
        }
        return true;
    }

    private void SetMonsterInfo(MonsterData monsterData, int level, long curHp, long maxHp)
    {
        UserCardInfo cardInfo = new UserCardInfo(monsterData);
        CardData card = PersistentScene.Static.CardDataManager.GetCardData(cardInfo.CardNumber);
        PersistentScene.Static.BuildCardThumbnailImage(new BuildCardInfo(cardInfo, card, Vector3.one * CardSize, CardPosition.transform));

        UIHelper.SetUiLabelText(MonsterNameLabel, MonsterData.GetFullName(monsterData));
        UIHelper.SetUiLabelText(LevelLabel, level);
        UIHelper.SetUiLabelText(HpLabel, Math.Max(curHp, 0) + " | " + maxHp);
        UIHelper.SetUiSliderValue(HpSlider, maxHp > 0 ? (float)Math.Max(curHp, 0) / maxHp : 1.0f);
    }
}
