/*
 * Messages for the "gacha" service. The request picks a gacha type, a ticket item number and a
 * role. The response returns balances, the ticket item, rewards, current prices and mileage and
 * bonus indices.
 */
using System;
using Shared.DataClass;

namespace Shared.Gacha
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "gacha";
		public GachaType Type { get; set; }
        public int TicketItemNumber { get; set; }
		public GachaRoleType Role { get; set; }
    }
	
	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		/// <summary>
		/// The constructor starts Fp, Vp, Cash, FreeCash, MileageIndex and LastBonusIndex at -1, so
		/// any of them the handler never sets reads -1 rather than 0. For example, an untouched Fp
		/// stays -1, while a real zero balance is sent as 0.
		/// </summary>
		public Response()
		{
			Fp = -1;
			Vp = -1;
			Cash = -1;
			FreeCash = -1;
			MileageIndex = -1;
			LastBonusIndex = -1;
		}
		public ErrorCode ErrorCode { get; set; }
		public GachaRoleType Role { get; set; }
        public int Fp { get; set; }
        public int Vp { get; set; }
        public long Cash { get; set; }
        public long FreeCash { get; set; }
        public UserItemData TicketItem { get; set; }
        public int[] ProcessVpList { get; set; }
        public UserRewardInfo UserRewardInfo { get; set; }
        public int PremiumGachaPrice { get; set; }
        public int Premium11GachaPrice { get; set; }
        public int PremiumRole11GachaPrice { get; set; }
        public GachaSubInfo GachaSubInfo { get; set; }
        public int MileageIndex { get; set; }
        public int LastBonusIndex { get; set; }
	}
}
