/*
 * What is shown of another user in friend lists. It holds the login id, nickname and level, friend
 * count and maximum, and last played time. It also holds whether an egg is hatching and whether
 * support is possible, the card shown, a greeting, an emblem index and a user code.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class FriendInfo
    {
        public string LoginId { get; set; }
        public string NickName { get; set; }
        public int Level { get; set; }
        public int FriendCount { get; set; }
        public int FriendMaxCount { get; set; }
        public long LastPlayedTime { get; set; }
        public bool IsHatchingEgg { get; set; }
        public bool IsSupportable { get; set; }
        public ShowCardInfo ShowCardInfo { get; set; }
        public string GreetMessage { get; set; }
        public int EmblemIndex { get; set; }
        public int UserCode { get; set; }
    }
}
