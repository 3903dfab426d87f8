namespace Shared.DataClass
{
    [JsonSerializable]
    public class CraftRecipeData
    {
        public int Index { get; set; }
        public CraftRecipeType RecipeType { get; set; }
        public string Name { get; set; }
        public int TargetIndex { get; set; }
        public int TargetCount { get; set; }
        public int Price { get; set; }
        public int[] Material1 { get; set; }
        public int[] Material2 { get; set; }
        public int[] Material3 { get; set; }
        public int[] Material4 { get; set; }
        public int[] Material5 { get; set; }
        public int[] Material6 { get; set; }
    }
}
