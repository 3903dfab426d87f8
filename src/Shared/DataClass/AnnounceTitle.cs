/*
 * A serializable list entry for one announcement: its Index, Type, PostTime, Title and banner
 * image URL.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class AnnounceTitle
    {
        public int Index { get; set; }
        public int Type { get; set; }
        public int PostTime { get; set; }
        public string Title { get; set; }
        public string BannerImageURL { get; set; }
    }
}
