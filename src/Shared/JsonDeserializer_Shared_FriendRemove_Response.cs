/*
 * Converts the friend-removal response to and from MiniJSON dictionaries in either a shortened or
 * a full-name key form. Decoding deserializes a JSON string, rejects results that are not
 * dictionaries or are empty, and then reads each field through BaseJsonDeserializer; encoding
 * writes the fields into a Dictionary<string, object> for serialization. The base response fields
 * use the same one-letter keys as the other response converters, while ErrorCode, FriendId and
 * IsUserRegistered always keep their full names. Mission entries are passed to the UserMissionInfo
 * converter in the same mode.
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
	/// Converter for the friend-removal response; its field set is the shared response base plus an
	/// error code and a removed friend's identifier.
	/// </summary>
	public static class JsonDeserializer_Shared_FriendRemove_Response
	{
		/// <summary>
		/// Returns an empty string, as the other response converters do.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns a new table on each call; true maps property names to letters and false gives
		/// the inverse. FriendId does not appear in it because that field is never shortened.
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
		/// Always provides a constructed response through the out parameter; false means the JSON
		/// was not a dictionary or was an empty object, and the fields then hold constructor
		/// defaults.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.FriendRemove.Response deserializedObject, bool isShorten = true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0) { 
				deserializedObject = new Shared.FriendRemove.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Reads every field from the dictionary and returns true whatever keys are present, so a
		/// dictionary with no known keys still counts as success.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.FriendRemove.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.FriendRemove.Response();
			if(isShorten){
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.FriendRemove.ErrorCode>(d, "ErrorCode");
				// FriendId is looked up under its full name in both branches, so shortened and
				// full payloads share this key.
				deserializedObject.FriendId = BaseJsonDeserializer.ParseValue<System.String>(d, "FriendId");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// The flag is passed to the mission element parser so that nested entries use the
				// same key form as this object.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}else{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.FriendRemove.ErrorCode>(d, "ErrorCode");
				deserializedObject.FriendId = BaseJsonDeserializer.ParseValue<System.String>(d, "FriendId");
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
			// Success here only means a dictionary was supplied; individual field lookups do not
			// affect it.
			return true;
		}

		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject; a null response becomes "{}", which the
		/// string parser rejects with false.
		/// </summary>
		public static string EncodeJsonString(Shared.FriendRemove.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Key names in each branch mirror the parse branches, so a round trip with the same flag
		/// reads back every field written.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.FriendRemove.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();

			// A null response produces an empty dictionary instead of throwing.
			if(deserializedObject == null) { return d; }
			if(isShorten){
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// A null FriendId is omitted rather than written as JSON null, as are null path
				// and message strings.
				if(deserializedObject.FriendId != null){
					d.Add("FriendId", deserializedObject.FriendId);
				}
				if(deserializedObject.ServicePath != null){
					d.Add("P", deserializedObject.ServicePath);
				}
				// Numeric fields are written as invariant-culture strings, so a ResponseTimeMs of
				// 2000 becomes "2000" regardless of locale.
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
				// The mission list is always added under "M", even when null, using the element
				// encoder in the same mode.
				d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				// The boolean is written as the text "True" or "False" instead of a JSON boolean.
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}else{
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.FriendId != null){
					d.Add("FriendId", deserializedObject.FriendId);
				}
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
