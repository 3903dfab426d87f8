namespace Shared.DataClass
{
    [JsonSerializable]
    public class EggData
    {
        public int EggSlot { get; set; }
        public long BeginHatchTimeMs { get; set; }
        public long EndHatchTimeMs { get; set; }
        public EggData.EggType Type { get; set; }
        public bool Locked { get; set; }
        public bool IsHatching { get; set; }
        public int ItemNumber { get; set; }
        public int RewardCardNumber { get; set; }
        public UserCardInfo UserCardInfo { get; set; }
        public int CardSlotIndex { get; set; }
        public bool IsSupported { get; set; }

        public enum EggType
        {
            Card,
            Item,
        }

        public enum BuyType
        {
            Cash,
            Fp,
        }
    }
}
