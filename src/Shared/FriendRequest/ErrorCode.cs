/*
 * FriendRequest error codes, holding only None, whose value is zero.
 */
namespace Shared.FriendRequest
{
    [Jsonizer.JsonSerializable]
    public enum ErrorCode
    {
        None,
    }
}
