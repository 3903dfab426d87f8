/*
 * Declares the JSON message contracts for a client-server protocol. Most namespaces hold one
 * operation as a Request/Response pair, and each Request names its operation through a static
 * ServiceName string. Because the class names Request and Response repeat in every namespace, code
 * that uses them must qualify them by namespace. Nearly every pair derives from
 * BaseSocketItem.BaseRequest and BaseResponse; AddLog's pair derives from neither. The types hold
 * data only and do no validation, conversion or defaulting beyond what C# gives. Shared payload
 * types come from Shared.DataClass through the UserDatas alias.
 */
using System;
using System.Collections.Generic;
using Shared;

using UserDatas = Shared.DataClass;

namespace Shared.GachaRoom.Join
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		/// <summary>
		/// ServiceName is a static field, not an instance property, so it belongs to the Request
		/// type rather than to each message object. It is not readonly or const, so any code can
		/// reassign it at run time.
		/// </summary>
		public static string ServiceName = "joingacharoom";
		public string OwnerId { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		/// <summary>
		/// Responses leave their properties uninitialized, so anything a handler does not set keeps
		/// its C# default: null for references and arrays, 0 for numbers, false for bools.
		/// </summary>
		public ErrorCode ErrorCode { get; set; }
		public GachaRoomInfo GachaRoomInfo { get; set; }
		public int Fp { get; set; }
	}
}

namespace Shared.GachaRoom.PollLog
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "pollgacharoomlog";
		public string OwnerId { get; set; }
		/// <summary>
		/// This int has no initializer and no range check here, so an omitted value reads as 0, and
		/// negative values pass through unchanged.
		/// </summary>
		public int LastLogIndex { get; set; }
		public bool EmotionLog { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		/// <summary>
		/// An unset array stays null rather than empty, so a receiver has to handle null and
		/// zero-length as two separate cases.
		/// </summary>
		public GachaRoomLog[] GachaRoomLogs { get; set; }
	}
}

namespace Shared.GachaRoom.UseWebSocket
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "usegacharoomwebsocket";
		public string OwnerId { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}

namespace Shared.GachaRoom.SendEvent
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "sendgacharoomevent";
		public string OwnerId { get; set; }
		public GachaActionType GachaActionType { get; set; }
		/// <summary>
		/// CheckParameter(Optional = true) marks this property and Message below. OwnerId and
		/// GachaActionType carry no such attribute. If an optional property is left unset, it keeps
		/// its type's default value.
		/// </summary>
		[CheckParameter(Optional = true)]
		public EmotionLogType EmotionLogType { get; set; }
		[CheckParameter(Optional = true)]
		public string Message { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}

namespace Shared.CheckGachaState
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		/// <summary>
		/// This request declares no properties of its own and relies only on what BaseRequest
		/// carries.
		/// </summary>
		public static string ServiceName = "checkgachastate";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		/// <summary>
		/// Cash and FreeCash are Int64, while Fp and Vp below are int. The two groups therefore
		/// accept different JSON number ranges, and changing a width changes what clients must
		/// parse.
		/// </summary>
		public Int64 Cash { get; set; }
		public Int64 FreeCash { get; set; }
		/// <summary>
		/// A single item object rather than an array; it is null if the handler does not set it.
		/// </summary>
		public UserDatas.UserItemData TicketItem { get; set; }
		public int Fp { get; set; }
		public int Vp { get; set; }
	}
}

namespace Shared.HelpList
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "helptitle";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{		
        public ErrorCode ErrorCode { get; set; }		
		public UserDatas.HelpTitle[] Title { get; set; }
	}
}

namespace Shared.HelpDetail
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "helpcontent";	
		/// <summary>
		/// No bound is checked here, so 0 and negative indexes reach the handler as sent.
		/// </summary>
		public int HelpIndex { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{		
        public ErrorCode ErrorCode { get; set; }		
		/// <summary>
		/// The response carries HelpIndex again next to Contents, so a client can pair the contents
		/// with an index without keeping the request around.
		/// </summary>
		public int HelpIndex { get; set; }
		public UserDatas.HelpContent[] Contents { get; set; }
	}
}

namespace Shared.Inspect
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		/// <summary>
		/// This operation name is mixed case, while most names here are lower case. Keep the exact
		/// string, because nothing in these types normalizes case.
		/// </summary>
		public static string ServiceName = "InspectCheck";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		/// <summary>
		/// A plain int whose meanings are not defined in this type; any value fits.
		/// </summary>
		public int InspectState { get; set; }
	}
}

namespace Shared.ItemList
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "itemlist";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		/// <summary>
		/// ItemDatas and CustomDatas below are separate arrays of different element types, and
		/// either may be null if left unset.
		/// </summary>
		public UserDatas.UserItemData[] ItemDatas { get; set; }
		public int UsableTokenNumber { get; set; }
		public UserDatas.UserCustomItemData[] CustomDatas { get; set; }
	}
}

namespace Shared.ItemUse
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "itemuse";	
		/// <summary>
		/// The same ItemNumber appears again in the response, which lets a client match the result
		/// to an item without keeping the request.
		/// </summary>
		public int ItemNumber { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		public int ItemNumber { get; set; }
		public int Stack { get; set; }
		public UserDatas.ItemType Type { get; set; }
		public UserDatas.TimeStatInfo TimeStatInfo { get; set; }
		/// <summary>
		/// AccountFlag is a string here and in the nickname responses, not an enum or int; its
		/// format is not defined by these types.
		/// </summary>
		public string AccountFlag { get; set; }
		public UserDatas.BoosterInfo BoosterInfo { get; set; }
	}
}

namespace Shared.AddLog
{
	/// <summary>
	/// Unlike the other requests, AddLog's Request derives from no base class, so it has none of
	/// BaseRequest's members.
	/// </summary>
	[JsonSerializable]
	public class Request
	{
		public static string ServiceName = "addlog";

		public string LogType { get; set; }

		public string Message { get; set; }
	}

	[JsonSerializable]
	public class Response
	{
		/// <summary>
		/// Reports its outcome as two strings instead of an ErrorCode, and has none of
		/// BaseResponse's members.
		/// </summary>
		public string Result { get; set; }
		public string Description { get; set; }
	}
}

namespace Shared.LogFindAccountByNickName
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		/// <summary>
		/// Several operation names from here on use snake_case, while earlier ones are single
		/// lower-case words. Each name is used exactly as written.
		/// </summary>
		public static string ServiceName = "find_accounts_by_nick";

		public string NickName { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public string[] AccountIds { get; set; }
	}
}

namespace Shared.AddMessage
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "add_message";

		/// <summary>
		/// LoginId travels as a string in these requests, while MessageDataForDB below stores it as
		/// ulong, so a conversion has to happen between the two forms.
		/// </summary>
		public string LoginId { get; set; }

		public string NickName { get; set; }

		public string ReceiverId { get; set; }

		public string Message { get; set; }

		/// <summary>
		/// Int64 holds the value's full range; this type enforces no unit and no sign.
		/// </summary>
		public Int64 TimeMs { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
	}
}

namespace Shared.AddMessages
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "add_messages";

		public string LoginId { get; set; }

		public string NickName { get; set; }

		/// <summary>
		/// Holds JSON as a string, so it is embedded as escaped text inside the outer message
		/// rather than as a nested object. Its shape is not defined here.
		/// </summary>
		public string MessageInfoJson { get; set; }

		public string Message { get; set; }

		public Int64 TimeMs { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
	}
}

namespace Shared.GetMessage
{
	/// <summary>
	/// Carries [JsonSerializeDisable] instead of [JsonSerializable], unlike every other type here.
	/// LoginId and ReceiverId are ulong rather than string, and Id is an int like ReadMessage's
	/// MessageId.
	/// </summary>
	[JsonSerializeDisable]
	public class MessageDataForDB
	{
		public int Id { get; set; }
		public ulong LoginId { get; set; }
		public ulong ReceiverId { get; set; }
		public string Message { get; set; }
		public DateTime CreatedTime { get; set; }
		public string NickName { get; set; }
		public int ReadState { get; set; }
	}

	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "get_message";

		public string LoginId { get; set; }

		/// <summary>
		/// An int with no bound here, so 0 or negative page numbers are accepted as sent.
		/// </summary>
		public int PageNumber { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public UserDatas.MessageData[] MessageDataList { get; set; }
	}
}

namespace Shared.GetMessageCount
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "get_message_count";

		public string LoginId { get; set; }

		/// <summary>
		/// An int rather than a bool, so more than two values can be sent; the meaning of each
		/// value is not defined in this type.
		/// </summary>
		public int Read { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public int MessageCount { get; set; }
	}
}

namespace Shared.ReadMessage
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "read_message";

		public string LoginId { get; set; }

		public int MessageId { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
	}
}

namespace Shared.RemoveMessage
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "remove_message";

		public string LoginId { get; set; }

		/// <summary>
		/// A single string here, while MessageRemove below sends an int array. The separator or
		/// format inside this string is not defined by the type.
		/// </summary>
		public string MessageIds { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
	}
}

namespace Shared.CleanMessage
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "clean_message";

		public string LoginId { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
	}
}

namespace Shared.GetErrorLog
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		/// <summary>
		/// This operation name contains a slash, unlike the others here. Any code that builds
		/// routes from ServiceName must keep it intact.
		/// </summary>
		public static string ServiceName = "admin/geterrorlog";
		public string Date { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public string Data { get; set; }
	}
}

namespace Shared.Login
{
	/// <summary>
	/// Every property of this request is marked optional, so a request with none of them set still
	/// matches this type.
	/// </summary>
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "login";

		[CheckParameter(Optional = true)]
		public string Password { get; set; }

		[CheckParameter(Optional = true)]
		public Publisher Publisher { get; set; }

		[CheckParameter(Optional = true)]
		public string DeviceToken { get; set; }

		[CheckParameter(Optional = true)]
		public string DeviceType { get; set; }

		[CheckParameter(Optional = true)]
		public string DeviceId { get; set; }

		[CheckParameter(Optional = true)]
		public string StoreName { get; set; }

		/// <summary>
		/// A bool that is false when left unset, so an omitted IsGuest reads the same as an
		/// explicit false.
		/// </summary>
		[CheckParameter(Optional = true)]
		public bool IsGuest { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		/// <summary>
		/// Login returns many separate arrays and objects in one response. Each one left unset by
		/// the handler reaches the client as null, not as an empty collection.
		/// </summary>
		public ErrorCode ErrorCode { get; set; }
		public string SessionId { get; set; }
		public UserDatas.AccountInfo AccountInfo { get; set; }
		public UserDatas.UserCardInfo[] CardInfos { get; set; }
		public UserDatas.FriendInfo[] FriendInfos { get; set; }
		public int FriendReqCount { get; set; }
		public UserDatas.UserItemData[] ItemInfos { get; set; }
		public UserDatas.CardDeckInfo[] CardDeckInfos { get; set; }
		public UserDatas.EggData[] EggDatas { get; set; }
		public UserDatas.UserMissionInfo[] MissionInfos { get; set; }
		public UserDatas.EventBuffData[] EventBuffInfos { get; set; }
		public UserDatas.EventImageBannerData EventImageBannerInfo { get; set; }
		public UserDatas.EventMonsterData[] EventMonsterDatas { get; set; }
		public int WebSocketPort { get; set; }
		public UserDatas.CardCollection[] CardCollections { get; set; }
		public UserDatas.OptionData OptionData { get; set; }
		public string CBTNickname { get; set; }
		public int ShopFlag { get; set; }		
		public UserDatas.TutorialClearData[] TutorialClearDataArray { get; set; }
		/// <summary>
		/// BattleExist and BattleHostInfo are independent properties; nothing in this type keeps
		/// them consistent with each other.
		/// </summary>
		public bool BattleExist { get; set; }
		public UserDatas.BattleHostInfo BattleHostInfo { get; set; }
		public int[] AvatarSkins { get; set; }
		public int TokenItemNumber { get; set; }
		public int SeasonId { get; set; }
		public int MissionEventId { get; set; }
		public UserDatas.BoosterInfo[] BoosterInfos { get; set; }
		public int EggAccelCount { get; set; }
		public int[] EpisodeCard { get; set; }
		public int[] SeasonCard { get; set; }
		public int[] PointPlusCard { get; set; }		
		public int[] PointCard { get; set; }
		public string[] NoticeIngameList { get; set; }
		public bool IsUserRegistered { get; set; }
		public UserDatas.SwapNumberData[] SwapNumberDatas { get; set; }
	}
}

namespace Shared.Logout
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "logout";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}

namespace Shared.UpdateNotification
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "update_notification";
		public string DeviceType { get; set; }
		public string DeviceToken { get; set; }
		public string DeviceId { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}

namespace Shared.OptionSave
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "optionsave";
		public string OptionJson { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}

namespace Shared.MessageList
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "messagelist";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		public UserDatas.MessageData[] MessageDatas { get; set; }
	}
}

namespace Shared.MessageRemove
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "messageremove";
		/// <summary>
		/// The request and the response both carry a MessageIds int array, so the response can list
		/// ids that differ from those requested.
		/// </summary>
		public int[] MessageIds { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		public int[] MessageIds { get; set; }
	}
}

namespace Shared.MessageRemoveAll
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "messageremoveall";
	}
	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}

namespace Shared.MessageSend
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "messagesend";
		public string TargetLoginId { get; set; }
		public string Message { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}

namespace Shared.MessageAllSend
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "messageallsend";
		public string Message { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
    }
}

namespace Shared.MessageRead
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "messageread";
		public int MessageId { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}

namespace Shared.Mission
{
	/// <summary>
	/// Lives in the parent Shared.Mission namespace, so both reward operations below share it by
	/// its full name. Changing it changes both response shapes.
	/// </summary>
	[JsonSerializable]
	public class MissionRewardInfo
	{
		public int MissionId { get; set; }
		public UserDatas.UserRewardInfo UserRewardInfo { get; set; }
		/// <summary>
		/// Values come in Inc/New pairs for gold, Fp, free cash and cash. Gold and the two cash
		/// kinds are Int64, Fp is int. Nothing here computes one value of a pair from the other.
		/// </summary>
		public Int64 IncGold { get; set; }
		public Int64 NewGold { get; set; }
		public int IncFp { get; set; }
		public int NewFp { get; set; }
		public Int64 IncFreeCash { get; set; }
		public Int64 NewFreeCash { get; set; }
		public Int64 IncCash { get; set; }
		public Int64 NewCash { get; set; }
	}
}

namespace Shared.Mission.ReceiveMissionReward
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "ReceiveMissionReward";
		public int MissionId { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		/// <summary>
		/// One reward object here, against an array of them in ReceiveAllMissionReward below.
		/// </summary>
		public Shared.Mission.MissionRewardInfo RewardInfo { get; set; }
	}
}

namespace Shared.Mission.ReceiveAllMissionReward
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "ReceiveAllMissionReward";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		public Shared.Mission.MissionRewardInfo[] RewardInfos { get; set; }
	}
}

namespace Shared.NickName
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "nickname";
		public string NickName { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
        public ErrorCode ErrorCode { get; set; }       
		public string NickName { get; set; }
		public string AccountFlag { get; set; }
	}
}

namespace Shared.CBTNickName
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		/// <summary>
		/// This request carries no properties of its own and relies only on BaseRequest.
		/// </summary>
		public static string ServiceName = "cbtnickname";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		public string NickName { get; set; }
		public string AccountFlag { get; set; }
	}
}

namespace Shared.GetLoginIdByNickName
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "get_login_id_by_nickname";
		public string NickName { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		public string LoginId { get; set; }
	}
}

namespace Shared.NortatorSecureSessionTicket
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "nortator_secure_session_ticket";
		public string SecureSessionTicket { get; set; }
		/// <summary>
		/// MemberNo is Int64, while most ids in these messages are int or string.
		/// </summary>
		public Int64 MemberNo { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		/// <summary>
		/// The response carries ReturnCode and ReturnMessage in addition to ErrorCode, so it
		/// reports two separate status values.
		/// </summary>
		public Int64 ReturnCode { get; set; }
		public string ReturnMessage { get; set; }
	}
}

namespace Shared.NortatorOrderReceipt
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "nortator_order_receipt";
        public string OrderId { get; set; }
        /// <summary>
        /// Both ShopCashId and ShopItemId are sent with every request, and no check here requires
        /// exactly one of them to be set.
        /// </summary>
        public int ShopCashId { get; set; }
        public int ShopItemId { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }		
		/// <summary>
		/// Result values are carried as-is; Cash, FreeCash and Money are Int64 and Fp is int,
		/// matching the widths used elsewhere in these messages.
		/// </summary>
		public Int64 ResultCash { get; set; }
		public Int64 ResultFreeCash { get; set; }
		public Int64 ResultMoney { get; set; }
        public int ResultFp { get; set; }
		public UserDatas.UserRewardInfo UserRewardInfo { get; set; }
	}
}

namespace Shared.Ping
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "ping";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		/// <summary>
		/// The only payload is a string; the response has no ErrorCode.
		/// </summary>
		public string Pong { get; set; }
	}
}

namespace Shared.GetWorldBossRankKeyList
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "rankkeylist";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
        public UserDatas.RankKeyData[] RankKeyDatas { get; set; }
	}
}

namespace Shared.GetWorldBossRankList
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "ranklist";
		public UserDatas.RankUserType RankType { get; set; }
		/// <summary>
		/// Rate is a float, and no range is enforced by this type.
		/// </summary>
		public float Rate { get; set; }
		public UserDatas.WorldBossContributeType Type { get; set; }
		/// <summary>
		/// RankKey is the only optional property in this request; if omitted it stays null.
		/// </summary>
		[CheckParameter(Optional = true)]
		public string RankKey { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		public UserDatas.RankData[] RankDatas { get; set; }
	}
}

namespace Shared.SeasonEventInfo
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "seasoneventinfo";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		public bool IsEventPointEnabled { get; set; }
		/// <summary>
		/// Rank and the point totals are Int64, wider than the int Score in DumpedRankingData
		/// below.
		/// </summary>
		public Int64 Rank { get; set; }
		public Int64 PrevDayPoint { get; set; }
		public Int64 CurrDayPoint { get; set; }
		public Int64 TotalPoint { get; set; }
		public UserDatas.SeasonEventData SeasonEventData { get; set; }
		public UserDatas.SeasonEventPointRewardData[] PointRewardData { get; set; }
		public UserDatas.SeasonEventRankRewardData[] RankRewardData { get; set; }
	}
}

namespace Shared.GetSeasonEventRankList
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "GetSeasonEventRankList";
		public UserDatas.RankUserType RankType { get; set; }
		/// <summary>
		/// From is an int with no lower bound here.
		/// </summary>
		public int From { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		public UserDatas.RankData[] RankDatas { get; set; }
	}
}

namespace Shared.DumpSeasonEventRank
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "DumpSeasonEventRank";
        /// <summary>
        /// Id, From and Count are unchecked ints, so zero or negative values reach the handler as
        /// sent.
        /// </summary>
        public int Id { get; set; }
		public int From { get; set; }
		public int Count { get; set; }
	}

	/// <summary>
	/// One row of the dumped ranking. Score is an int, so values beyond the int range cannot travel
	/// in this type.
	/// </summary>
	[JsonSerializable]
	public class DumpedRankingData
	{
		public int Rank { get; set; }
        public int Score { get; set; }
        public string LoginId { get; set; }
    }

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public int SeasonEventId { get; set; }
		public string SeasonEventTitle { get; set; }
		/// <summary>
		/// EndDate is a string rather than a DateTime, while RemainSecond is an int count, so the
		/// two forms are not tied together by this type.
		/// </summary>
		public string EndDate { get; set; }
		public int RemainSecond { get; set; }
		public bool IsRewarded { get; set; }		
        public DumpedRankingData[] RankDatas { get; set; }
	}
}

namespace Shared.RegisterAccount
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "registeraccount";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		/// <summary>
		/// Two separate int error fields next to ErrorCode; their values are not defined in this
		/// type.
		/// </summary>
		public int LoginIdError { get; set; }
		public int PasswordError { get; set; }
	}
}

namespace Shared.DeleteAccount
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "deleteaccount";
	    /// <summary>
	    /// A plain int whose allowed values are not listed here.
	    /// </summary>
	    public int RequestType { get; set; }
    }

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}

namespace Shared.RegisterRecommender
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "registerrecommender";
	    /// <summary>
	    /// UserCode is an int, so any code longer than the int range cannot be sent.
	    /// </summary>
	    public int UserCode { get; set; }
    }

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}

namespace Shared.ReviewReward
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "reviewreward";
	    public bool Reviewed { get; set; }
    }

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}

namespace Shared.RewardBoxList
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		/// <summary>
		/// This operation name differs from the namespace name. Clients must send this exact
		/// string, not one derived from the namespace.
		/// </summary>
		public static string ServiceName = "maillist";
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
		public UserDatas.RewardBoxData[] RewardBoxDatas { get; set; }
	}
}

namespace Shared.RewardBoxRemove
{
	[JsonSerializable]
	public class Request : BaseSocketItem.BaseRequest
	{
		public static string ServiceName = "mailremove";
		/// <summary>
		/// MailSeq is a long, unlike the int ids used by the message operations.
		/// </summary>
		public long MailSeq { get; set; }
	}

	[JsonSerializable]
	public class Response : BaseSocketItem.BaseResponse
	{
		public ErrorCode ErrorCode { get; set; }
	}
}
