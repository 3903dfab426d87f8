/*
 * Converts a friend-accept response between JSON text, a parsed dictionary and the typed
 * Shared.FriendAccept.Response, in a shortened or a full key form. Text goes through
 * MiniJSON.Json.Deserialize into the dictionary overload of ParseJsonObject. That overload fills
 * scalars with BaseJsonDeserializer.ParseValue and ParseEnum, the nested FriendInfo with
 * ParseClass and the UpdatedMissionInfos list with ParseArray, handing each nested part to its own
 * type's deserializer with the same isShorten flag. Encoding mirrors this through EncodeJsonObject
 * and EncodeArray before MiniJSON.Json.Serialize. ErrorCode, FriendInfo and IsUserRegistered keep
 * full names in both forms; the other ten fields use the letters GetConvertDictionary lists.
 */
namespace Shared
{
	/// <summary>
	/// Json Deserializer シリアライズされたデータを Object にパースする
	/// </summary>
	public static class JsonDeserializer_Shared_FriendAccept_Response
	{
		/// <summary>
		/// Returns an empty string, whereas the request deserializers return the request type's
		/// ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Builds a new map on each call: true maps full names to letters, and false maps them
		/// back. The letters apply only to this response type. Here L means RequestLatency, while
		/// in the request maps it means LoginId; likewise R means ResponseTimeMs here rather than
		/// RequestTimeMs, so maps from different types must not be mixed. Each branch must keep its
		/// keys distinct, because Dictionary.Add throws on a repeated key.
		/// </summary>
		public static System.Collections.Generic.Dictionary<System.String, System.String> GetConvertDictionary(System.Boolean isPropertyToShorten = true)
		{
			 System.Collections.Generic.Dictionary<System.String, System.String> d = new System.Collections.Generic.Dictionary<System.String, System.String>();
			 if (isPropertyToShorten)
			 {
				 d.Add("ServicePath", "P");
				 d.Add("RequestLatency", "L");
				 d.Add("ProcessDelayMs", "D");
				 d.Add("ProcessTimeMs", "T");
				 d.Add("ResponseTimeMs", "R");
				 d.Add("NeedUpdateAsset", "U");
				 d.Add("BaseErrorCode", "B");
				 d.Add("MessageKey", "K");
				 d.Add("MessageArg", "A");
				 d.Add("UpdatedMissionInfos", "M");
			 }
			 else
			 {
				 d.Add("P", "ServicePath");
				 d.Add("L", "RequestLatency");
				 d.Add("D", "ProcessDelayMs");
				 d.Add("T", "ProcessTimeMs");
				 d.Add("R", "ResponseTimeMs");
				 d.Add("U", "NeedUpdateAsset");
				 d.Add("B", "BaseErrorCode");
				 d.Add("K", "MessageKey");
				 d.Add("A", "MessageArg");
				 d.Add("M", "UpdatedMissionInfos");
			 }
			 return d;
		}
		
		/// <summary>
		/// Returns false, with a new default response, unless the text deserializes to a non-empty
		/// JSON object. Arrays and scalars fail the as-cast, and {} fails the Count check.
		/// </summary>
		public static System.Boolean ParseJsonObject(System.String jsonString, out Shared.FriendAccept.Response deserializedObject, System.Boolean isShorten = true)
		{
			System.Collections.IDictionary d = MiniJSON.Json.Deserialize (jsonString) as System.Collections.IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.FriendAccept.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true and always sets a new response, so absent keys are not reported;
		/// each field takes whatever the BaseJsonDeserializer helper returns for its key.
		/// </summary>
		public static System.Boolean ParseJsonObject(System.Collections.IDictionary d, out Shared.FriendAccept.Response deserializedObject, System.Boolean isShorten = true)
		{
			deserializedObject = new Shared.FriendAccept.Response();
			if (isShorten)
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.FriendAccept.ErrorCode>(d, "ErrorCode");
				// FriendInfo stays under its full key in both branches and is parsed by its own
				// type's ParseJsonObject, passed as a delegate that receives this call's
				// isShorten. The nested part is therefore read in the same mode as the outer
				// object.
				deserializedObject.FriendInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.FriendInfo>(d, "FriendInfo", isShorten
					, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// Each list element is parsed by the UserMissionInfo deserializer with the same
				// isShorten. The list itself sits under M here and under UpdatedMissionInfos in
				// the full branch.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten
					, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.FriendAccept.ErrorCode>(d, "ErrorCode");
				deserializedObject.FriendInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.FriendInfo>(d, "FriendInfo", isShorten
					, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten
					, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}
		
		public static System.String EncodeJsonString(Shared.FriendAccept.Response deserializedObject, System.Boolean isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Numbers and bools become invariant-culture strings. For example, ResponseTimeMs 1200 is
		/// written as "R": "1200", and NeedUpdateAsset true as "U": "True". Both enums are written
		/// through ToString, which gives the member name for a defined value. ServicePath,
		/// MessageKey, MessageArg and FriendInfo are left out when null, while the list key is
		/// always added.
		/// </summary>
		public static System.Collections.Generic.Dictionary<System.String, System.Object> EncodeJsonObject(Shared.FriendAccept.Response deserializedObject, System.Boolean isShorten = true)
		{
			System.Collections.Generic.Dictionary<System.String, System.Object> d = new System.Collections.Generic.Dictionary<System.String, System.Object>();
			// A null response yields an empty dictionary, which EncodeJsonString turns into {}.
			if (deserializedObject == null)
			{
				return d;
			}
			if (isShorten)
			{
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// FriendInfo is encoded by its own type's EncodeJsonObject with the same isShorten
				// and nested under the full FriendInfo key in both forms.
				if(deserializedObject.FriendInfo != null) { d.Add("FriendInfo", JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject(deserializedObject.FriendInfo, isShorten)); }
				if (deserializedObject.ServicePath != null) { d.Add("P", deserializedObject.ServicePath); }
				d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) { d.Add("K", deserializedObject.MessageKey); }
				if (deserializedObject.MessageArg != null) { d.Add("A", deserializedObject.MessageArg); }
				// The list key is added even when UpdatedMissionInfos is null. The value that
				// appears then depends on BaseJsonDeserializer.EncodeArray, which encodes each
				// element with the UserMissionInfo encoder.
				d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.FriendInfo != null) { d.Add("FriendInfo", JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject(deserializedObject.FriendInfo, isShorten)); }
				if (deserializedObject.ServicePath != null) { d.Add("ServicePath", deserializedObject.ServicePath); }
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) { d.Add("MessageKey", deserializedObject.MessageKey); }
				if (deserializedObject.MessageArg != null) { d.Add("MessageArg", deserializedObject.MessageArg); }
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
