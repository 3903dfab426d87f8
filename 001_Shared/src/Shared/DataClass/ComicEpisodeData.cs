namespace Shared.DataClass
{
    [JsonSerializable]
    public class ComicEpisodeData
    {
        public int Index { get; set; }
        public string Title { get; set; }
        public string BasePath { get; set; }
        public string[] FileName { get; set; }
    }
}
