/// <summary>
/// The picture size a card image is built at; each size has its own bundle and material.
/// </summary>
public enum CardMaterialSizeType
{
    Thumbnail,
    Tiny,
    Small,
    Large,
    Portrait,
}
