/*
 * Describes one craft recipe: what it makes, how many, its price and up to six material columns.
 * GetMaterialData gathers the usable material columns in column order. ApplyLocalizationData
 * replaces only the recipe name from a localized row.
 */
using System.Collections.Generic;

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

        /// <summary>
        /// The material columns that are set, each {item number, count}.
        /// </summary>
        public List<int[]> GetMaterialData()
        {
            var list = new List<int[]>();
            foreach (var material in new[] { Material1, Material2, Material3, Material4, Material5, Material6 })
            {
                // A column is skipped if it is null, has fewer than two entries, or has an item
                // number of 0 or less. So {0, 3} and {12} are both left out, while {12, 3} is
                // kept.
                if (material != null && material.Length >= 2 && material[0] > 0)
                {
                    // The column's own array is added, so a change made through the returned list
                    // also changes that column.
                    list.Add(material);
                }
            }

            return list;
        }

        public void ApplyLocalizationData(CraftRecipeData data)
        {
            Name = data.Name;
        }
    }
}
