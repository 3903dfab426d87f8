/*
 * A row holding an element id, a double array, a string array and a JSON string.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class CommonData
    {
        public string ElementId { get; set; }
        public double[] RegInt { get; set; }
        public string[] RegStr { get; set; }
        public string Json { get; set; }
    }
}
