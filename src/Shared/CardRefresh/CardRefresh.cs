/*
 * Message pair for the "cardrefresh" service: the request adds no fields beyond the base request,
 * and the response returns a broad snapshot of card state, including card infos, decks,
 * collections, token and other item data, emblem index, season and mission event ids, and the int
 * arrays EpisodeCard, SeasonCard, PointPlusCard and PointCard.
 */
using System;
using Shared.DataClass;

namespace Shared.CardRefresh
{
	[Serializable, JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public Request() : base()
		{
		}

		public static string ServiceName = "cardrefresh";
	}

	[Serializable, JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public Response() : base()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public UserCardInfo[] UserCardInfos { get; set; }
		public CardDeckInfo[] CardDeckInfos { get; set; }
		public CardCollection[] CardCollections { get; set; }
		public UserItemData TokenItemData { get; set; }
		public int EmblemIndex { get; set; }
		public int SeasonId { get; set; }
		public int MissionEventId { get; set; }
		public UserItemData[] UserItemDatas { get; set; }
		public int[] EpisodeCard { get; set; }
		public int[] SeasonCard { get; set; }
		public int[] PointPlusCard { get; set; }
		public int[] PointCard { get; set; }
    }
}
