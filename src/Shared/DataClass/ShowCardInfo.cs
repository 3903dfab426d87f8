/*
 * Describes a card as shown to others: number, evolve count and offset, level and emblem. The
 * selected evolve count adds the offset to Evolve and clamps the result at 0. Any card whose data
 * counts as unique gives 0 instead.
 */
using System;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class ShowCardInfo
    {
        public int Number { get; set; }
        public int Evolve { get; set; }
        public int EvolveOffset { get; set; }
        public int Level { get; set; }
        public int EmblemIndex { get; set; }

        /// <summary>
        /// As UserCardInfo.GetSelectedEvolveCount, with EvolveOffset counting back from Evolve.
        /// </summary>
        public int GetSelectedEvolveCount(CardData cardData)
        {
            // A null cardData skips the unique check and falls through to the offset sum.
            if (cardData != null && cardData.IsUnique())
            {
                return 0;
            }

            // Evolve 3 with offset -1 gives 2; with offset -5 the sum -2 is clamped to 0.
            return Math.Max(Evolve + EvolveOffset, 0);
        }
    }
}
