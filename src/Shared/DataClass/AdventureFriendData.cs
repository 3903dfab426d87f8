/*
 * A serializable record pairing a FriendInfo with an added Fp amount and an Fp value.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AdventureFriendData
    {
        public FriendInfo FriendInfo { get; set; }
        public int AddedFp { get; set; }
        public long Fp { get; set; }
    }
}
