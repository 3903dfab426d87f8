using UnityEngine;

/// <summary>
/// One card picture loaded at one size, shared by every card component that shows it;
/// CardTemplateCounterManager hands them out and frees the unused ones.
/// </summary>
public class CardTemplate
{
    public CardMaterialSizeType SizeType { get; set; }
    public string AssetbundleName { get; set; }
    public Material Material { get; set; }
}
