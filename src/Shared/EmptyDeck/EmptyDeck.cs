/*
 * Messages for the "emptydeck" service. The request names a deck number, and the response returns
 * only an ErrorCode.
 */
using Shared.DataClass;

namespace Shared.EmptyDeck
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "emptydeck";
        public int DeckNo { get; set; }
        public Request() : base() { }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}
