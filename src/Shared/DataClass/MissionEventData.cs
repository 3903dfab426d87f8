/*
 * Converts a raw mission event row, whose dates are yyyyMMddHHmmss numbers, into event data with
 * millisecond start and end times.
 */
namespace Shared.DataClass
{
	using System;

	public class MissionEventDataRaw
	{
		public int Id { get; set; }
		public long StartDate { get; set; }
		public long EndDate { get; set; }
		public string Title { get; set; }

		public void ApplyLocalizationData(MissionEventDataRaw data)
		{
            Title = data.Title;
		}
	}
	
	[JsonSerializeDisable]
	public class MissionEventData : EventBaseData
	{
		/// <summary>
		/// Sets the inherited Index, StartTime and EndTime. ParseExact throws FormatException on a
		/// malformed date number, so a bad row fails in this constructor.
		/// </summary>
		public MissionEventData(MissionEventDataRaw data)
		{
			Index = data.Id;

            var sDt = DateTime.ParseExact(data.StartDate.ToString(), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
            StartTime = Shared.Helper.Time.ToTimeMs(sDt);

            var eDt = DateTime.ParseExact(data.EndDate.ToString(), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
            EndTime = Shared.Helper.Time.ToTimeMs(eDt);
		}
	}
}
