/*
 * Messages for the "supportegg" service. The request names a target user and an egg slot. The
 * response returns supporter data, the hatch end time, the supporter list and the resulting Fp,
 * money and Sp bonuses.
 */
using Shared.DataClass;

namespace Shared.SupportEgg
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "supportegg";
        public string TargetId { get; set; }
        public int EggSlot { get; set; }
        public Request() : base() { }
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public SupporterData SupporterData { get; set; }
        public long EndHatchTimeMs { get; set; }
        public string[] SupporterList { get; set; }
        public int AddedFp { get; set; }
        public int Fp { get; set; }
        public int AddedBonusFp { get; set; }
        /// <summary>
        /// AddedBonusMoney is an int, while BuffAddedBonusMoney and NewBonusMoney are long.
        /// </summary>
        public int AddedBonusMoney { get; set; }
        public long BuffAddedBonusMoney { get; set; }
        public long NewBonusMoney { get; set; }
        public int AddedBonusSp { get; set; }
        public int NewBonusSp { get; set; }
        public string BonusMessage { get; set; }
        public bool IsSupportable { get; set; }
	}
}
