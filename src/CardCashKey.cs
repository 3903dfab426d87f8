using Shared.DataClass;

/// <summary>
/// Names a card picture kept loaded off-screen by PersistentScene: card number and evolve step.
/// Equal to another key, or to a cached card component, showing the same picture.
/// </summary>
public class CardCashKey
{
    public CardCashKey(UserCardDataBattle card, CardData cardData)
    {
        CardNumber = card.Number;
        CardEvolve = card.GetSelectedEvolveCount(cardData);
    }

    public CardCashKey(CardTemplateComponent cardTemplateComponent)
    {
        CardNumber = cardTemplateComponent.CardNumber;
        CardEvolve = cardTemplateComponent.CardEvolve;
    }

    public int CardNumber { get; private set; }
    public int CardEvolve { get; private set; }

    public bool Equals(CardTemplateComponent cardTemplateComponent)
    {
        return cardTemplateComponent != null && Equals(new CardCashKey(cardTemplateComponent));
    }

    public override bool Equals(object obj)
    {
        var other = obj as CardCashKey;
        return other != null && other.CardNumber == CardNumber && other.CardEvolve == CardEvolve;
    }

    public override int GetHashCode()
    {
        return CardNumber * 31 + CardEvolve;
    }
}
