/*
 * Emblem group kinds and the currencies an emblem can cost, each led by None.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum EmblemGroupType
    {
        None,
        Elite,
        WorldBoss,
    }

    [JsonSerializable]
    public enum EmblemCostType
    {
        None,
        Item,
        Money,
        Cash,
        Fp,
    }
}
