/*
 * Rewards a middle zone can give, numbered implicitly from None 0 to Item 4.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum MiddleZoneRewardType
    {
        None,
        Exp,
        Money,
        Card,
        Item
    }
}
