/*
 * Register reward settings in two shapes: a JSON form with integer reward types and a runtime form
 * typed with RegisterRewardType. Each form has three separate reward arrays.
 */
namespace Shared.DataClass
{
    public class RegisterDataForJson
    {
        public int Register { get; set; }
        public int[] RewardTypes { get; set; }
        public int[] RewardNumbers { get; set; }
        public int[] RewardCounts { get; set; }
    }

    [JsonSerializeDisable]
    public class RegisterData
    {
        public int Register = 0;
        public RegisterRewardType[] RewardTypes = null;
        public int[] RewardNumbers = null;
        public int[] RewardCounts = null;
    }
}
