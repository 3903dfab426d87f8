/*
 * Adds to FriendInfo an avatar index and whether the user is a friend or has a friend request sent
 * or received.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class FriendInfoDetail : FriendInfo
    {
        public int AvatarIndex { get; set; }
        public bool IsFriend { get; set; }
        public bool IsFriendRequestSent { get; set; }
        public bool IsFriendRequestRecv { get; set; }
    }
}
