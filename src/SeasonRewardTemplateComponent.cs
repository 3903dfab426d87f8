/*
 * Builds one season-reward entry from a list of reward rows. Only the first row sets the
 * requirement label: a point threshold, an absolute rank range or a percent text. Then each row
 * whose reward converts to a RewardBoxDataSub gets its own clone of RewardTemplate under
 * BasePanel. The clones are stacked downward by MultipleOffset, each with a card or item image and
 * a name-and-count label. Afterwards the background is stretched to the row count, and card
 * thumbnails are wired to OnClickRewardCard, which opens the card detail popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Shared;
using Shared.DataClass;

public class SeasonRewardTemplateComponent : MonoBehaviour
{
    public enum TemplateType
    {
        // 누적 포인트
        Total,

        // 랭킹
        Rank,
    }

    #region Inspector

    public TemplateType Type;

	/// <summary>
	/// 기본 패널
	/// </summary>
	public GameObject BasePanel;

    /// <summary>
    /// 달성 기준
    /// </summary>
    public UILabel RewardReqLabel;

    /// <summary>
    /// 배경
    /// </summary>
    public UISprite BackgroundSprite;

    /// <summary>
    /// 카드 사이즈
    /// </summary>
    public float CardSize;

    /// <summary>
    /// 템플릿
    /// </summary>
    public WorldBossRewardSubComponent RewardTemplate;

    /// <summary>
    /// Vertical spacing between stacked reward clones; it is also added once per extra row to the
    /// background's y scale.
    /// </summary>
    public float MultipleOffset;

    #endregion

    #region MonoBehaviour

    /// <summary>
    /// 시작
    /// </summary>
    private void Start()
    {
        // The template itself stays hidden; SetData clones it and enables each clone on its own.
        UIHelper.EnableGameObject(this.RewardTemplate, false);
    }

    #endregion

    #region Method

    public void SetData(List<RankSummaryScene.SeasonRewardData> dataList)
    {
        // An empty list returns here with nothing shown; otherwise only this first row is read for
        // the requirement, and the rest add only their rewards.
        RankSummaryScene.SeasonRewardData dataSingle = dataList.FirstOrDefault();
        if (dataSingle == null)
        {
            return;
        }

        // 달성 기준
        switch (dataSingle.SeasonEventType)
        {
            case RankSummaryScene.SeasonEventType.Point:
                {
                    // Point requirements show ReqValue1 with grouped thousands, e.g. 50000 as
                    // 50,000.
                    UIHelper.SetUiLabelText(this.RewardReqLabel, string.Format("{0:#,##0}", dataSingle.ReqValue1));
                }
                break;
            case RankSummaryScene.SeasonEventType.Daily:
            case RankSummaryScene.SeasonEventType.Rank:
                {
                    // Absolute ranks show a range, e.g. ReqValue1 11 and ReqValue2 50 give "11 -
                    // 50"; a ReqValue2 of 0 or less leaves the upper end open as "11 - ".
                    if (dataSingle.Abs == true)
                    {
                        if (dataSingle.ReqValue2 > 0)
                        {
                            UIHelper.SetUiLabelText(this.RewardReqLabel, string.Format("{0} - {1}", dataSingle.ReqValue1, dataSingle.ReqValue2));
                        }
                        else
                        {
                            UIHelper.SetUiLabelText(this.RewardReqLabel, string.Format("{0} - ", dataSingle.ReqValue1));
                        }
                    }
                    else
                    {
                        // In the percent case ReqValue2 is the bound passed as the value parameter
                        // of the RANK_PERCENT localized text; 0 or below becomes 100.
                        int percentValue = dataSingle.ReqValue2;
                        if (percentValue <= 0)
                        {
                            percentValue = 100;
                        }

                        UIHelper.SetUiLabelText(this.RewardReqLabel,
                                                    string.Format(" - {0}", UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.RANK_PERCENT,
                                                                                                                        "value", percentValue)));
                    }
                }
                break;
        }
        
        // 보상
        for (int i = 0; i < dataList.Count; i++)
        {
            RankSummaryScene.SeasonRewardData rewardSubData = dataList[i];

            // Rows whose box type and values yield no sub-data are skipped, but i still advances,
            // so their slot in the stack stays empty while the background still counts them.
            RewardBoxDataSub dataSub = RewardBoxHelper.CreateRewardBoxDataSub(rewardSubData.RewardBoxType,
                                                                                rewardSubData.RewardValues);
            if (dataSub == null)
            {
                continue;
            }

            // 템플릿
            WorldBossRewardSubComponent rewardSub = GameObject.Instantiate(this.RewardTemplate) as WorldBossRewardSubComponent;
            // The clone is cast back to the component type; a failed cast skips the row.
            if (rewardSub == null)
            {
                continue;
            }

            #region 위치지정
            // Copying the template's local scale and position after parenting under BasePanel
            // aligns clones with the template. Row i sits MultipleOffset*i below it, e.g. with an
            // offset of 90 the third row is 180 lower.
            rewardSub.transform.parent = this.BasePanel.transform;
            rewardSub.transform.localScale = this.RewardTemplate.transform.localScale;
            rewardSub.transform.localPosition = this.RewardTemplate.transform.localPosition -
                                                    new Vector3(0.0f,
                                                                this.MultipleOffset * i,
                                                                0.0f);

            // Clones copy the template's active state, which Start sets to hidden, so each one is
            // enabled explicitly.
            UIHelper.EnableGameObject(rewardSub, true);
            #endregion

            // 이미지 생성
            string descString = string.Empty;
            // Starts at 1, so a case that never sets a count shows only the name, with no X
            // suffix.
            int descValue = 1;

            switch (rewardSubData.RewardBoxType)
            {
                case RewardBoxType.Card:
                    {
                        // Each case casts the sub-data to its concrete type; a failed cast breaks
                        // out of the switch, leaving an empty name and a count of 1.
                        RewardBoxDataCard dataCast = dataSub as RewardBoxDataCard;
                        if (dataCast == null)
                        {
                            break;
                        }

                        CardData card = PersistentScene.Static.CardDataManager.GetCardData(dataCast.CardNumber);
                        if (card != null)
                        {
                            // A fresh card info at level 1 gives the thumbnail a card to show, and
                            // OnClickRewardCard later hands it to the detail popup.
                            UserCardInfo cardInfo = new UserCardInfo();
                            cardInfo.CardNumber = dataCast.CardNumber;
                            cardInfo.Level = 1;

                            BuildCardInfo buildCardInfo = new BuildCardInfo(cardInfo,
                                                                            card,
                                                                            Vector3.one * this.CardSize,
                                                                            rewardSub.CardPosition.transform,
                                                                            null);

                            GameObject thumbnailCard = PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);

                            // Only card rewards get a click handler: this object is the receiver,
                            // and OnClickRewardCard reads the thumbnail component of the clicked
                            // object.
                            UIHelper.RegisterUIButtonHandler(
                                thumbnailCard, this.gameObject, OnClickRewardCard);

                            descString = card.GetFullName();
                            // The card count comes from the reward row itself, not from the cast
                            // sub-data.
                            descValue = rewardSubData.CardCount;
                        }
                    }
                    break;
                case RewardBoxType.Cash:
                    {
                        RewardBoxDataCash dataCast = dataSub as RewardBoxDataCash;
                        if (dataCast == null)
                        {
                            break;
                        }

                        // Monthly cash uses a different fixed item number for its name and image
                        // than other cash types.
                        int itemNumber = 12;
                        if (dataCast.Type == RewardBoxCashType.Monthly)
                        {
                            itemNumber = 81;
                        }

                        ItemData item = PersistentScene.Static.ItemDataManager.GetItemData(itemNumber);
                        if (item != null)
                        {
                            descString = item.Name;
                            PersistentScene.Static.BuildItemImage(item, Vector3.one * this.CardSize, rewardSub.CardPosition.transform);
                        }

                        // The count is set even when no item data was found, so the label can show
                        // only X and the amount.
                        descValue = dataCast.FreeCash;
                    }
                    break;
                case RewardBoxType.Item:
                    {
                        RewardBoxDataItem dataCast = dataSub as RewardBoxDataItem;
                        if (dataCast == null)
                        {
                            break;
                        }

                        // Here the item number comes from the reward data, while the other
                        // item-image cases use fixed numbers.
                        ItemData item = PersistentScene.Static.ItemDataManager.GetItemData(dataCast.ItemNumber);
                        if (item != null)
                        {
                            descString = item.Name;
                            PersistentScene.Static.BuildItemImage(item, Vector3.one * this.CardSize, rewardSub.CardPosition.transform);
                        }

                        descValue = dataCast.ItemCount;
                    }
                    break;
                case RewardBoxType.Money:
                    {
                        RewardBoxDataMoney dataCast = dataSub as RewardBoxDataMoney;
                        if (dataCast == null)
                        {
                            break;
                        }

                        ItemData item = PersistentScene.Static.ItemDataManager.GetItemData(11);  // zen item key
                        if (item != null)
                        {
                            descString = item.Name;
                            PersistentScene.Static.BuildItemImage(item, Vector3.one * this.CardSize, rewardSub.CardPosition.transform);
                        }

                        descValue = dataCast.Money;
                    }
                    break;
                case RewardBoxType.Ticket:
                    {
                        RewardBoxDataTicket dataCast = dataSub as RewardBoxDataTicket;
                        if (dataCast == null)
                        {
                            break;
                        }

                        ItemData item = PersistentScene.Static.ItemDataManager.GetItemData(14);  // ticket item key
                        if (item != null)
                        {
                            descString = item.Name;
                            PersistentScene.Static.BuildItemImage(item, Vector3.one * this.CardSize, rewardSub.CardPosition.transform);
                        }

                        descValue = dataCast.Ticket;
                    }
                    break;
                case RewardBoxType.Fp:
                    {
                        RewardBoxDataFp dataCast = dataSub as RewardBoxDataFp;
                        if (dataCast == null)
                        {
                            break;
                        }

                        ItemData item = PersistentScene.Static.ItemDataManager.GetItemData(13);  // fp item key
                        if (item != null)
                        {
                            descString = item.Name;
                            PersistentScene.Static.BuildItemImage(item, Vector3.one * this.CardSize, rewardSub.CardPosition.transform);
                        }

                        descValue = dataCast.Fp;
                    }
                    break;
            }

            // UIPanel을 제거하여서 겹치지 않도록 한다.
            UIPanel panel = rewardSub.GetComponent<UIPanel>();
            // Destroys the panel only when the clone carries a UIPanel; Unity's bool conversion
            // covers a missing component.
            if (panel)
            {
                GameObject.Destroy(panel);
            }

            // 설명
            if (descValue > 1)
            {
                // Amounts above 1 follow an X with N0 grouping and no spaces, e.g. a name with
                // 1500 gives nameX1,500; 1 or less shows the name alone.
                UIHelper.SetUiLabelText(rewardSub.RewardDescLabel, 
                                        string.Format("{0}X{1}", 
                                                        descString, 
                                                        descValue.ToString("N0")));
            }
            else
            {
                UIHelper.SetUiLabelText(rewardSub.RewardDescLabel, 
                                        descString);
            }
        }

        // 배경 정리
        if (dataList.Count > 1 &&                        
            this.BackgroundSprite != null)
        {
            // The background grows by one MultipleOffset per row beyond the first, skipped rows
            // included; e.g. 3 rows with an offset of 90 add 180 to the y scale.
            this.BackgroundSprite.transform.localScale = this.BackgroundSprite.transform.localScale +
                                                            new Vector3(0.0f, this.MultipleOffset * (dataList.Count - 1), 0.0f);
        }
    }

    #endregion

    #region Event Handler

    /// <summary>
    /// Ignores clicks from objects without a ThumbnailTemplateComponent or with null card info;
    /// otherwise opens the card detail popup for that card.
    /// </summary>
    private void OnClickRewardCard(GameObject sender)
    {
        ThumbnailTemplateComponent thumbnail = sender.GetComponent<ThumbnailTemplateComponent>();

        if (thumbnail == null)
        {
            return;
        }
        if (thumbnail.UserCardInfo == null)
        {
            return;
        }

        PersistentScene.Static.ShowCardDetailPopup(thumbnail.UserCardInfo);
    }

    #endregion
}
