namespace Shared.DataClass
{
    [JsonSerializable]
    public class CardData
    {
        public int Number { get; set; }
        public string FamilyName { get; set; }
        public string GivenName { get; set; }
        public int ImageIndex { get; set; }
        public int SortOrder { get; set; }
        public int Sell { get; set; }
        public int Fusion { get; set; }
        public int Cost { get; set; }
        public int Sex { get; set; }
        public int Faction { get; set; }
        public int FusionType { get; set; }
        public int Rarity { get; set; }
        public bool AllowSpecialView { get; set; }
        public SpecialViewType SpecialViewType { get; set; }
        public int BaseCardExp { get; set; }
        public int BaseExp { get; set; }
        public int BaseCost { get; set; }
        public int BaseMaxLevel { get; set; }
        public long BaseHp { get; set; }
        public long BaseAtk { get; set; }
        public long MaxHp { get; set; }
        public long MaxAtk { get; set; }
        public int EnhanceCount { get; set; }
        public int EnhanceIncRate { get; set; }
        public int EvolveCount { get; set; }
        public int EvolveIncLevel { get; set; }
        public int[] EvolveReqPoint { get; set; }
        public int Passive { get; set; }
        public int SkillIndex { get; set; }
        public int SkillLevel { get; set; }
        public int PassiveSkillIndex { get; set; }
        public int PassiveSkillLevel { get; set; }
        public CardRoleType Role { get; set; }
        public int PortraitWidth { get; set; }
        public int PortraitHeight { get; set; }
        public int PortraitOffsetX { get; set; }
        public int PortraitOffsetY { get; set; }
        public float SpineScale { get; set; }
        public bool CraftPenaltyExist { get; set; }
        public bool EasyBindAble { get; set; }
        public string CardDesc { get; set; }
        public string Illustrator { get; set; }
        public int CollectionInvisible { get; set; }

        /// <summary>
        /// Compared with the int Fusion and FusionType columns.
        /// </summary>
        public enum FusionItem
        {
            None = 0,
            Errand = 1,
        }
    }
}
