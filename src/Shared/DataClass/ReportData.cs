/*
 * Holds serializable battle report records. ReportData summarises one battle: its type, monster,
 * level, hit points and time limit. ReportDataWithLeader pairs a report with a nickname and card
 * display info. ReportLogData adds up one participant's attack, heal and damage totals with a
 * contribution score. ReportData can be filled from a BattleData snapshot plus a report id passed
 * in separately.
 */
using System;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class ReportData
    {
        public BattleType Type { get; set; }
        public long ReportId { get; set; }
        public string LoginId { get; set; }
        public int MonsterNumber { get; set; }
        public int Level { get; set; }
        public long CurHp { get; set; }
        public long MaxHp { get; set; }
        public long RegisterTimeMs { get; set; }
        public long LimitTimeMs { get; set; }
        public int ReportLogCount { get; set; }
        /// <summary>
        /// Both constructors allocate a four-slot array, so a newly built report starts with
        /// RoleCount non-null and all four counts at zero.
        /// </summary>
        public short[] RoleCount { get; set; }

        public ReportData()
        {
            RoleCount = new short[4];
        }

        /// <summary>
        /// Copies the battle's type, owner, monster, level, hit points and time limit.
        /// RegisterTimeMs and ReportLogCount are not set here and stay zero until the caller
        /// assigns them.
        /// </summary>
        public ReportData(BattleData battleData, long reportId)
        {
            Type = battleData.Type;
            ReportId = reportId;
            LoginId = battleData.OwnerLoginId;
            MonsterNumber = battleData.MonsterNumber;
            Level = battleData.Level;
            CurHp = battleData.CurHp;
            MaxHp = battleData.MaxHp;
            LimitTimeMs = battleData.LimitTimeMs;
            RoleCount = new short[4];
        }



    }

    [JsonSerializable]
    public class ReportDataWithLeader
    {
        public string NickName { get; set; }
        public ShowCardInfo CardInfo { get; set; }

        public ReportData ReportData { get; set; }

    }

    [JsonSerializable]
    public class ReportLogData
    {
        public ReportLogData()
        {
        }
        public string LoginId { get; set; }
        public string NickName { get; set; }
        public long AttackValue { get; set; }
        public long AttackCount { get; set; }
        public long HealValue { get; set; }
        public long HealCount { get; set; }
        public long DamagedValue { get; set; }
        public long DamagedCount { get; set; }
        public long HealedValue { get; set; }
        public long HealedCount { get; set; }
        public ShowCardInfo CardInfo { get; set; }
        public long ContributePoint { get; set; }
    }
}
