namespace Shared.DataClass
{
    [JsonSerializable]
    public class AnnounceContent
    {
        public int Index { get; set; }
        public int Type { get; set; }
        public string Content { get; set; }
        public int FontSize { get; set; }
        public int FontSpacingY { get; set; }

        /// <summary>
        /// Compared with the int Type column; any other value is a text block.
        /// </summary>
        public enum ContentType
        {
            Image = 1,
        }
    }
}
