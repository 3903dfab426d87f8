/*
 * Converts friend-request-list request and response objects to and from JSON dictionaries handled
 * by MiniJSON, in either a shortened key form or a full-property-name form chosen by a boolean
 * flag. Decoding runs from a JSON string to an IDictionary, then reads each field through
 * BaseJsonDeserializer helpers; encoding builds a Dictionary<string, object> and hands it to
 * MiniJSON for serialization. The shortened names each parse and encode branch uses match the
 * pairs returned by GetConvertDictionary for the same type. Nested lists are delegated to the
 * FriendRequestInfo and UserMissionInfo converters, which receive the same flag.
 */
#pragma warning disable 109
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Shared
{
	/// <summary>
	/// Request-side converter, where only the four fields listed in GetConvertDictionary get
	/// one-letter keys and all other fields keep their property names in both modes.
	/// </summary>
	public static class JsonDeserializer_Shared_FriendRequestList_Request
	{
		/// <summary>
		/// Reads the service name from the request type itself, unlike the response converter,
		/// which reports an empty name.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.FriendRequestList.Request.ServiceName;
		}

		/// <summary>
		/// Builds a new dictionary on each call, so callers may modify the result freely. With true
		/// it maps property name to short key (RequestTimeMs to R); with false it gives the inverse
		/// (R to RequestTimeMs). The keys are unique in each direction, so Add never throws here.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			// These letters are specific to the request; in the response mapping L and R stand for
			// other fields, so the two tables must not be mixed.
			if(isPropertyToShorten){
				dic.Add("RequestTimeMs", "R");
				dic.Add("VersionTimeMs", "V");
				dic.Add("LoginId", "L");
				dic.Add("SessionId", "S");
			}else{
				dic.Add("R", "RequestTimeMs");
				dic.Add("V", "VersionTimeMs");
				dic.Add("L", "LoginId");
				dic.Add("S", "SessionId");
			}
			return dic;
		}

		/// <summary>
		/// A false return still provides a freshly constructed request in the out parameter, so
		/// callers always receive a non-null object and must check the return value to tell real
		/// data apart from defaults.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.FriendRequestList.Request deserializedObject, bool isShorten = true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Input that does not deserialize to a dictionary, or that gives an empty object such
			// as "{}", is rejected here before any field lookup.
			if(d == null || d.Count == 0) { 
				deserializedObject = new Shared.FriendRequestList.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// The object is created before any field is read, so every property not found in the
		/// dictionary keeps whatever value the helper returns for it. This overload always reports
		/// success, so only the string overload can return false.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.FriendRequestList.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.FriendRequestList.Request();
			// In the shortened branch only R, V, L and S differ from the full branch; Type,
			// ProcessTimeMs and IsUserRegistered use the same key in both.
			if(isShorten){
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.FriendRequestList.RequestType>(d, "Type");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}else{
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.FriendRequestList.RequestType>(d, "Type");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			// No field-level outcome changes the result; a dictionary with unrelated keys still
			// returns true.
			return true;
		}

		/// <summary>
		/// Composes EncodeJsonObject with MiniJSON serialization. A null request encodes to "{}",
		/// which the string overload of ParseJsonObject then reports as false.
		/// </summary>
		public static string EncodeJsonString(Shared.FriendRequestList.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Numbers and booleans are stored as invariant-culture strings rather than as JSON numbers
		/// or booleans, and enums are stored by name through ToString.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.FriendRequestList.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();

			// A null input yields an empty dictionary instead of an exception.
			if(deserializedObject == null) { return d; }
			if(isShorten){
				d.Add("Type", deserializedObject.Type.ToString());
				// Using the invariant culture keeps the text free of locale separators; for
				// example, a RequestTimeMs of 1500 is always written as "1500".
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// A null string is left out of the output instead of being written as a JSON null,
				// so decoding sees the key as absent.
				if(deserializedObject.LoginId != null){
					d.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null){
					d.Add("S", deserializedObject.SessionId);
				}
				// Boolean.ToString produces "True" or "False" with a capital letter, and that text
				// is what goes into the JSON.
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}else{
				d.Add("Type", deserializedObject.Type.ToString());
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null){
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null){
					d.Add("SessionId", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}
	}

	/// <summary>
	/// Response-side converter. Besides the ten base response fields, it handles an error code and
	/// a list of friend request entries, and both keep their full names in either mode.
	/// </summary>
	public static class JsonDeserializer_Shared_FriendRequestList_Response
	{
		/// <summary>
		/// Returns an empty string instead of a service name, so callers that need the name must
		/// take it from the request converter.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Maps the ten shared response fields to single letters. L here means RequestLatency and R
		/// means ResponseTimeMs, which clashes with the request table, so each type's table applies
		/// only to that type.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			if(isPropertyToShorten){
				dic.Add("ServicePath", "P");
				dic.Add("RequestLatency", "L");
				dic.Add("ProcessDelayMs", "D");
				dic.Add("ProcessTimeMs", "T");
				dic.Add("ResponseTimeMs", "R");
				dic.Add("NeedUpdateAsset", "U");
				dic.Add("BaseErrorCode", "B");
				dic.Add("MessageKey", "K");
				dic.Add("MessageArg", "A");
				dic.Add("UpdatedMissionInfos", "M");
			}else{
				dic.Add("P", "ServicePath");
				dic.Add("L", "RequestLatency");
				dic.Add("D", "ProcessDelayMs");
				dic.Add("T", "ProcessTimeMs");
				dic.Add("R", "ResponseTimeMs");
				dic.Add("U", "NeedUpdateAsset");
				dic.Add("B", "BaseErrorCode");
				dic.Add("K", "MessageKey");
				dic.Add("A", "MessageArg");
				dic.Add("M", "UpdatedMissionInfos");
			}
			return dic;
		}

		/// <summary>
		/// Works like the request overload: input that is not a dictionary, or an empty one, gives
		/// a default response and false.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.FriendRequestList.Response deserializedObject, bool isShorten = true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0) { 
				deserializedObject = new Shared.FriendRequestList.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Creates the response first and fills it field by field; the return value is always true
		/// once a dictionary is supplied.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.FriendRequestList.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.FriendRequestList.Response();
			// ErrorCode, FriendRequestInfoList and IsUserRegistered are read under their full
			// names here too; only the base fields switch to letters.
			if(isShorten){
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.FriendRequestList.ErrorCode>(d, "ErrorCode");
				// isShorten is passed to the element parser, so each FriendRequestInfo inside the
				// list is decoded using the same key form as the outer object.
				deserializedObject.FriendRequestInfoList = BaseJsonDeserializer.ParseArray<Shared.DataClass.FriendRequestInfo>(d, "FriendRequestInfoList", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.FriendRequestInfo>(JsonDeserializer_Shared_DataClass_FriendRequestInfo.ParseJsonObject));
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// Mission entries sit under "M" in this branch and under "UpdatedMissionInfos" in
				// the other, and each element is parsed in the matching mode.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}else{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.FriendRequestList.ErrorCode>(d, "ErrorCode");
				deserializedObject.FriendRequestInfoList = BaseJsonDeserializer.ParseArray<Shared.DataClass.FriendRequestInfo>(d, "FriendRequestInfoList", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.FriendRequestInfo>(JsonDeserializer_Shared_DataClass_FriendRequestInfo.ParseJsonObject));
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			// The result does not reflect whether the nested lists or enum values were found.
			return true;
		}

		public static string EncodeJsonString(Shared.FriendRequestList.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Builds keys that mirror ParseJsonObject's branches, so encoding with a flag and then
		/// parsing with the same flag uses the same key names.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.FriendRequestList.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();

			// A null response produces an empty dictionary, which serializes to "{}".
			if(deserializedObject == null) { return d; }
			if(isShorten){
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// The friend request list is always added, even when it is null, and its encoded
				// form comes from EncodeArray with the same shortening flag.
				d.Add("FriendRequestInfoList", BaseJsonDeserializer.EncodeArray<Shared.DataClass.FriendRequestInfo>(deserializedObject.FriendRequestInfoList, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.FriendRequestInfo>(JsonDeserializer_Shared_DataClass_FriendRequestInfo.EncodeJsonObject)));
				// Only string fields are skipped when null; the numeric, boolean and enum fields
				// are always written.
				if(deserializedObject.ServicePath != null){
					d.Add("P", deserializedObject.ServicePath);
				}
				// Latency and timing values are written as invariant-culture text, so a latency of
				// 42 is stored as "42".
				d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null){
					d.Add("K", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null){
					d.Add("A", deserializedObject.MessageArg);
				}
				// The mission list is always written under "M", encoded element by element through
				// the UserMissionInfo converter.
				d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}else{
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("FriendRequestInfoList", BaseJsonDeserializer.EncodeArray<Shared.DataClass.FriendRequestInfo>(deserializedObject.FriendRequestInfoList, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.FriendRequestInfo>(JsonDeserializer_Shared_DataClass_FriendRequestInfo.EncodeJsonObject)));
				if(deserializedObject.ServicePath != null){
					d.Add("ServicePath", deserializedObject.ServicePath);
				}
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null){
					d.Add("MessageKey", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null){
					d.Add("MessageArg", deserializedObject.MessageArg);
				}
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
