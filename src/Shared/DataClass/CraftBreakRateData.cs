/*
 * For one level, holds an int array named Enhance.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class CraftBreakRateData
    {
        public int Level { get; set; }
        public int[] Enhance { get; set; }
    }
}
