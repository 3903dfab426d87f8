/*
 * Rank display values, ranking rows and world boss season rank data. RankNumberInfo keeps the rank
 * it was given in a private field for comparison and exposes Value and Type for display. RankData
 * and the season classes are plain rows. Their server subclasses add a rank key, an update flag
 * and a list of server rank entries.
 */
namespace Shared.DataClass
{
	using System;

    [JsonSerializable]
    public class RankNumberInfo
    {
        /// <summary>
        /// Written only by SetValue and read only by CompareTo; it is kept apart from the public
        /// Value.
        /// </summary>
        private long _rank;

        public RankNumberInfo() { }

        public RankNumberInfo(long rank, long rangeAbs, long totalCount = 0)
        {
            SetValue(rank, rangeAbs, totalCount);
        }

        public long Value { get; set; }
        public RankNumberType Type { get; set; }

        /// <summary>
        /// Any positive Value is valid; 0 or a negative value means there is no rank to show.
        /// </summary>
        public bool IsValid()
        {
            return Value > 0;
        }

        /// <summary>
        /// Returns empty for a non-positive Value. Abs and None print Value with digit grouping,
        /// e.g. 1234 as 1,234 under a culture using comma separators. Percent treats Value as
        /// thousandths, so 12345 prints as 12.345.
        /// </summary>
        public string GetValue()
        {
            if (Value <= 0)
            {
                return string.Empty;
            }

            switch (Type)
            {
                case RankNumberType.Abs:
                case RankNumberType.None:
                    return string.Format("{0:#,##0}", Value);
                case RankNumberType.Percent:
                    return string.Format("{0:0.000}", (Value / 1000.0));
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A positive rank within rangeAbs becomes Abs, and a larger rank keeps its Value but is
        /// typed None. A rank of 0 or less only sets Type to None. Example: with rangeAbs 100, rank
        /// 50 gives Abs 50 and rank 150 gives None 150.
        /// </summary>
        public void SetValue(long rank, long rangeAbs, long totalCount = 0)
        {
            _rank = rank;
            if (rank <= 0)
            {
                Type = RankNumberType.None;
            }
            else if (rank <= rangeAbs)
            {
                Type = RankNumberType.Abs;
                Value = rank;
            }
            else
            {
                Type = RankNumberType.None;
                Value = rank;
            }
        }

        /// <summary>
        /// Orders by the rank passed to SetValue rather than by Value, so an instance filled only
        /// through Value compares as rank 0.
        /// </summary>
        public int CompareTo(RankNumberInfo targetInfo)
        {
            return _rank.CompareTo(targetInfo._rank);
        }
    }

	[JsonSerializable]
	public class RankData
	{
		public RankData() { }

        public string LoginId { get; set; }
        public string NickName { get; set; }
        public int Level { get; set; }
        public ShowCardInfo CardInfo { get; set; }
        public RankNumberInfo RankInfo { get; set; }
        public long RankPoint { get; set; }
    }

    [JsonSerializable]
    public class RankKeyData
    {
        public string EventName { get; set; }
        public WorldBossContributeType Type { get; set; }
        public string RankKey { get; set; }
    }

	[JsonSerializable]
	public class WorldBossSeasonRankData
	{
		/// <summary>
		/// CurrentIndex starts at -1 rather than 0, which is not a valid array position.
		/// </summary>
		public WorldBossSeasonRankData()
		{
			CurrentIndex = -1;
		}

		public WorldBossSeasonRankListData[] RankList { get; set; }
		public int CurrentIndex { get; set; }
		public long TotalPoint { get; set; }
	}
	
	[JsonSerializeDisable]
	public class WorldBossSeasonRankDataServer : WorldBossSeasonRankData
	{
		public bool NeedUpdate = false;
		public System.Collections.Generic.List<WorldBossSeasonRankListDataServer> RankListDataList = new System.Collections.Generic.List<WorldBossSeasonRankListDataServer>();
	}

	[JsonSerializable]
	public class WorldBossSeasonRankListData
	{
		public int Rank { get; set; }
		public int Date { get; set; }
		public string Type { get; set; }
		public long Point { get; set; }
	}
	
	[JsonSerializeDisable]
	public class WorldBossSeasonRankListDataServer : WorldBossSeasonRankListData
	{
		public string RankKey = string.Empty;
		
		/// <summary>
		/// Field-by-field copy of Rank, Date, Type, Point and RankKey into a new instance.
		/// </summary>
		public WorldBossSeasonRankListDataServer GetClone()
		{
			var data = new WorldBossSeasonRankListDataServer();
			data.Rank = Rank;
			data.Date = Date;
			data.Type = Type;
			data.Point = Point;
            data.RankKey = RankKey;
            return data;
		}
	}
}
