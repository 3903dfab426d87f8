/*
 * Result codes for nickname requests; ClearNickName is one, following None at zero.
 */
namespace Shared.CBTNickName
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None,

        ClearNickName
    }
}
