namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserCardInfo
    {
        public int SlotIndex { get; set; }
        public int CardNumber { get; set; }
        public int Level { get; set; }
        public long Exp { get; set; }
        public int EnhanceCount { get; set; }
        public int EvolveCount { get; set; }
        public long EvolveExp { get; set; }
        public bool SpeicialView { get; set; }
        public long CreatedTimeMs { get; set; }
        public bool Locked { get; set; }
        public int EnhanceOverCount { get; set; }
        public int SelectedEvolveOffset { get; set; }
    }
}
