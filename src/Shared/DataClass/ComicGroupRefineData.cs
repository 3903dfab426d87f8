/*
 * Holds one comic group's episodes in array order and walks that order for navigation. Next and
 * previous look up an episode's position by its Index and step one place. They return null when
 * the index is unknown or the step runs off either end. GetRandomEpisode avoids repeating the
 * episode shown last. Every lookup treats a null Episode array as having no episodes.
 */
using System;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class ComicGroupRefineData
    {
        public string Title { get; set; }
        public ComicViewType Type { get; set; }
        public ComicEpisodeData[] Episode { get; set; }

        /// <summary>
        /// Where the pages are fetched from; set by the client from the update response.
        /// </summary>
        public string BaseUrl { get; set; }

        public ComicEpisodeData GetEpisode(int index)
        {
            // Returns the first episode whose Index matches, or null when none does.
            return Episode == null ? null : Array.Find(Episode, e => e.Index == index);
        }

        public ComicEpisodeData GetFirstEpisode()
        {
            return (Episode == null || Episode.Length == 0) ? null : Episode[0];
        }

        public ComicEpisodeData GetNextEpisode(int index)
        {
            // With episodes indexed 5, 7 and 9 in that order, GetNextEpisode(7) gives 9, and
            // GetNextEpisode(9) gives null.
            int position = FindPosition(index);
            return position < 0 ? null : GetEpisodeAt(position + 1);
        }

        public ComicEpisodeData GetPrevEpisode(int index)
        {
            int position = FindPosition(index);
            return position < 0 ? null : GetEpisodeAt(position - 1);
        }

        /// <summary>
        /// Any episode but the one shown last, unless it is the only one.
        /// </summary>
        public ComicEpisodeData GetRandomEpisode(RandomClass random, int prevIndex)
        {
            if (Episode == null || Episode.Length == 0)
            {
                return null;
            }

            // Every episode sharing prevIndex is dropped; when that leaves nothing, as with a
            // single episode, the full array is used instead.
            var candidates = Array.FindAll(Episode, e => e.Index != prevIndex);
            if (candidates.Length == 0)
            {
                candidates = Episode;
            }

            return candidates[random.Next(candidates.Length)];
        }

        private int FindPosition(int index)
        {
            return Episode == null ? -1 : Array.FindIndex(Episode, e => e.Index == index);
        }

        private ComicEpisodeData GetEpisodeAt(int position)
        {
            // The bounds check turns a step past either end into null rather than an exception.
            return (Episode != null && position >= 0 && position < Episode.Length) ? Episode[position] : null;
        }
    }
}
