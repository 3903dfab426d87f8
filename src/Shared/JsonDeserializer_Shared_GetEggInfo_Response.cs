/*
 * Converts a GetEggInfo response between JSON text, a parsed dictionary and the Response object,
 * with one-letter or full-name keys chosen by isShorten. Parsing starts from Json.Deserialize,
 * rejects anything that is not a non-empty object, then fills each field through
 * BaseJsonDeserializer. The two list fields go through the EggData and UserMissionInfo serializers
 * element by element. Encoding walks the same fields in the same order and hands the same
 * isShorten to those nested serializers, so the whole tree uses one key form. A reader must use
 * the same form the writer used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using UnityEngine;
using Shared;
using Shared.DataClass;
using Shared.GetEggInfo;

namespace Shared {
	public static class JsonDeserializer_Shared_GetEggInfo_Response {
		public static string GetServiceName ()
		{
			// Responses carry no service name here; only the request types return one.
			return "";
		}

		/// <summary>
		/// Maps ten response fields to one-letter keys and back. Some letters mean something else
		/// in the request tables: "L" is RequestLatency here but LoginId there, and "R" is
		/// ResponseTimeMs here but RequestTimeMs there. A table from this class must therefore be
		/// used only on response data. ErrorCode, EggDatas and IsUserRegistered keep full names and
		/// are not listed.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			var dic = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				dic.Add ("ServicePath", "P");
				dic.Add ("RequestLatency", "L");
				dic.Add ("ProcessDelayMs", "D");
				dic.Add ("ProcessTimeMs", "T");
				dic.Add ("ResponseTimeMs", "R");
				dic.Add ("NeedUpdateAsset", "U");
				dic.Add ("BaseErrorCode", "B");
				dic.Add ("MessageKey", "K");
				dic.Add ("MessageArg", "A");
				dic.Add ("UpdatedMissionInfos", "M");
			} else {
				dic.Add ("P", "ServicePath");
				dic.Add ("L", "RequestLatency");
				dic.Add ("D", "ProcessDelayMs");
				dic.Add ("T", "ProcessTimeMs");
				dic.Add ("R", "ResponseTimeMs");
				dic.Add ("U", "NeedUpdateAsset");
				dic.Add ("B", "BaseErrorCode");
				dic.Add ("K", "MessageKey");
				dic.Add ("A", "MessageArg");
				dic.Add ("M", "UpdatedMissionInfos");
			}
			return dic;
		}

		public static bool ParseJsonObject (string jsonString, out Shared.GetEggInfo.Response deserializedObject, bool isShorten = true)
		{
			var parsedJsonObjectOrNull = Json.Deserialize (jsonString) as IDictionary;
			if (parsedJsonObjectOrNull == null || parsedJsonObjectOrNull.Count == 0) {
				// Like the request parsers, failure still gives a default Response through the out
				// parameter and returns false.
				deserializedObject = new Shared.GetEggInfo.Response ();
				return false;
			}

			return ParseJsonObject (parsedJsonObjectOrNull, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject (IDictionary d, out Shared.GetEggInfo.Response deserializedObject, bool isShorten = true)
		{
			// Returns true no matter which keys are present; missing or unparsable entries are
			// handled inside the BaseJsonDeserializer helpers.
			deserializedObject = new Shared.GetEggInfo.Response();

			// common interface
			if (isShorten) {
				// Both enums are read with ParseEnum, matching the encoder, which writes them with
				// ToString().
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GetEggInfo.ErrorCode>(d, "ErrorCode");
				// isShorten is forwarded so each EggData element is read with the same key form as
				// the outer object.
				deserializedObject.EggDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.EggData>(d, "EggDatas", isShorten, JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				// ProcessTimeMs is "T" in responses, while the request classes keep ProcessTimeMs
				// unshortened, so the same property has different keys in the two directions.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			} else {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GetEggInfo.ErrorCode>(d, "ErrorCode");
				deserializedObject.EggDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.EggData>(d, "EggDatas", isShorten, JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString (Shared.GetEggInfo.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}
		/// <summary>
		/// A null response returns an empty dictionary, which EncodeJsonString serializes as an
		/// empty JSON object.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject (Shared.GetEggInfo.Response deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return d;
			}

			// common interface
			if (isShorten) {
				// Enum ToString writes the member name, for example an ErrorCode member named X
				// becomes "X", and ParseEnum reads that name back.
				d.Add ("ErrorCode", deserializedObject.ErrorCode.ToString ());
				// The list is encoded by the EggData serializer with the same isShorten, and the
				// key is added whether or not the list is null; what EncodeArray returns for null
				// is up to BaseJsonDeserializer.
				d.Add ("EggDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EggData>(deserializedObject.EggDatas, isShorten, JsonDeserializer_Shared_DataClass_EggData.EncodeJsonObject));
				if (deserializedObject.ServicePath != null) {
					d.Add ("P", deserializedObject.ServicePath);
				}
				// Longs and the boolean are stored as invariant-culture strings, such as 250 as
				// "250" and true as "True".
				d.Add ("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add ("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				d.Add ("B", deserializedObject.BaseErrorCode.ToString ());
				// Null ServicePath, MessageKey and MessageArg values are omitted, not written as
				// null, so the key is simply absent on the wire.
				if (deserializedObject.MessageKey != null) {
					d.Add ("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					d.Add ("A", deserializedObject.MessageArg);
				}
				d.Add ("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				// IsUserRegistered keeps its full name even in short form, because
				// GetConvertDictionary has no entry for it.
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				d.Add ("ErrorCode", deserializedObject.ErrorCode.ToString ());
				d.Add ("EggDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EggData>(deserializedObject.EggDatas, isShorten, JsonDeserializer_Shared_DataClass_EggData.EncodeJsonObject));
				if (deserializedObject.ServicePath != null) {
					d.Add ("ServicePath", deserializedObject.ServicePath);
				}
				d.Add ("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add ("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add ("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				d.Add ("BaseErrorCode", deserializedObject.BaseErrorCode.ToString ());
				if (deserializedObject.MessageKey != null) {
					d.Add ("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					d.Add ("MessageArg", deserializedObject.MessageArg);
				}
				d.Add ("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}
	}

}
