/*
 * Converts Ping requests and responses between objects and MiniJSON dictionaries or strings, using
 * full-name or one-letter keys chosen by the isShorten flag. Both classes follow the same path:
 * EncodeJsonString serializes what EncodeJsonObject builds, and the string overload of
 * ParseJsonObject deserializes the text and delegates to the IDictionary overload. Only the names
 * listed by each class's GetConvertDictionary are shortened. The two maps reuse letters with
 * different meanings, so R and L stand for request time and login id in a request but for response
 * time and latency in a response. A payload must be read by the class and flag that wrote it.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Shared;
using Shared.DataClass;

namespace Shared {
	//=============================================================================
	// JsonDeserializer_Shared_Ping_Request class
	//=============================================================================
	public static class JsonDeserializer_Shared_Ping_Request
	{	
		#region GetServiceName

		/// <summary>
		/// Unlike the response classes, the request reports the service name defined on
		/// Shared.Ping.Request.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.Ping.Request.ServiceName;
		}
		#endregion

		#region GetConvertDictionary

		/// <summary>
		/// Returns a new map on each call between the four request fields and their letters, full
		/// to short when isPropertyToShorten is true and short to full otherwise. ProcessTimeMs and
		/// IsUserRegistered are not listed, which is why both keep full keys in the branches below.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> toConvert = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				toConvert.Add("RequestTimeMs", "R");
				toConvert.Add("VersionTimeMs", "V");
				toConvert.Add("LoginId", "L");
				toConvert.Add("SessionId", "S");
			}
			else {
				toConvert.Add("R", "RequestTimeMs");
				toConvert.Add("V", "VersionTimeMs");
				toConvert.Add("L", "LoginId");
				toConvert.Add("S", "SessionId");
			}
			return toConvert;
		}
		#endregion

		#region ParseJsonObject

		/// <summary>
		/// Text whose deserialized result is not a dictionary, or is an empty one, gives false and
		/// a new default Request; anything else is passed to the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.Ping.Request deserializedObject, bool isShorten = true)
		{
			var dic = Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0) {
				deserializedObject = new Shared.Ping.Request();
				return false;
			}
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}
		/// <summary>
		/// Always returns true, since keys absent from d do not make it fail. The shortened branch
		/// still looks up ProcessTimeMs and IsUserRegistered by full name, matching
		/// EncodeJsonObject.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.Ping.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.Ping.Request();
			if (isShorten) {
				// R here is RequestTimeMs, while in the response class the same letter carries
				// ResponseTimeMs.
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}
		#endregion

		#region EncodeJsonString

		/// <summary>
		/// A null request serializes as an empty object because EncodeJsonObject returns an empty
		/// dictionary for it.
		/// </summary>
		public static string EncodeJsonString(Shared.Ping.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		#endregion

		#region EncodeJsonObject

		/// <summary>
		/// The Int64 fields are written as invariant-culture strings, so a RequestTimeMs of 1700
		/// becomes "1700" in any culture, and IsUserRegistered becomes "True" or "False". A null
		/// LoginId or SessionId is left out instead of written as null. The letters used must stay
		/// the same as those in the shortened branch of ParseJsonObject and in
		/// GetConvertDictionary.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.Ping.Request deserializedObject, bool isShorten = true)
		{
			var o = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return o;
			}

			if (isShorten == true) {
				o.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				o.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				o.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
					o.Add("L", deserializedObject.LoginId);
				if (deserializedObject.SessionId != null)
					o.Add("S", deserializedObject.SessionId);
				o.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				o.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				o.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				o.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
					o.Add("LoginId", deserializedObject.LoginId);
				if (deserializedObject.SessionId != null)
					o.Add("SessionId", deserializedObject.SessionId);
				o.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return o;
		}
		#endregion
	}
	//=============================================================================
	// JsonDeserializer_Shared_Ping_Response class
	//=============================================================================
	public static class JsonDeserializer_Shared_Ping_Response
	{	
		#region GetServiceName

		/// <summary>
		/// Returns an empty name, as the order receipt response does.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		#endregion

		#region GetConvertDictionary

		/// <summary>
		/// Builds the same ten mappings as the order receipt response map, creating a new
		/// dictionary on each call. Here R means ResponseTimeMs and L means RequestLatency, unlike
		/// in the request map above.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> toConvert = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				toConvert.Add("ServicePath", "P");
				toConvert.Add("RequestLatency", "L");
				toConvert.Add("ProcessDelayMs", "D");
				toConvert.Add("ProcessTimeMs", "T");
				toConvert.Add("ResponseTimeMs", "R");
				toConvert.Add("NeedUpdateAsset", "U");
				toConvert.Add("BaseErrorCode", "B");
				toConvert.Add("MessageKey", "K");
				toConvert.Add("MessageArg", "A");
				toConvert.Add("UpdatedMissionInfos", "M");
			}
			else {
				toConvert.Add("P", "ServicePath");
				toConvert.Add("L", "RequestLatency");
				toConvert.Add("D", "ProcessDelayMs");
				toConvert.Add("T", "ProcessTimeMs");
				toConvert.Add("R", "ResponseTimeMs");
				toConvert.Add("U", "NeedUpdateAsset");
				toConvert.Add("B", "BaseErrorCode");
				toConvert.Add("K", "MessageKey");
				toConvert.Add("A", "MessageArg");
				toConvert.Add("M", "UpdatedMissionInfos");
			}
			return toConvert;
		}
		#endregion

		#region ParseJsonObject

		/// <summary>
		/// Returns false with a new default Response if the text does not deserialize to a
		/// non-empty dictionary.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.Ping.Response deserializedObject, bool isShorten = true)
		{
			var dic = Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0) {
				deserializedObject = new Shared.Ping.Response();
				return false;
			}
			return ParseJsonObject(dic, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true. Pong and IsUserRegistered are not in the convert map, so both
		/// branches read them under their full names, while the other fields switch key by
		/// isShorten. The mission list parser gets the same flag for its entries.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.Ping.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.Ping.Response();
			if (isShorten) {
				deserializedObject.Pong = BaseJsonDeserializer.ParseValue<string>(d, "Pong");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.Pong = BaseJsonDeserializer.ParseValue<string>(d, "Pong");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		#endregion

		#region EncodeJsonString

		/// <summary>
		/// Serializes the output of EncodeJsonObject; the reader must use the same isShorten value
		/// to find the keys.
		/// </summary>
		public static string EncodeJsonString(Shared.Ping.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		#endregion

		#region EncodeJsonObject

		/// <summary>
		/// Pong, ServicePath, MessageKey and MessageArg are added only when not null. Numbers and
		/// NeedUpdateAsset go in as invariant-culture strings (a ProcessDelayMs of 25 becomes "25"
		/// and true becomes "True"), BaseErrorCode goes in by enum name, and the mission list goes
		/// through EncodeArray with the same flag.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.Ping.Response deserializedObject, bool isShorten = true)
		{
			var o = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return o;
			}

			// The shortened branch swaps only the ten mapped names for their letters. A field
			// added to one branch needs its twin in the other and, if it is to be shortened, an
			// entry in GetConvertDictionary.
			if (isShorten == true) {
				if (deserializedObject.Pong != null)
					o.Add("Pong", deserializedObject.Pong);
				if (deserializedObject.ServicePath != null)
					o.Add("P", deserializedObject.ServicePath);
				o.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				o.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				o.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				o.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				o.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				o.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
					o.Add("K", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null)
					o.Add("A", deserializedObject.MessageArg);
				o.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				o.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				if (deserializedObject.Pong != null)
					o.Add("Pong", deserializedObject.Pong);
				if (deserializedObject.ServicePath != null)
					o.Add("ServicePath", deserializedObject.ServicePath);
				o.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				o.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				o.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				o.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				o.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				o.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
					o.Add("MessageKey", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null)
					o.Add("MessageArg", deserializedObject.MessageArg);
				o.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				o.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return o;
		}
		#endregion
	}
}
