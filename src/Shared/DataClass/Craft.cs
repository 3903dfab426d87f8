/*
 * Craft recipe outputs (card or item) and material grades from R up to PPlus.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum CraftRecipeType
    {
        None,
        Card,
        Item,
    }

    public enum CraftMaterialType
    {
        None,
        R,
        RPlus,
        S,
        SPlus,
        P,
        PPlus,
    };
}
