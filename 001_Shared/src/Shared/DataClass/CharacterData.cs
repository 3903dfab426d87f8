namespace Shared.DataClass
{
    [JsonSerializable]
    public class CharacterData
    {
        public int CharacterId { get; set; }
        public int CardId { get; set; }
        public int BaseSkinIndex { get; set; }
        public int RunStopPercentage { get; set; }
    }
}
