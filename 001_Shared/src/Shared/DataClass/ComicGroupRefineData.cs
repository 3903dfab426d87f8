namespace Shared.DataClass
{
    [JsonSerializable]
    public class ComicGroupRefineData
    {
        public string Title { get; set; }
        public ComicViewType Type { get; set; }
        public ComicEpisodeData[] Episode { get; set; }
    }
}
