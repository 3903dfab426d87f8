/*
 * Fills one ranking row from a RankData. SetData records the row's LoginId and toggles the player
 * or normal sprite. It writes the nickname, level and grouped rank points, shows at most one of
 * three value sub-panels chosen by the rank number type, and builds a card thumbnail under
 * CardPosition. Start is empty, so SetData does all the work.
 */
using System;
using UnityEngine;
using Shared.DataClass;
using Shared;
using Shared.Helper;
using Util;

public class RankingTemplateComponent : MonoBehaviour
{
    /// <summary>
    /// 유저 상세 보기
    /// </summary>
    public GameObject UserDetailButton;

    /// <summary>
    /// 유저 스프라이트
    /// </summary>
    public GameObject NormalSprite;

    /// <summary>
    /// 내 유저 스프라이트
    /// </summary>
    public GameObject PlayerSprite;

    /// <summary>
    /// 유저 이름
    /// </summary>
    public UILabel UserNameLabel;

    /// <summary>
    /// 레벨
    /// </summary>
    public UILabel LevelLabel;

    /// <summary>
    /// 파워 포인트
    /// </summary>
    public UILabel PointLabel;

    /// <summary>
    /// 수치(높은 절대수치형)
    /// </summary>
    public RankingTemplateSubComponent HighAbs;

    /// <summary>
    /// 수치(일반 절대수치형)
    /// </summary>
    public RankingTemplateSubComponent NormalAbs;

    /// <summary>
    /// 수치(퍼센트형)
    /// </summary>
    public RankingTemplateSubComponent NormalPercent;

    /// <summary>
    /// 카드 생성할 Postion
    /// </summary>
    public GameObject CardPosition;

    /// <summary>
    /// 카드 사이즈
    /// </summary>
    public float CardSize;

    /// <summary>
    /// Set on each SetData call, so it stays null until the first one; the public getter lets other
    /// code read which user this row shows.
    /// </summary>
    public string LoginId { get; private set; }

    private void Start()
    {

    }

    public void SetData(RankData rankData, bool isPlayer)
    {
        bool bTrue = true;
        LoginId = rankData.LoginId;
        
        // The two sprites use opposite conditions, so exactly one is active: the player sprite for
        // the caller's own row, the normal sprite otherwise.
        UIHelper.EnableGameObject(this.PlayerSprite, isPlayer == bTrue);
        UIHelper.EnableGameObject(this.NormalSprite, isPlayer == false);
        UIHelper.SetUiLabelText(this.UserNameLabel, rankData.NickName);
        UIHelper.SetUiLabelText(this.LevelLabel, rankData.Level);
        // Groups thousands with no decimals, e.g. a RankPoint of 1234567 shows as 1,234,567 where
        // the culture's group separator is a comma.
        UIHelper.SetUiLabelText(this.PointLabel, string.Format("{0:#,##0}", rankData.RankPoint));
        
        RankingTemplateSubComponent valueTemplate = null;
        // None maps to NormalAbs, Abs to HighAbs and Percent to NormalPercent; any other type
        // leaves valueTemplate null.
        switch (rankData.RankInfo.Type)
        {
            case RankNumberType.None:
                valueTemplate = this.NormalAbs;
                break;
            case RankNumberType.Abs:
                valueTemplate = this.HighAbs;
                break;
            case RankNumberType.Percent:
                valueTemplate = this.NormalPercent;
                break;
        }

        // Each panel is shown only if it is the chosen template, so a null choice hides all three
        // and the value text below is skipped.
        UIHelper.EnableGameObject(this.NormalAbs.RootPanel, valueTemplate == this.NormalAbs);
        UIHelper.EnableGameObject(this.HighAbs.RootPanel, valueTemplate == this.HighAbs);
        UIHelper.EnableGameObject(this.NormalPercent.RootPanel, valueTemplate == this.NormalPercent);

        if (valueTemplate != null)
        {
            UIHelper.SetUiLabelText(valueTemplate.ValueLabel, rankData.RankInfo.GetValue());
        }

        // The thumbnail is built only when card data exists for the row's card number, scaled
        // uniformly by CardSize and parented under CardPosition; with no match the row gets no
        // card image.
        CardData card = PersistentScene.Static.CardDataManager.GetCardData(rankData.CardInfo.Number);
        if (card != null)
        {
            BuildCardInfo buildCardInfo = new BuildCardInfo(rankData.CardInfo,
                                                            card,
                                                            Vector3.one * this.CardSize,
                                                            this.CardPosition.transform,
                                                            null);

            PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);
        }
    }
}
