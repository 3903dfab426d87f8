/*
 * Two help text records: titles grouped by GroupIndex with a Type, and content entries holding
 * text plus a font size and vertical spacing.
 */
namespace Shared.DataClass
{
    using System;

    [JsonSerializable]
    public class HelpTitle
    {
        public int GroupIndex { get; set; }
        public int Index { get; set; }
        public int Type { get; set; }
        public string Title { get; set; }
    }

    [JsonSerializable]
    public class HelpContent
    {
        public int Index { get; set; }
        public int Type { get; set; }
        public string Content { get; set; }
        public int FontSize { get; set; }
        public int FontSpacingY { get; set; }
    }
}
