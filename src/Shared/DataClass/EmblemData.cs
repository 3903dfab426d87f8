namespace Shared.DataClass
{
    [JsonSerializable]
    public class EmblemData
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public bool BaseGroup { get; set; }
        public EmblemGroupType GroupType { get; set; }
        public int SeasonIndex { get; set; }
        public EmblemCostType CostType { get; set; }
        public int CostTypeNumber { get; set; }
        public int CostValue { get; set; }
        public string Icon { get; set; }
        public string IconMini { get; set; }

        /// <summary>
        /// Emblems of no season are kept for good and must be owned to be used.
        /// </summary>
        public bool IsPermenet()
        {
            return SeasonIndex <= 0;
        }

        public void ApplyLocalizationData(EmblemData data)
        {
            Name = data.Name;
        }
    }
}
