/*
 * Cheat result codes plus CheatType, whose members run from None at zero to Emblem at five.
 */
namespace Shared.Cheat
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None
    }

    [JsonSerializable]
    public enum CheatType
    {
        None,

        Card,
        Item,
        ClearCard,
        Avatar,
        Emblem
    }
}
