using Shared.DataClass;
using UnityEngine;

/// <summary>
/// What PersistentScene.BuildCard*Image needs to build a card picture: the card, where it hangs
/// and at what scale, the list panel that drags it, and how its boost is shown.
/// </summary>
public class BuildCardInfo
{
    public BuildCardInfo(UserCardInfo userCardInfo, CardData cardData, Vector3 scale, Transform parentTransform, UIDraggablePanel uiDraggablePanel = null)
    {
        UserCardInfo = userCardInfo;
        CardData = cardData;
        Scale = scale;
        ParentTransform = parentTransform;
        UIDraggablePanel = uiDraggablePanel;
        BoostCheckType = BoostCheckType.CheckPersistent;
        BoostValueShowType = BoostValueShowType.None;
        RoleType = CardRoleType.None;
        // Rates are per ten thousand: 10000 keeps the stats as they are.
        AtkRate = 10000;
        HpRate = 10000;
    }

    /// <summary>
    /// Another player's card as shown to others, with its emblem.
    /// </summary>
    public BuildCardInfo(ShowCardInfo showCardInfo, CardData cardData, Vector3 scale, Transform parentTransform, UIDraggablePanel uiDraggablePanel = null)
        : this(new UserCardInfo(showCardInfo), cardData, scale, parentTransform, uiDraggablePanel)
    {
        EmblemIndex = showCardInfo.EmblemIndex;
    }

    /// <summary>
    /// A card shown by number alone (a reward): a fresh level-1 card of that number.
    /// </summary>
    public BuildCardInfo(int cardNumber, Vector3 scale, Transform parentTransform, UIDraggablePanel uiDraggablePanel)
        : this((UserCardInfo)null, PersistentScene.Static.CardDataManager.GetCardData(cardNumber), scale, parentTransform, uiDraggablePanel)
    {
        if (CardData != null)
        {
            UserCardInfo = new UserCardInfo(CardData);
        }
    }

    public UserCardInfo UserCardInfo { get; private set; }
    public CardData CardData { get; private set; }
    public Vector3 Scale { get; private set; }
    public Transform ParentTransform { get; private set; }
    public UIDraggablePanel UIDraggablePanel { get; private set; }
    public int EmblemIndex { get; private set; }

    public BoostCheckType BoostCheckType { get; set; }
    public BoostValueShowType BoostValueShowType { get; set; }
    public CardRoleType RoleType { get; set; }
    public int AtkRate { get; set; }
    public int HpRate { get; set; }

    /// <summary>
    /// Whether the card's boost applies: out of battle the season's boosted cards, in battle the
    /// battle's boosted cards; never for None or Unapply.
    /// </summary>
    public static bool CheckApplyBoost(int cardNumber, BoostCheckType boostCheckType)
    {
        switch (boostCheckType)
        {
            case BoostCheckType.CheckPersistent:
                return PersistentScene.Static.BoostCardManager.IsBoostCard(cardNumber);
            case BoostCheckType.CheckBattle:
                return PersistentScene.Static.BattleDataManager.BoostCardSet.Contains(cardNumber);
            default:
                return false;
        }
    }
}
