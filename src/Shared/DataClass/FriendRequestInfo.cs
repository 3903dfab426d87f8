/*
 * A friend request entry: a login id and the matching friend info.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class FriendRequestInfo
    {
        public string LoginId { get; set; }
        public FriendInfo FriendInfo { get; set; }
    }
}
