/*
 * Messages for the "dailycheck" service. The request carries nothing of its own. The response
 * bundles egg-accel counters, coupon UI visibility, currency balances and the state of several
 * bonus programs in one reply.
 */
using Shared.DataClass;

namespace Shared.DailyCheck
{
    [JsonSerializable]
    public class Request : BaseSocketItem.BaseRequest
    {
        public static string ServiceName = "dailycheck";
    }

    [JsonSerializable]
    public class Response : BaseSocketItem.BaseResponse
    {
        public ErrorCode ErrorCode { get; set; }
        public int BasicEggAccelCount { get; set; }
        public int RemainEggAccelCount { get; set; }
        public bool VisibleCouponUI { get; set; }
        /// <summary>
        /// Each bonus program pairs its data object with a count: daily with DailyBonusCount,
        /// comeback with ComebackBonusCount and new-user with NewUserBonusCount.
        /// </summary>
        public EventDailyBonusData EventDailyBonusData { get; set; }
        public int DailyBonusCount { get; set; }
        public bool DailyBonusReceive { get; set; }
        public long Money { get; set; }
        public int Fp { get; set; }
        public EventComebackBonusData EventComebackBonusData { get; set; }
        public int ComebackBonusCount { get; set; }
        public EventNewUserBonusData EventNewUserBonusData { get; set; }
        public int NewUserBonusCount { get; set; }
        /// <summary>
        /// NewUserStartMs and NewUserEndMs are a pair of long values bounding the new-user bonus.
        /// </summary>
        public long NewUserStartMs { get; set; }
        public long NewUserEndMs { get; set; }
        public TimeLimitedBonusInfo[] TimeLimitedBonusInfos { get; set; }
        public UserMonthlyInfo UserMonthlyInfo { get; set; }
    }

}
