namespace MasterDataTable
{
    /// <summary>
    /// The card row the preset-deck components name in their CardData alias; neither reads
    /// anything through it.
    /// </summary>
    public class CardData
    {
    }
}
