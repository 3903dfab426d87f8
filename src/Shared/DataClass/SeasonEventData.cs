/*
 * Holds season event definitions and their rank and point reward rows. StartDate and EndDate are
 * stored as numbers in yyyyMMddHHmmss form and converted to DateTime on request. IsValid instead
 * tests the separate StartTime and EndTime fields, so the caller must fill those fields for
 * IsValid to match the stored dates. Reward rows name a reward box type and a value array of the
 * form RewardBoxHelper.CreateRewardBoxDataSub reads.
 */
using System;
using System.Globalization;
using Shared.Helper;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class SeasonEventData
    {
        /// <summary>
        /// Both fields default to the moment of construction and are public fields rather than
        /// properties.
        /// </summary>
        public DateTime StartTime = DateTime.Now;
        public DateTime EndTime = DateTime.Now;

        public SeasonEventData()
        {
        }

        public int Id { get; set; }
        public long StartDate { get; set; }
        public long EndDate { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// The number's decimal text must be exactly 14 digits giving year, month, day, hour,
        /// minute and second; any other shape makes ParseExact throw FormatException.
        /// </summary>
        public DateTime GetStartDate()
        {
            return DateTime.ParseExact(StartDate.ToString(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        public DateTime GetEndDate()
        {
            return DateTime.ParseExact(EndDate.ToString(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Half-open range: the start moment counts as inside and the end moment as outside.
        /// </summary>
        public bool IsValid(DateTime dateTime)
        {
            return StartTime <= dateTime && dateTime < EndTime;
        }

        /// <summary>
        /// Only the title is taken from the localised data; id and dates stay unchanged.
        /// </summary>
        public void ApplyLocalizationData(SeasonEventData data)
        {
            Title = data.Title;
        }
    }

    [JsonSerializeDisable]
    public class SeasonEventDataServer : SeasonEventData
    {
        public SeasonEventDataServer()
        {
        }

        public int SeasonNumber { get; set; }

        public int[] EpisodeCard { get; set; }
        public int[] SeasonCard { get; set; }
        public int[] PointPlusCard { get; set; }
        public int[] PointCard { get; set; }

        public BoostCardManager BoostCardManager = new BoostCardManager();
    }

    [JsonSerializable]
    public class SeasonEventRankRewardData
    {
        public SeasonEventRankRewardData()
        {
        }

        public int Id { get; set; }
        public int Rank { get; set; }
        public int MaxRank { get; set; }

        public RewardBoxType RewardType { get; set; }
        public int[] RewardValue { get; set; }
    }

    [JsonSerializable]
    public class SeasonEventPointRewardData
    {
        public SeasonEventPointRewardData()
        {
        }

        public int Id { get; set; }

        public int Point { get; set; }
        public RewardBoxType RewardType { get; set; }
        public int[] RewardValue { get; set; }
    }
}
