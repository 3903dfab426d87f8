namespace Shared.DataClass
{
    [JsonSerializable]
    public class ShowCardInfo
    {
        public int Number { get; set; }
        public int Evolve { get; set; }
        public int EvolveOffset { get; set; }
        public int Level { get; set; }
        public int EmblemIndex { get; set; }
    }
}
