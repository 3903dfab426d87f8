/*
 * Holds the player's state on an area map as carried by dimension responses and solo battle end
 * messages. It covers the zone and event, the cell position and move count, completion and boss
 * state, what the move gained, the running totals, the clear rewards and the level before and
 * after. Two helpers read it: one says whether this completed zone asks for a review, the other
 * whether the level rose.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class UserAreaMapData
    {
        public int ZoneNumber { get; set; }
        public string EventKey { get; set; }
        public EventTriggerByType EventType { get; set; }
        public int Number { get; set; }
        public int Level { get; set; }
        public int EventZoneId { get; set; }
        public int CellEventZoneId { get; set; }
        public int CellX { get; set; }
        public int CellY { get; set; }
        public int MoveCount { get; set; }
        public bool Completed { get; set; }
        public int[] ActiveTriggerEvents { get; set; }
        public long GainExp { get; set; }
        public long GainEventPoint { get; set; }
        public long GainMoney { get; set; }
        public bool BossCleared { get; set; }
        public long Exp { get; set; }
        public long Money { get; set; }
        public long EventPoint { get; set; }
        public LevelUpInfo LevelUpInfo { get; set; }
        public long ClearExp { get; set; }
        public long ClearEventPoint { get; set; }
        public long ClearMoney { get; set; }
        public long ClearBonusExp { get; set; }
        public long ClearBonusMoney { get; set; }
        public UserCardInfo[] ClearCardData { get; set; }
        public RewardItemData[] ClearItemData { get; set; }
        public DailyZoneEnterCountInfo DailyCountInfo { get; set; }
        public long LimitTimeMs { get; set; }
        public int PrevLevel { get; set; }
        public int PostLevel { get; set; }

        /// <summary>
        /// The zone whose clear asks the player for a store review: the end of the first chapter.
        /// </summary>
        public const int ReviewZoneNumber = 102;

        /// <summary>
        /// Both conditions are needed. Reaching zone 102 without Completed set gives false, and so
        /// does completing any other zone.
        /// </summary>
        public bool IsReviewRequiredZone()
        {
            return Completed && ZoneNumber == ReviewZoneNumber;
        }

        /// <summary>
        /// Compares the two levels carried with the result rather than LevelUpInfo. For example,
        /// PrevLevel 9 and PostLevel 10 give true, while equal levels give false.
        /// </summary>
        public bool IsLevelUp()
        {
            return PostLevel > PrevLevel;
        }
    }
}
