namespace Shared.DataClass
{
    [JsonSerializable]
    public class CharacterData
    {
        public int CharacterId { get; set; }
        public int CardId { get; set; }
        public int BaseSkinIndex { get; set; }
        public int RunStopPercentage { get; set; }

        /// <summary>
        /// No column of this table is text, so nothing is taken over.
        /// </summary>
        public void ApplyLocalizationData(CharacterData data)
        {
        }
    }
}
