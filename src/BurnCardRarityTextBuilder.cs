using Shared.ClientTextKey;
using Shared.DataClass;

/// <summary>
/// Names a material's rarity in the warnings shown before rare cards are burned or sold. Only
/// rarities 3 to 7 have a text; any other gives an empty one.
/// </summary>
public static class BurnCardRarityTextBuilder
{
    private const int FirstRarity = (int)CardRarity.Rare;
    private const int LastRarity = (int)CardRarity.QRare;

    public static string GetBurnCardRarityText(CardRarity rarity)
    {
        return GetRarityText(MessageKey.CARD_BURN_RARITY_3, rarity);
    }

    public static string GetSellAlertCardRarityText(CardRarity rarity)
    {
        return GetRarityText(MessageKey.CARD_SELL_RARITY_3, rarity);
    }

    private static string GetRarityText(MessageKey firstKey, CardRarity rarity)
    {
        if ((int)rarity < FirstRarity || (int)rarity > LastRarity)
        {
            return string.Empty;
        }

        return UtilityLocalize.GetClientTextMessage(firstKey + ((int)rarity - FirstRarity));
    }
}
