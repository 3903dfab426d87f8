/*
 * Recover cheat result codes plus CheatType, where Sp is one, after None.
 */
namespace Shared.CheatRecover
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

        Sp
    }
}
