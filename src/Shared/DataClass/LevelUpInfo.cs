/*
 * The result of a level up: the new level, the Sp and Bp stats, max cost, max friend count and the
 * reward info.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class LevelUpInfo
    {
        public int Level { get; set; }
        public TimeStatInfoWithMax Sp { get; set; }
        public TimeStatInfoWithMax Bp { get; set; }
        public int MaxCost { get; set; }
        public int MaxFriendCount { get; set; }
        public UserRewardInfo UserRewardInfo { get; set; }
    }
}
