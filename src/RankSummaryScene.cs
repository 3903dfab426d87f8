/*
 * Builds a two-page ranking summary screen: one page for world boss results and one for season
 * point results. Awake resets every label to a localized placeholder, sets the default reward tab
 * and captures the scroll panels' starting layout. Start then sends two server requests whose
 * success callbacks group reward entries into the five dictionaries and fill in the labels. The
 * tab click handlers change which button is enabled and then rebuild the reward grid. The refresh
 * methods depend on that order, because they work out the selected tab from the button states
 * rather than from a stored field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RankSummaryScene : BaseScene
{
    public RankMenuComponent RankMenuComponent;
    public CommonObjectContainer CommonObjects;
    public WorldBossRankObjectContainer WorldBossRankObjects;
    public PointRankObjectContainer PointRankObjects;

    /// <summary>
    /// Reward groups for the world boss page, one per RewardDicKey (requirement value plus Abs
    /// flag); each list holds the rewards shown together in a single row.
    /// </summary>
    private readonly Dictionary<RewardDicKey, List<SeasonRewardData>> _worldbossPointDic = new Dictionary<RewardDicKey, List<SeasonRewardData>>();
    private readonly Dictionary<RewardDicKey, List<SeasonRewardData>> _worldbossDailyDic = new Dictionary<RewardDicKey, List<SeasonRewardData>>();
    private readonly Dictionary<RewardDicKey, List<SeasonRewardData>> _worldbossSeasonDic = new Dictionary<RewardDicKey, List<SeasonRewardData>>();
    /// <summary>
    /// Season point reward groups keyed only by the requirement value (point threshold or rank),
    /// since every season entry is stored with Abs set to true.
    /// </summary>
    private readonly Dictionary<int, List<SeasonRewardData>> _pointStackDic = new Dictionary<int, List<SeasonRewardData>>();
    private readonly Dictionary<int, List<SeasonRewardData>> _pointSeasonDic = new Dictionary<int, List<SeasonRewardData>>();

    /// <summary>
    /// Starting position and clip range of each reward scroll panel, recorded in Awake so that each
    /// refresh can return the list to its top.
    /// </summary>
    private Vector3 _draggableOffsetPosWorldboss = Vector3.zero;
    private Vector4 _draggableClippingWorldboss = Vector4.one;
    private Vector3 _draggableOffsetPosSeason = Vector3.zero;
    private Vector4 _draggableClippingSeason = Vector4.one;

    private void Awake()
    {
        // Shows only the first drag panel at startup, which matches OpenMenu(0) further down.
        for (int index = 0; index < RankMenuComponent.DragPanels.Length; index++)
        {
            UIHelper.EnableGameObject(RankMenuComponent.DragPanels[index].Root, index == 0);
        }

        if (BaseStatTemplateComponent != null)
        {
            BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);
        }

        // Season is the default tab on both pages. The refresh methods fall back to Season when
        // neither Daily nor Stack is enabled, so this starting state decides the first list that
        // gets built.
        WorldBossRankObjects.ButtonSeasonReward.SetButtonEnable(true);
        WorldBossRankObjects.ButtonDailyReward.SetButtonEnable(false);
        WorldBossRankObjects.ButtonStackReward.SetButtonEnable(false);
        PointRankObjects.ButtonSeasonReward.SetButtonEnable(true);
        PointRankObjects.ButtonStackReward.SetButtonEnable(false);

        UIHelper.RegisterUIButtonHandler(WorldBossRankObjects.ButtonRank, gameObject, OnClickWorldbossTotalRanking, true, true);
        // Handlers are attached to each tab's ButtonDisable object, so only the tabs that are not
        // currently selected respond to clicks.
        UIHelper.RegisterUIButtonHandler(WorldBossRankObjects.ButtonStackReward.ButtonDisable, gameObject, OnClickWorldbossStack, true, true);
        UIHelper.RegisterUIButtonHandler(WorldBossRankObjects.ButtonDailyReward.ButtonDisable, gameObject, OnClickWorldbossDaily, true, true);
        UIHelper.RegisterUIButtonHandler(WorldBossRankObjects.ButtonSeasonReward.ButtonDisable, gameObject, OnClickWorldbossSeason, true, true);
        UIHelper.RegisterUIButtonHandler(PointRankObjects.ButtonRank, gameObject, OnClickSeasonTotalRanking, true, true);
        UIHelper.RegisterUIButtonHandler(PointRankObjects.ButtonStackReward.ButtonDisable, gameObject, OnClickPointStack, true, true);
        UIHelper.RegisterUIButtonHandler(PointRankObjects.ButtonSeasonReward.ButtonDisable, gameObject, OnClickPointSeason, true, true);

        // The templates are only cloned for new rows and must stay hidden themselves.
        UIHelper.EnableGameObject(WorldBossRankObjects.PointInfoTemplate, false);
        UIHelper.EnableGameObject(WorldBossRankObjects.StackRewardTemplate, false);
        UIHelper.EnableGameObject(WorldBossRankObjects.RankRewardTemplate, false);
        UIHelper.EnableGameObject(PointRankObjects.StackRewardTemplate, false);
        UIHelper.EnableGameObject(PointRankObjects.RankRewardTemplate, false);

        // Placeholder text used for any value that is missing, zero or not yet loaded; it stays on
        // screen if a request fails.
        string basicValue = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.RANK_NONE_BASIC, new object[0]);

        UIHelper.ClearListObjectComponent(WorldBossRankObjects.PointGrid);
        UIHelper.ClearListObjectComponent(WorldBossRankObjects.RewardGrid);
        UIHelper.ClearListObjectComponent(PointRankObjects.RewardGrid);

        // The full-ranking buttons stay hidden until a successful response shows that there is
        // ranking data to open.
        UIHelper.EnableGameObject(WorldBossRankObjects.ButtonRank, false);
        UIHelper.SetUiLabelText(WorldBossRankObjects.DailyPointLabel, basicValue);
        UIHelper.SetUiLabelText(WorldBossRankObjects.DailyRankLabel, basicValue);
        UIHelper.SetUiLabelText(WorldBossRankObjects.SeasonRankLabel, basicValue);
        UIHelper.SetUiLabelText(WorldBossRankObjects.TotalPointLabel, basicValue);

        UIHelper.EnableGameObject(PointRankObjects.ButtonRank, false);
        UIHelper.SetUiLabelText(PointRankObjects.SeasonRankLabel, basicValue);
        UIHelper.SetUiLabelText(PointRankObjects.PrevPointLabel, basicValue);
        UIHelper.SetUiLabelText(PointRankObjects.CurrPointLabel, basicValue);
        UIHelper.SetUiLabelText(PointRankObjects.TotalPointLabel, basicValue);
        UIHelper.SetUiLabelText(PointRankObjects.DateLabel, basicValue);

        // Must run before any refresh, because RefreshWorldbossRewardList and
        // RefreshSeasonRewardList restore these captured values.
        _draggableOffsetPosWorldboss = WorldBossRankObjects.RewardDraggablePanel.transform.localPosition;
        _draggableClippingWorldboss = WorldBossRankObjects.RewardDraggablePanel.panel.clipRange;
        if (PointRankObjects.RewardDraggablePanel != null)
        {
            _draggableOffsetPosSeason = PointRankObjects.RewardDraggablePanel.transform.localPosition;
            _draggableClippingSeason = PointRankObjects.RewardDraggablePanel.panel.clipRange;
        }

        if (RankMenuComponent != null)
        {
            // The callbacks are assigned before Initialize and OpenMenu(0), so any page change
            // fired during setup already reaches OnPageChangeStart and OnPageChangeEnd.
            RankMenuComponent.OnPageChangeStart = OnPageChangeStart;
            RankMenuComponent.OnPageChangeEnd = OnPageChangeEnd;
            RankMenuComponent.Initialize();
            RankMenuComponent.ArrangeMenuButton();
            RankMenuComponent.OpenMenu(0);
        }
    }

    private void Start()
    {
        string basicValue = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.RANK_NONE_BASIC, new object[0]);

        // NeedReward is set so that the response includes the point, daily and season reward
        // tables used to fill the three world boss dictionaries.
        PersistentScene.RequestToServer<Shared.BattleWorldBossInfo.Request, Shared.BattleWorldBossInfo.Response>(
            new Shared.BattleWorldBossInfo.Request { NeedReward = true },
            new PersistentScene.OnResponseSuccess<Shared.BattleWorldBossInfo.Response>(response =>
            {
                // Adds one reward to its group. A card reward with the same card id
                // (RewardValues[0]) as an existing card in that group is merged into it instead of
                // being added as a new entry. For example, card 7 with RewardValues[1] = 2
                // followed by card 7 with RewardValues[1] = 3 gives one entry with CardCount 5.
                Action<Dictionary<RewardDicKey, List<SeasonRewardData>>, SeasonRewardData> addReward = (dictionary, data) =>
                {
                    RewardDicKey key = new RewardDicKey { From = data.ReqValue1, Abs = data.Abs };
                    if (!dictionary.ContainsKey(key))
                    {
                        dictionary[key] = new List<SeasonRewardData>();
                    }

                    if (data.RewardBoxType == Shared.DataClass.RewardBoxType.Card)
                    {
                        // The count comes from RewardValues[1] when it exists and is positive;
                        // otherwise it is 1.
                        int cardCount = 1;
                        if (data.RewardValues.Length > 1 && data.RewardValues[1] > 0)
                        {
                            cardCount = data.RewardValues[1];
                        }

                        SeasonRewardData sameCard = dictionary[key].Find(s => s.RewardBoxType == Shared.DataClass.RewardBoxType.Card && s.RewardValues[0] == data.RewardValues[0]);
                        if (sameCard != null)
                        {
                            // The incoming data object is dropped, so only the first entry for a
                            // card keeps its other fields.
                            sameCard.CardCount += cardCount;
                            return;
                        }
                        data.CardCount = cardCount;
                    }

                    dictionary[key].Add(data);
                };

                foreach (Shared.DataClass.WorldBossRewardPointData pointReward in response.PointReward)
                {
                    // Point rewards are keyed by the point threshold and are always absolute.
                    // SeasonEventType is not set, so it stays at its default value, Point.
                    addReward(_worldbossPointDic, new SeasonRewardData { ReqValue1 = pointReward.Point, Abs = true, RewardBoxType = pointReward.RewardType, RewardValues = pointReward.RewardValue });
                }
                foreach (Shared.DataClass.WorldBossRewardRankData dailyReward in response.DailyReward)
                {
                    addReward(_worldbossDailyDic, new SeasonRewardData { SeasonEventType = SeasonEventType.Daily, ReqValue1 = dailyReward.Rank, ReqValue2 = dailyReward.MaxRank, Abs = dailyReward.Abs, RewardBoxType = dailyReward.RewardType, RewardValues = dailyReward.RewardValue });
                }
                foreach (Shared.DataClass.WorldBossRewardRankData seasonReward in response.SeasonReward)
                {
                    addReward(_worldbossSeasonDic, new SeasonRewardData { SeasonEventType = SeasonEventType.Rank, ReqValue1 = seasonReward.Rank, ReqValue2 = seasonReward.MaxRank, Abs = seasonReward.Abs, RewardBoxType = seasonReward.RewardType, RewardValues = seasonReward.RewardValue });
                }

                // Builds the list for the currently selected tab, which is Season unless the user
                // has already switched tabs.
                RefreshWorldbossRewardList();

                UIHelper.EnableGameObject(WorldBossRankObjects.ButtonRank, true);

                long point = response.Point;
                if (point > 0L)
                {
                    // The "#,##0" format adds group separators, so 1234567 appears as "1,234,567".
                    // Zero or a negative value falls back to the placeholder.
                    UIHelper.SetUiLabelText(WorldBossRankObjects.DailyPointLabel, string.Format("{0:#,##0}", point));
                }
                else
                {
                    UIHelper.SetUiLabelText(WorldBossRankObjects.DailyPointLabel, basicValue);
                }

                UIHelper.SetUiLabelText(WorldBossRankObjects.DailyRankLabel, RankTextBuilder.GetRankText(response.DailyRank));
                UIHelper.SetUiLabelText(WorldBossRankObjects.SeasonRankLabel, RankTextBuilder.GetRankText(response.SeasonRank));

                // Also sets the world boss TotalPointLabel from the rank data's total.
                BuildSeasonRankInfo(response.RankData);
            }),
            new PersistentScene.OnResponseFail<Shared.BattleWorldBossInfo.Response>(response =>
            {
                // On failure the page returns to its placeholder state. Passing null makes
                // BuildSeasonRankInfo clear the grid and show the placeholder total.
                UIHelper.EnableGameObject(WorldBossRankObjects.ButtonRank, false);
                UIHelper.SetUiLabelText(WorldBossRankObjects.DailyPointLabel, basicValue);
                UIHelper.SetUiLabelText(WorldBossRankObjects.DailyRankLabel, basicValue);
                UIHelper.SetUiLabelText(WorldBossRankObjects.SeasonRankLabel, basicValue);
                BuildSeasonRankInfo(null);
            }),
            PersistentScene.RequestToServerArgs.HideErrorPanel);

        PersistentScene.RequestToServer<Shared.SeasonEventInfo.Request, Shared.SeasonEventInfo.Response>(
            new Shared.SeasonEventInfo.Request(),
            new PersistentScene.OnResponseSuccess<Shared.SeasonEventInfo.Response>(response =>
            {
                // Unlike the world boss version, duplicate cards here add 1 to CardCount and
                // ignore RewardValues[1]. Three entries for the same card under the same threshold
                // end up as one entry with CardCount 3.
                Action<Dictionary<int, List<SeasonRewardData>>, SeasonRewardData> addReward = (dictionary, data) =>
                {
                    if (!dictionary.ContainsKey(data.ReqValue1))
                    {
                        dictionary[data.ReqValue1] = new List<SeasonRewardData>();
                    }

                    if (data.RewardBoxType == Shared.DataClass.RewardBoxType.Card)
                    {
                        SeasonRewardData sameCard = dictionary[data.ReqValue1].Find(s => s.RewardBoxType == Shared.DataClass.RewardBoxType.Card && s.RewardValues[0] == data.RewardValues[0]);
                        if (sameCard != null)
                        {
                            sameCard.CardCount++;
                            return;
                        }
                    }

                    dictionary[data.ReqValue1].Add(data);
                };

                foreach (Shared.DataClass.SeasonEventPointRewardData pointReward in response.PointRewardData)
                {
                    addReward(_pointStackDic, new SeasonRewardData { ReqValue1 = pointReward.Point, Abs = true, RewardBoxType = pointReward.RewardType, RewardValues = pointReward.RewardValue });
                }
                foreach (Shared.DataClass.SeasonEventRankRewardData rankReward in response.RankRewardData)
                {
                    addReward(_pointSeasonDic, new SeasonRewardData { SeasonEventType = SeasonEventType.Rank, ReqValue1 = rankReward.Rank, ReqValue2 = rankReward.MaxRank, Abs = true, RewardBoxType = rankReward.RewardType, RewardValues = rankReward.RewardValue });
                }

                RefreshSeasonRewardList();

                // The full-ranking button requires both a positive rank and a total above 10000. A
                // total of exactly 10000 keeps it hidden; rank 5 with a total of 10001 shows it.
                if (response.Rank <= 0L || response.TotalPoint <= 10000L)
                {
                    UIHelper.EnableGameObject(PointRankObjects.ButtonRank, false);
                }
                else
                {
                    UIHelper.EnableGameObject(PointRankObjects.ButtonRank, true);
                }

                long rank = response.Rank;
                if (rank > 0L)
                {
                    string rankText = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.RANK_BASIC, new object[] { "value", rank });
                    UIHelper.SetUiLabelText(PointRankObjects.SeasonRankLabel, rankText);
                    // MyRank in the shared rank context is only written when the player has a
                    // rank, so a rank of zero leaves any earlier value unchanged.
                    PersistentScene.Static.RankSceneContext.MyRank = response.Rank;
                }
                else
                {
                    UIHelper.SetUiLabelText(PointRankObjects.SeasonRankLabel, basicValue);
                }

                long prevDayPoint = response.PrevDayPoint;
                if (prevDayPoint > 0L)
                {
                    UIHelper.SetUiLabelText(PointRankObjects.PrevPointLabel, string.Format("{0:#,##0}", prevDayPoint));
                }
                else
                {
                    UIHelper.SetUiLabelText(PointRankObjects.PrevPointLabel, basicValue);
                }

                long currDayPoint = response.CurrDayPoint;
                if (currDayPoint > 0L)
                {
                    UIHelper.SetUiLabelText(PointRankObjects.CurrPointLabel, string.Format("{0:#,##0}", currDayPoint));
                }
                else
                {
                    UIHelper.SetUiLabelText(PointRankObjects.CurrPointLabel, basicValue);
                }

                long totalPoint = response.TotalPoint;
                if (totalPoint > 0L)
                {
                    UIHelper.SetUiLabelText(PointRankObjects.TotalPointLabel, string.Format("{0:#,##0}", totalPoint));
                }
                else
                {
                    UIHelper.SetUiLabelText(PointRankObjects.TotalPointLabel, basicValue);
                }

                // The dates use a 12-hour clock with an AM/PM marker. If SeasonEventData is null,
                // DateLabel keeps the placeholder set in Awake.
                if (response.SeasonEventData != null)
                {
                    string dateText = string.Format("{0} ~ {1}",
                        response.SeasonEventData.GetStartDate().ToString("yyyy.MM.dd hh:mm tt"),
                        response.SeasonEventData.GetEndDate().ToString("yyyy.MM.dd hh:mm tt"));
                    UIHelper.SetUiLabelText(PointRankObjects.DateLabel, dateText);
                }
            }),
            new PersistentScene.OnResponseFail<Shared.SeasonEventInfo.Response>(response =>
            {
                UIHelper.EnableGameObject(PointRankObjects.ButtonRank, false);
                UIHelper.SetUiLabelText(PointRankObjects.SeasonRankLabel, basicValue);
                UIHelper.SetUiLabelText(PointRankObjects.PrevPointLabel, basicValue);
                UIHelper.SetUiLabelText(PointRankObjects.CurrPointLabel, basicValue);
                UIHelper.SetUiLabelText(PointRankObjects.TotalPointLabel, basicValue);
                UIHelper.SetUiLabelText(PointRankObjects.DateLabel, basicValue);
            }),
            PersistentScene.RequestToServerArgs.HideErrorPanel);
    }

    /// <summary>
    /// Runs when a page change starts. Page 0 shows the world boss roots and page 1 shows the point
    /// roots; any other index hides both. Both arrows are hidden while the transition runs.
    /// </summary>
    private void OnPageChangeStart(int pageIndex)
    {
        foreach (GameObject root in WorldBossRankObjects.Roots)
        {
            UIHelper.EnableGameObject(root, pageIndex == 0);
        }
        foreach (GameObject root in PointRankObjects.Roots)
        {
            UIHelper.EnableGameObject(root, pageIndex == 1);
        }
        UIHelper.EnableGameObject(CommonObjects.LeftArrowPanel, false);
        UIHelper.EnableGameObject(CommonObjects.RightArrowPanrl, false);
    }

    /// <summary>
    /// With two drag panels lastPageIndex is 1, so the right arrow shows on page 0 and is hidden on
    /// page 1. The left arrow is hidden on every page.
    /// </summary>
    private void OnPageChangeEnd(int pageIndex)
    {
        int lastPageIndex = RankMenuComponent.DragPanels.Length - 1;
        UIHelper.EnableGameObject(CommonObjects.LeftArrowPanel, false);
        UIHelper.EnableGameObject(CommonObjects.RightArrowPanrl, pageIndex < lastPageIndex);
    }

    /// <summary>
    /// Rebuilds the world boss reward grid for the selected tab. The tab is read from the button
    /// states with Daily checked first, then Stack, with Season as the fallback. The Stack tab
    /// shows the point-threshold dictionary, and Daily and Season share the rank template.
    /// </summary>
    private void RefreshWorldbossRewardList()
    {
        RewardType rewardType = RewardType.Season;
        if (WorldBossRankObjects.ButtonDailyReward.IsEnable())
        {
            rewardType = RewardType.Daily;
        }
        else if (WorldBossRankObjects.ButtonStackReward.IsEnable())
        {
            rewardType = RewardType.Stack;
        }

        // Old rows are cleared before new ones are added, so repeated tab clicks do not pile up
        // rows.
        UIHelper.ClearListObjectComponent(WorldBossRankObjects.RewardGrid);

        Dictionary<RewardDicKey, List<SeasonRewardData>> rewardDic = null;
        GameObject template = null;
        switch (rewardType)
        {
            case RewardType.Stack:
                rewardDic = _worldbossPointDic;
                template = WorldBossRankObjects.StackRewardTemplate.gameObject;
                break;
            case RewardType.Daily:
                rewardDic = _worldbossDailyDic;
                template = WorldBossRankObjects.RankRewardTemplate.gameObject;
                break;
            case RewardType.Season:
                rewardDic = _worldbossSeasonDic;
                template = WorldBossRankObjects.RankRewardTemplate.gameObject;
                break;
        }

        if (rewardDic == null || template == null)
        {
            return;
        }

        float offsetY = 0f;
        // Creates one row per reward group in the dictionary's enumeration order, stacking the
        // rows downward from y = 0.
        foreach (List<SeasonRewardData> rewards in rewardDic.Values)
        {
            GameObject rewardObject = UnityEngine.Object.Instantiate(template) as GameObject;
            if (rewardObject == null)
            {
                // A clone that fails, or one without a SeasonRewardTemplateComponent, is skipped
                // and does not advance offsetY, so the next row takes its place.
                continue;
            }

            SeasonRewardTemplateComponent rewardComponent = rewardObject.GetComponent<SeasonRewardTemplateComponent>();
            if (rewardComponent == null)
            {
                continue;
            }

            rewardComponent.SetData(rewards);
            rewardObject.transform.parent = WorldBossRankObjects.RewardGrid.transform;
            rewardObject.transform.localScale = template.transform.localScale;
            rewardObject.transform.localPosition = Vector3.zero;
            rewardObject.transform.localPosition = new Vector3(0f, -offsetY, 0f);
            // The background is moved down by half of the extra height taken by multiple rewards.
            // With 3 rewards and MultipleOffset 40 it sits at y = -40; with a single reward it
            // stays at 0.
            rewardComponent.BackgroundSprite.transform.localPosition = new Vector3(0f, -rewardComponent.MultipleOffset * (rewards.Count() - 1) / 2f, 0f);
            UIHelper.EnableGameObject(rewardObject, true);
            // The next row starts below this one's background height plus a 3-unit gap. For
            // example, a background y scale of 120 puts the second row at y = -123.
            offsetY += rewardComponent.BackgroundSprite.transform.localScale.y + 3f;
        }

        if (WorldBossRankObjects.RewardDraggablePanel != null)
        {
            Vector4 clipping = _draggableClippingWorldboss;
            // Because scrollOffset is zero, this restores the captured panel position and clip
            // range, which scrolls the list back to the top. The clip centre moves opposite to the
            // panel so the visible area stays in the same place on screen.
            float scrollOffset = 0f;
            WorldBossRankObjects.RewardDraggablePanel.transform.localPosition = _draggableOffsetPosWorldboss + Vector3.up * scrollOffset;
            WorldBossRankObjects.RewardDraggablePanel.panel.clipRange = new Vector4(clipping.x, clipping.y - scrollOffset, clipping.z, clipping.w);
        }
    }

    /// <summary>
    /// Same layout as RefreshWorldbossRewardList, but the season page has only two tabs: Stack when
    /// its button is enabled, otherwise Season.
    /// </summary>
    private void RefreshSeasonRewardList()
    {
        RewardType rewardType = RewardType.Season;
        if (PointRankObjects.ButtonStackReward.IsEnable())
        {
            rewardType = RewardType.Stack;
        }

        UIHelper.ClearListObjectComponent(PointRankObjects.RewardGrid);

        Dictionary<int, List<SeasonRewardData>> rewardDic = null;
        GameObject template = null;
        switch (rewardType)
        {
            case RewardType.Stack:
                rewardDic = _pointStackDic;
                template = PointRankObjects.StackRewardTemplate.gameObject;
                break;
            // Daily leaves both the dictionary and the template null, so the check below returns
            // without building anything. The tab logic above never selects it.
            case RewardType.Daily:
                break;
            case RewardType.Season:
                rewardDic = _pointSeasonDic;
                template = PointRankObjects.RankRewardTemplate.gameObject;
                break;
        }

        if (rewardDic == null || template == null)
        {
            return;
        }

        float offsetY = 0f;
        foreach (List<SeasonRewardData> rewards in rewardDic.Values)
        {
            GameObject rewardObject = UnityEngine.Object.Instantiate(template) as GameObject;
            if (rewardObject == null)
            {
                continue;
            }

            SeasonRewardTemplateComponent rewardComponent = rewardObject.GetComponent<SeasonRewardTemplateComponent>();
            if (rewardComponent == null)
            {
                continue;
            }

            rewardComponent.SetData(rewards);
            rewardObject.transform.parent = PointRankObjects.RewardGrid.transform;
            rewardObject.transform.localScale = template.transform.localScale;
            rewardObject.transform.localPosition = Vector3.zero;
            rewardObject.transform.localPosition = new Vector3(0f, -offsetY, 0f);
            rewardComponent.BackgroundSprite.transform.localPosition = new Vector3(0f, -rewardComponent.MultipleOffset * (rewards.Count() - 1) / 2f, 0f);
            UIHelper.EnableGameObject(rewardObject, true);
            offsetY += rewardComponent.BackgroundSprite.transform.localScale.y + 3f;
        }

        if (PointRankObjects.RewardDraggablePanel != null)
        {
            Vector4 clipping = _draggableClippingSeason;
            float scrollOffset = 0f;
            PointRankObjects.RewardDraggablePanel.transform.localPosition = _draggableOffsetPosSeason + Vector3.up * scrollOffset;
            PointRankObjects.RewardDraggablePanel.panel.clipRange = new Vector4(clipping.x, clipping.y - scrollOffset, clipping.z, clipping.w);
        }
    }

    /// <summary>
    /// Fills the world boss point history grid with one row per RankList entry and shows the season
    /// total. A null argument, or a total of zero or less, shows the placeholder instead.
    /// </summary>
    private void BuildSeasonRankInfo(Shared.DataClass.WorldBossSeasonRankData rankListData)
    {
        UIHelper.ClearListObjectComponent(WorldBossRankObjects.PointGrid);

        long totalPoint = 0L;
        if (rankListData != null)
        {
            int index = 0;
            foreach (Shared.DataClass.WorldBossSeasonRankListData rankData in rankListData.RankList)
            {
                WorldBossSeasonPointInfoComponent pointInfo = UIHelper.AddListObject<WorldBossSeasonPointInfoComponent>(WorldBossRankObjects.PointInfoTemplate.gameObject, WorldBossRankObjects.PointGrid, string.Empty);
                if (pointInfo != null)
                {
                    // The Date integer is split into its hundreds and its last two digits, each
                    // padded to two places: 1225 becomes "12.25" and 305 becomes "03.05".
                    string dateText = string.Format("{0:00}.{1:00}", rankData.Date / 100, rankData.Date % 100);
                    UIHelper.SetUiLabelText(pointInfo.RankLabel, rankData.Rank);
                    UIHelper.SetUiLabelText(pointInfo.DateLabel, dateText);
                    UIHelper.SetUiLabelText(pointInfo.NameLabel, rankData.Type);
                    UIHelper.SetUiLabelText(pointInfo.PointLabel, rankData.Point.ToString("N0"));

                    // The row whose position equals CurrentIndex gets the daily highlight color.
                    // index also advances when AddListObject returns null, so positions stay
                    // aligned with RankList.
                    if (index == rankListData.CurrentIndex)
                    {
                        pointInfo.Back.color = WorldBossRankObjects.SeasonPointDailyColor;
                    }
                    else
                    {
                        pointInfo.Back.color = WorldBossRankObjects.SeasonPointNormalColor;
                    }
                }
                index++;
            }
            totalPoint = rankListData.TotalPoint;
        }

        if (totalPoint > 0L)
        {
            UIHelper.SetUiLabelText(WorldBossRankObjects.TotalPointLabel, string.Format("{0:#,##0}", totalPoint));
        }
        else
        {
            string basicValue = UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.RANK_NONE_BASIC, new object[0]);
            UIHelper.SetUiLabelText(WorldBossRankObjects.TotalPointLabel, basicValue);
        }
    }

    /// <summary>
    /// Records the world boss ranking type in the shared context before moving to the ranking
    /// scene, which can then read it from there.
    /// </summary>
    private void OnClickWorldbossTotalRanking()
    {
        PersistentScene.Static.RankSceneContext.RankingType = RankScene.RankingType.Worldboss;
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRanking, true, null, true, true);
    }

    /// <summary>
    /// The button state has to be updated before the refresh, because RefreshWorldbossRewardList
    /// decides which tab to show from these states.
    /// </summary>
    private void OnClickWorldbossStack()
    {
        WorldBossRankObjects.ButtonStackReward.SetButtonEnable(true);
        WorldBossRankObjects.ButtonDailyReward.SetButtonEnable(false);
        WorldBossRankObjects.ButtonSeasonReward.SetButtonEnable(false);
        RefreshWorldbossRewardList();
    }

    private void OnClickWorldbossDaily()
    {
        WorldBossRankObjects.ButtonStackReward.SetButtonEnable(false);
        WorldBossRankObjects.ButtonDailyReward.SetButtonEnable(true);
        WorldBossRankObjects.ButtonSeasonReward.SetButtonEnable(false);
        RefreshWorldbossRewardList();
    }

    private void OnClickWorldbossSeason()
    {
        WorldBossRankObjects.ButtonStackReward.SetButtonEnable(false);
        WorldBossRankObjects.ButtonDailyReward.SetButtonEnable(false);
        WorldBossRankObjects.ButtonSeasonReward.SetButtonEnable(true);
        RefreshWorldbossRewardList();
    }

    /// <summary>
    /// Same as OnClickWorldbossTotalRanking, but selects the season ranking type.
    /// </summary>
    private void OnClickSeasonTotalRanking()
    {
        PersistentScene.Static.RankSceneContext.RankingType = RankScene.RankingType.Season;
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeRanking, true, null, true, true);
    }

    /// <summary>
    /// As with the world boss tabs, the button states are set before RefreshSeasonRewardList reads
    /// them.
    /// </summary>
    private void OnClickPointStack()
    {
        PointRankObjects.ButtonStackReward.SetButtonEnable(true);
        PointRankObjects.ButtonSeasonReward.SetButtonEnable(false);
        RefreshSeasonRewardList();
    }

    private void OnClickPointSeason()
    {
        PointRankObjects.ButtonStackReward.SetButtonEnable(false);
        PointRankObjects.ButtonSeasonReward.SetButtonEnable(true);
        RefreshSeasonRewardList();
    }

    /// <summary>
    /// Dictionary key for the world boss reward groups. Equals and GetHashCode are overridden so
    /// that two separately created keys with the same From and Abs find the same group. Without
    /// them, each reward would get a group of its own.
    /// </summary>
    private class RewardDicKey
    {
        public int From { get; set; }
        public bool Abs { get; set; }

        public override bool Equals(object target)
        {
            if (target == null)
            {
                return false;
            }

            RewardDicKey other = target as RewardDicKey;
            if (other == null)
            {
                return false;
            }

            return From == other.From && Abs == other.Abs;
        }

        /// <summary>
        /// Abs adds 1000000 to From: From 50 with Abs true hashes to 1000050. Keys with different
        /// values can share a hash, such as From 1000000 with Abs false and From 0 with Abs true,
        /// and Equals then tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return (Abs ? 1 : 0) * 1000000 + From;
        }
    }

    /// <summary>
    /// Serializable so that the scene's object references can be assigned in the Unity inspector.
    /// The same applies to the two containers below.
    /// </summary>
    [Serializable]
    public class CommonObjectContainer
    {
        public GameObject LeftArrowPanel;
        public GameObject RightArrowPanrl;
    }

    /// <summary>
    /// References for the world boss page. Roots are toggled per page, the templates are cloned
    /// into PointGrid and RewardGrid, and the two colors mark the current entry in the point
    /// history.
    /// </summary>
    [Serializable]
    public class WorldBossRankObjectContainer
    {
        public GameObject[] Roots;
        public UILabel DailyPointLabel;
        public UILabel DailyRankLabel;
        public UILabel SeasonRankLabel;
        public GameObject ButtonRank;
        public WorldBossSeasonPointInfoComponent PointInfoTemplate;
        public UIGrid PointGrid;
        public UIDraggablePanel PointDraggablePanel;
        public Color SeasonPointNormalColor;
        public Color SeasonPointDailyColor;
        public UILabel TotalPointLabel;
        public SeasonRewardTemplateComponent StackRewardTemplate;
        public SeasonRewardTemplateComponent RankRewardTemplate;
        public UIButtonController ButtonStackReward;
        public UIButtonController ButtonDailyReward;
        public UIButtonController ButtonSeasonReward;
        public UIGrid RewardGrid;
        public UIDraggablePanel RewardDraggablePanel;
    }

    /// <summary>
    /// References for the season point page. It mirrors the world boss container but has no daily
    /// tab and no point history grid.
    /// </summary>
    [Serializable]
    public class PointRankObjectContainer
    {
        public GameObject[] Roots;
        public UILabel DateLabel;
        public UILabel SeasonRankLabel;
        public UILabel PrevPointLabel;
        public UILabel CurrPointLabel;
        public GameObject ButtonRank;
        public UILabel TotalPointLabel;
        public SeasonRewardTemplateComponent StackRewardTemplate;
        public SeasonRewardTemplateComponent RankRewardTemplate;
        public UIButtonController ButtonStackReward;
        public UIButtonController ButtonSeasonReward;
        public UIGrid RewardGrid;
        public UIDraggablePanel RewardDraggablePanel;
    }

    /// <summary>
    /// One reward entry. ReqValue1 is the point threshold or the starting rank, and ReqValue2 is
    /// the maximum rank for rank rewards. RewardValues[0] identifies a card when RewardBoxType is
    /// Card. CardCount starts at 1 and is raised as duplicate cards are merged.
    /// </summary>
    public class SeasonRewardData
    {
        public SeasonEventType SeasonEventType;
        public int ReqValue1;
        public int ReqValue2;
        public bool Abs;
        public Shared.DataClass.RewardBoxType RewardBoxType;
        public int[] RewardValues;
        public int CardCount = 1;
    }

    /// <summary>
    /// The reward tab that a refresh builds; it is derived from the button states each time rather
    /// than stored.
    /// </summary>
    private enum RewardType
    {
        Stack,
        Daily,
        Season
    }

    /// <summary>
    /// Assigned only to daily and rank rewards in this class. Point rewards keep the default value
    /// Point because it is the first member.
    /// </summary>
    public enum SeasonEventType
    {
        Point,
        Daily,
        Rank
    }
}
