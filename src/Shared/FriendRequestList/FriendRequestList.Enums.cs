/*
 * Friend request list error codes and a RequestType enum, where Receive is 0 and Send is 1.
 */
namespace Shared.FriendRequestList
{
    [Jsonizer.JsonSerializable]
    public enum ErrorCode
    {
        None,
    }
    [Jsonizer.JsonSerializable]
    public enum RequestType
    {
        Receive,
        Send,
    }
}
