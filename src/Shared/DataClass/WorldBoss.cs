using UnityEngine;

namespace Shared.DataClass
{
    //월드보스 타입
    public enum WorldBossType // WorldBoss
    {
        /// <summary>
        /// Phase of a world boss, either the fight itself or the wait before it opens.
        /// </summary>
        None,
        Battle,     // 토벌전
        CoolTime,   // 오픈전 대기시간
    }

    // 운영툴 월보스 등록시 필요해서 만들어진
    public enum WorldBossTypeEnum
    {
        None,
        Tanker,
        Dealer,
        Healer,
    };

    [JsonSerializable]
    public enum WorldBossContributeType
    {
        /// <summary>
        /// Contribution rules for world boss rewards. The comments give examples; for example, a
        /// monster with 300,000 maximum HP needs 3 defeats for SingleTotal.
        /// </summary>
        SingleAttack,     // 스킬 공격 1회(최대 체력 이상의 몬스터에게 지정한 횟수의 스킬을 사용해야 보상 지급)
        SingleTotal,      // (최대체력 30만 하면 토벌횟수 3번이상하면 보상 지급. 최대체력이 80만이면 토벌횟수 8번 지급) : 총 스킬 사용 횟수가 지정한 횟수 이상이면
        EventTotal, // 1단계 : 6만, 2단계 : 9만, 3단계 : 12만(이벤트가 준비되지 않아서.. : 1타0.5%)
    };

    /// <summary>
    /// Zero means no reward state, and NeedReward comes before RewardGiven.
    /// </summary>
    public enum WorldBossGiveRewardType
    {
        None,
        NeedReward,
        RewardGiven,
    }
}
