namespace Shared.DataClass
{
    [JsonSerializable]
    public class BattleHostInfo
    {
        public BattleType Type { get; set; }
        public string BattleHashId { get; set; }
        public long BattleId { get; set; }
        public string Host { get; set; }
    }
}
