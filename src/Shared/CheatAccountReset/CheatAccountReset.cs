/*
 * Message pair for the "cheataccountreset" service: the request has no fields of its own, and the
 * response returns a wide set of account state, covering account info, cards, decks, adventure
 * area, area map, reward boxes, items and egg data.
 */
using System;
using Shared.DataClass;

namespace Shared.CheatAccountReset
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cheataccountreset";
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public AccountInfo AccountInfo { get; set; }
		public UserCardInfo[] UserCardInfos { get; set; }
		public CardDeckInfo[] CardDeckInfos { get; set; }
		public UserAdventureData AreaInfo { get; set; }
		public UserAreaMapData UserAreaMapData { get; set; }
		public RewardBoxData[] RewardBoxDatas { get; set; }
		public UserItemData[] UserItemDatas { get; set; }
		public EggData EggData { get; set; }
    }
}
