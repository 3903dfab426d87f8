/*
 * An emblem's index, the index used for its image, and its group.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserEmblemRankData
    {
        public int Index { get; set; }
        public int IndexForImage { get; set; }
        public EmblemGroupType Group { get; set; }
    }
}
