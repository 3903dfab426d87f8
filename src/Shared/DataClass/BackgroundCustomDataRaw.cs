/*
 * A serializable row linking a background Group number to a FileName.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class BackgroundCustomDataRaw
    {
        public int Group { get; set; }
        public string FileName { get; set; }
    }
}
