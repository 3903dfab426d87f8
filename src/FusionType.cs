using Shared.DataClass;

/// <summary>
/// CardData.FusionType values the synthesize screen tests for.
/// </summary>
public enum FusionType
{
    Joker = (int)CardFusionType.QRareJoker,
}
