/*
 * Medal event definitions and their time-based reward rows. Start and end are stored as 14-digit
 * numbers in yyyyMMddHHmmss form and parsed on demand with the invariant culture.
 */
namespace Shared.DataClass
{
	using System;

	[JsonSerializeDisable]
	public class MedalEventInfo
	{
		public MedalEventInfo() { }

		public int Id { get; set; }
		public int MonsterNumber { get; set; }
        public long StartDate { get; set; }
        public long EndDate { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// ParseExact throws FormatException when the number's digits do not form a valid
        /// yyyyMMddHHmmss value, for example a 0 or a 12-digit number.
        /// </summary>
        public DateTime GetStartDate()
		{
            return DateTime.ParseExact(StartDate.ToString(), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
		}

		public DateTime GetEndDate()
		{
            return DateTime.ParseExact(EndDate.ToString(), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Only Title is localized; the ids, monster number and dates stay as they are.
        /// </summary>
        public void ApplyLocalizationData(MedalEventInfo data)
		{
            Title = data.Title;
        }
	}

	[JsonSerializeDisable]
	public class MedalEventTimeRewardInfo
	{
		public MedalEventTimeRewardInfo() { }

		public int Id { get; set; }
		public int MonsterNumber { get; set; }
		public int TimeMs { get; set; }
		public int EliteGrade { get; set; }
		public int RewardIndex { get; set; }
	}
}
