/*
 * Fills a deck preview widget from a user deck: name labels, one rebuilt thumbnail under
 * ThumbPosition, attack and HP totals, one role icon, and the DeckValid flag, which only
 * SetDeckStatus sets. BeginDeckNameTweening replays a color fade on the three name labels and does
 * not depend on SetDeckStatus.
 */
using System.Linq;
using Shared;
using Shared.DataClass;
using UnityEngine;

public class DeckPreviewTemplateComponent : MonoBehaviour
{
    private const int ThumbResourceSizePx = 128;
    public GameObject TankerIcon;
    public GameObject DealerIcon;
    public GameObject HealerIcon;
    public GameObject Highlight;
    public UILabel HpLabel;
    public UILabel AtkLabel;
    public Transform ThumbPosition;
    public int ThumbSizePx = 44;
    public Color TweenLabelFromColor = new Color(0f, 0f, 0f, 1f);
    public Color TweenLabelToColor = new Color(1f, 1f, 1f, 1f);

    public bool DeckValid { get; set; }
    public UILabel DeckNameAttrLabel;
    public UILabel DeckNameValueLabel;
    public UILabel DeckFullNameLabel;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void SetDeckStatus(UserCardDeck userCardDeck)
    {
        // A null deck leaves labels, icons, thumbnail and DeckValid unchanged.
        if (userCardDeck == null)
        {
            return;
        }

        var name = userCardDeck.GetDeckName();
        UIHelper.SetUiLabelText(DeckNameValueLabel, name);
        UIHelper.SetUiLabelText(DeckFullNameLabel, "DECK " + name);

        long totalAttack = 0;
        long hitPoint = 0;
        CardRoleType deckRole = userCardDeck.GetDeckRoleType();
        UserCardDeckManager.CalculateDeckStat(userCardDeck, out totalAttack, out hitPoint, true);

        // Update or Create Deck Preview
        if (ThumbPosition != null)
        {
            // Unity's Destroy takes effect at the end of the frame, so removing children here does
            // not disturb the enumeration of ThumbPosition's children.
            foreach (var destroyCard in ThumbPosition)
            {
                Destroy(((Transform)destroyCard).gameObject);
            }

            var repCardId = -1;
            // 퀘스트 전용 덱에 리더 스킬이 포함된 덱일 결우 패시브 대표 카드 ID를 확인해주도록 한다.
            var useLeaderSkill = false;
            // The leader path needs the deck's bit set in LeaderCardBitMap and a positive first
            // passive slot; otherwise the first active slot is used.
            if (PersistentScene.Static.LeaderCardBitMap.IsSet(userCardDeck.DeckNo) &&
                userCardDeck.PassiveSlotIndexList != null &&
                userCardDeck.PassiveSlotIndexList.Count > 0 &&
                userCardDeck.PassiveSlotIndexList[0] > 0)
            {
                useLeaderSkill = true;
            }

            repCardId = useLeaderSkill
                ? userCardDeck.PassiveSlotIndexList[0]
                : userCardDeck.ActiveSlotIndexList[0];

            var representUserCardInfo = PersistentScene.Static.UserCardInfoList.GetInfo(repCardId);
            // If the card is not in the user's card list, the old thumbnail is still gone and the
            // slot stays empty.
            if (representUserCardInfo != null)
            {
                var representCardInfo =
                    PersistentScene.Static.CardDataManager.GetCardData(representUserCardInfo.CardNumber);
                // With the default ThumbSizePx of 44 the factor is 44 / 128 = 0.34375.
                var scaleFactor = ThumbSizePx / 128.0f;
                var buildCardInfo = new BuildCardInfo(representUserCardInfo, representCardInfo,
                    new Vector3(scaleFactor, scaleFactor, 1.0f), ThumbPosition);
                PersistentScene.Static.BuildCardThumbnailImage(buildCardInfo);
            }
        }

        UIHelper.SetUiLabelText(AtkLabel, totalAttack);
        UIHelper.SetUiLabelText(HpLabel, hitPoint);

        // A role other than these three hides every icon.
        UIHelper.EnableGameObject(TankerIcon, deckRole == CardRoleType.Tanker);
        UIHelper.EnableGameObject(DealerIcon, deckRole == CardRoleType.Dealer);
        UIHelper.EnableGameObject(HealerIcon, deckRole == CardRoleType.Healer);

        // Zero attack or zero HP marks the deck invalid.
        DeckValid = totalAttack > 0 && hitPoint > 0;
    }

    public void BeginDeckNameTweening()
    {
        BeginDeckNameTweening(DeckNameAttrLabel, TweenLabelFromColor, TweenLabelToColor);
        BeginDeckNameTweening(DeckNameValueLabel, TweenLabelFromColor, TweenLabelToColor);
        BeginDeckNameTweening(DeckFullNameLabel, TweenLabelFromColor, TweenLabelToColor);
    }

    public static void BeginDeckNameTweening(UILabel uiLabel, Color fromColor, Color toColor)
    {
        if (uiLabel == null)
        {
            return;
        }

        // The component is added once per label with a half-second, play-once, linear setup; later
        // calls reuse it and only change the colors.
        var tweenComponent = uiLabel.GetComponent<TweenColor>();
        if (tweenComponent == null)
        {
            tweenComponent = uiLabel.gameObject.AddComponent<TweenColor>();
            tweenComponent.duration = 0.5f;
            tweenComponent.style = UITweener.Style.Once;
            tweenComponent.method = UITweener.Method.Linear;
        }

        tweenComponent.from = fromColor;
        tweenComponent.to = toColor;
        // Reset is called before Play so that each call starts the fade again from the start
        // color.
        tweenComponent.Reset();
        tweenComponent.Play();
    }
}
