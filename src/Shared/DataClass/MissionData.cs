/*
 * Mission definitions, a server extension with condition lists, and per-user progress records.
 * IsValid filters definitions by their enable flag and, for episode and season missions, by the
 * current season id. UserMissionInfo holds one user's count and timestamps for a mission, and its
 * server subclass adds a ValueFlag string.
 */
namespace Shared.DataClass
{
    using Shared.Helper;
    using System;
    using System.Linq;

    [JsonSerializable]
    public class MissionData
    {
        public int Index { get; set; }
        public bool Enable { get; set; }
        public MissionCategoryType CategoryType { get; set; }
        public int[] GroupNumber { get; set; }
        public string MissionName { get; set; }
        public string ResourceName { get; set; }
        public int ConditionCount { get; set; }
        public MissionRewardType RewardType { get; set; }
        public int RewardItemID { get; set; }
        public int RewardCount { get; set; }
        public int Level { get; set; }
        public int MinLevel { get; set; }
        public int MaxLevel { get; set; }
        public int PrevMissionID { get; set; }

        /// <summary>
        /// Copies only MissionName and ResourceName from a localized copy.
        /// </summary>
        public void ApplyLocalizationData(MissionData data)
        {
            MissionName = data.MissionName;
            ResourceName = data.ResourceName;
        }

        /// <summary>
        /// A disabled mission is always invalid. Episode and Season missions with no GroupNumber
        /// entries apply to every season; otherwise seasonId must appear in GroupNumber. Example:
        /// GroupNumber {3, 4} is valid for seasonId 4 but not for seasonId 5. Missions of any other
        /// category are valid whenever enabled.
        /// </summary>
        public bool IsValid(int seasonId)
        {
            if (Enable == false) return false;
            if (CategoryType == MissionCategoryType.Episode || CategoryType == MissionCategoryType.Season)
            {
                if (GroupNumber == null || GroupNumber.Length <= 0)
                {
                    return true;
                }
                if (GroupNumber.Any(number => number == seasonId))
                {
                    return true;
                }
                return false;
            }
            return true;
        }
    }

    [JsonSerializeDisable]
    public class MissionDataServer : MissionData
    {
        public MissionConditionType ConditionType { get; set; }
        public int[] ConditionID1 { get; set; }
        public int[] ConditionID2 { get; set; }
        public int[] ConditionID3 { get; set; }
        public int[] ConditionID4 { get; set; }
        public int[] ConditionID5 { get; set; }
    }

    [JsonSerializable]
    public class UserMissionInfo
    {
        /// <summary>
        /// Each property carries a one-letter ShortenKey through the Convert attribute: A, B, F and
        /// G.
        /// </summary>
        [Convert(ShortenKey = "A")]
        public int MissionId { get; set; }
        [Convert(ShortenKey = "B")]
        public int Count { get; set; }
        [Convert(ShortenKey = "F")]
        public long UpdatedTime { get; set; }
        [Convert(ShortenKey = "G")]
        public long RewardedTime { get; set; }
    }

    [JsonSerializeDisable]
    public class UserMissionInfoServer : UserMissionInfo
    {
        public UserMissionInfoServer() { }
        public string ValueFlag { get; set; }
    }
}
