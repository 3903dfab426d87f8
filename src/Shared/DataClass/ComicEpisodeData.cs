using System;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class ComicEpisodeData
    {
        public int Index { get; set; }
        public string Title { get; set; }
        public string BasePath { get; set; }
        public string[] FileName { get; set; }

        /// <summary>
        /// A key for one page that no other episode's page shares.
        /// </summary>
        public string GetHashSetIndex(int pageIndex)
        {
            return Index + "_" + pageIndex;
        }

        public int GetLastPageIndex()
        {
            return FileName == null ? 0 : Math.Max(FileName.Length - 1, 0);
        }
    }
}
