/*
 * A serializable row naming an image file, with an integer index and weight.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class UpdateImageInfo
    {
        public int Index { get; set; }
        public int Weight { get; set; }
        public string FileName { get; set; }
    }
}
