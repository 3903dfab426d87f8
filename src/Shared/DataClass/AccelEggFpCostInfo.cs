/*
 * A serializable record holding an array of cost values, Costs.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AccelEggFpCostInfo
    {
        public int[] Costs { get; set; }
    }
}
