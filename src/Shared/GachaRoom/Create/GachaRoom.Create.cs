/*
 * Messages for the "creategacharoom" service. The request takes an optional FriendIds array and a
 * role. The response wraps a full Gacha.Response, including its -1 defaults.
 */
using Shared.DataClass;

namespace Shared.GachaRoom.Create
{
    [JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
        public static string ServiceName = "creategacharoom";

        [CheckParameter(Optional=true)]
        public string[] FriendIds { get; set; }
        public GachaRoleType Role { get; set; } 
	}
	
    [JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }
        public Gacha.Response GachaResponse { get; set; }
	}
}
