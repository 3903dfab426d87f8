/*
 * Converts Shared.BattleEliteOpen.Response objects to and from MiniJSON maps and strings, in
 * short-key or full-key form. Parsing goes from text through MiniJSON to a map, then field by
 * field through BaseJsonDeserializer. Nested BattleDataTransfer and BattleHostInfo objects and the
 * UpdatedMissionInfos list are handed to their own converter classes, with the same isShorten
 * flag. Encoding mirrors this: nested objects and the list are built by those converters'
 * EncodeJsonObject. Because ten properties change key between the forms, writer and reader must
 * agree on the flag, and the flag also carries down into nested payloads.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

using Shared;
using Shared.BattleEliteOpen;

namespace Shared {
	public static class JsonDeserializer_Shared_BattleEliteOpen_Response {

		/// <summary>
		/// Returns string.Empty here, whereas the request converters return their type's
		/// ServiceName.
		/// </summary>
		public static string GetServiceName () {
			return string.Empty;
		}

		/// <summary>
		/// Ten properties get one-letter keys. These letters are specific to this response: "L" is
		/// RequestLatency and "R" is ResponseTimeMs, while the request converters use "L" for
		/// LoginId and "R" for RequestTimeMs. ErrorCode, BattleDataTransfer, BattleHostInfo and
		/// IsUserRegistered are left out because they keep full names.
		/// </summary>
		public static Dictionary<string,string> GetConvertDictionary (bool isPropertyToShorten = true) {
			Dictionary<string,string> picked2OriginalPropertyName = new Dictionary<string,string> ();
			// Each letter is used once in each direction, so the Add calls never meet a duplicate
			// key.
			if (isPropertyToShorten) {
				picked2OriginalPropertyName.Add ("ServicePath", "P");
				picked2OriginalPropertyName.Add ("RequestLatency", "L");
				picked2OriginalPropertyName.Add ("ProcessDelayMs", "D");
				picked2OriginalPropertyName.Add ("ProcessTimeMs", "T");
				picked2OriginalPropertyName.Add ("ResponseTimeMs", "R");
				picked2OriginalPropertyName.Add ("NeedUpdateAsset", "U");
				picked2OriginalPropertyName.Add ("BaseErrorCode", "B");
				picked2OriginalPropertyName.Add ("MessageKey", "K");
				picked2OriginalPropertyName.Add ("MessageArg", "A");
				picked2OriginalPropertyName.Add ("UpdatedMissionInfos", "M");
			} else {
				picked2OriginalPropertyName.Add ("P", "ServicePath");
				picked2OriginalPropertyName.Add ("L", "RequestLatency");
				picked2OriginalPropertyName.Add ("D", "ProcessDelayMs");
				picked2OriginalPropertyName.Add ("T", "ProcessTimeMs");
				picked2OriginalPropertyName.Add ("R", "ResponseTimeMs");
				picked2OriginalPropertyName.Add ("U", "NeedUpdateAsset");
				picked2OriginalPropertyName.Add ("B", "BaseErrorCode");
				picked2OriginalPropertyName.Add ("K", "MessageKey");
				picked2OriginalPropertyName.Add ("A", "MessageArg");
				picked2OriginalPropertyName.Add ("M", "UpdatedMissionInfos");
			}
			return picked2OriginalPropertyName;
		}

		/// <summary>
		/// Returns false with a fresh default Response, not null, when the text does not become a
		/// non-empty map. For example, "{}" returns false without reading any field.
		/// </summary>
		public static bool ParseJsonObject (string jsonString, out Shared.BattleEliteOpen.Response deserializedObject, bool isShorten = true)
		{
			// Anything other than a map, such as a JSON list, fails the as-cast and becomes null.
			IDictionary jsonMap = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
			if (jsonMap == null || jsonMap.Count == 0) {
				deserializedObject = new Shared.BattleEliteOpen.Response ();
				return false;
			} else {
				return ParseJsonObject (jsonMap, out deserializedObject, isShorten);
			}
		}

		/// <summary>
		/// Always returns true after filling every field. Absent or mistyped keys are handled by
		/// the BaseJsonDeserializer helpers, not here.
		/// </summary>
		public static bool ParseJsonObject (IDictionary d, out Shared.BattleEliteOpen.Response deserializedObject, bool isShorten = true)
		{
			// Created before the branch so every field has a target regardless of isShorten.
			deserializedObject = new Shared.BattleEliteOpen.Response ();
			// ErrorCode, the two nested classes and IsUserRegistered use the same key in both
			// branches. The other ten fields switch between one-letter and full keys. isShorten is
			// also passed into ParseClass and ParseArray, so a nested object written in full-key
			// form cannot be read with a true flag.
			if (isShorten) {
				//
				// enum
				//
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum <Shared.BattleEliteOpen.ErrorCode>(d, "ErrorCode");
				//
				// class
				//
				deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass <Shared.DataClass.BattleDataTransfer>(d, "BattleDataTransfer", isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject);
				//
				// class
				//
				deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass <Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
				//
				// POD string
				//
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue <string>(d, "P");
				//
				// POD long
				//
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue <long>(d, "L");
				//
				// POD long
				//
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue <long>(d, "D");
				//
				// POD long
				//
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue <long>(d, "T");
				//
				// POD long
				//
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue <long>(d, "R");
				//
				// POD bool
				//
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue <bool>(d, "U");
				//
				// enum
				//
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum <Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				//
				// POD string
				//
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue <string>(d, "K");
				//
				// POD string
				//
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue <string>(d, "A");
				//
				// ListMap
				//
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray <Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				//
				// POD bool
				//
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue <bool>(d, "IsUserRegistered");
			} else {
				//
				// enum
				//
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum <Shared.BattleEliteOpen.ErrorCode>(d, "ErrorCode");
				//
				// class
				//
				deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass <Shared.DataClass.BattleDataTransfer>(d, "BattleDataTransfer", isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject);
				//
				// class
				//
				deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass <Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
				//
				// POD string
				//
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue <string>(d, "ServicePath");
				//
				// POD long
				//
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue <long>(d, "RequestLatency");
				//
				// POD long
				//
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue <long>(d, "ProcessDelayMs");
				//
				// POD long
				//
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue <long>(d, "ProcessTimeMs");
				//
				// POD long
				//
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue <long>(d, "ResponseTimeMs");
				//
				// POD bool
				//
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue <bool>(d, "NeedUpdateAsset");
				//
				// enum
				//
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum <Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				//
				// POD string
				//
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue <string>(d, "MessageKey");
				//
				// POD string
				//
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue <string>(d, "MessageArg");
				//
				// ListMap
				//
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray <Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				//
				// POD bool
				//
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue <bool>(d, "IsUserRegistered");
			}
			// True here means only that a map was supplied; it says nothing about which keys it
			// held.
			return true;
		}


		/// <summary>
		/// Serializes the map from EncodeJsonObject; a null response becomes an empty JSON object.
		/// </summary>
		public static string EncodeJsonString (Shared.BattleEliteOpen.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		/// <summary>
		/// Builds the map in the same field order as the parser reads it. Longs and bools become
		/// invariant-culture strings: ResponseTimeMs 250 becomes "250" and NeedUpdateAsset false
		/// becomes "False". Enums are written with ToString, which gives the member name, or the
		/// number as text if the value matches no named member.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject (Shared.BattleEliteOpen.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> jsonObject = new Dictionary<string, object>();
			// Returning an empty map here also covers the nested converters, which call back into
			// this pattern with the same null handling.
			if (deserializedObject == null) {
				return jsonObject;
			}
			// With isShorten true, ProcessTimeMs 40 is written as "T": "40"; the else branch
			// writes "ProcessTimeMs": "40". Nested objects and list items are encoded with the
			// same flag.
			if (isShorten) {
				//
				// enum
				//
				jsonObject.Add ("ErrorCode", deserializedObject.ErrorCode.ToString ());
				//
				// Class
				//
				if (deserializedObject.BattleDataTransfer != null) {
					// A null nested object is omitted rather than written as JSON null. Otherwise
					// its map comes from its own converter, using the same isShorten value.
					jsonObject.Add ("BattleDataTransfer", JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject (deserializedObject.BattleDataTransfer, isShorten));
				}
				//
				// Class
				//
				if (deserializedObject.BattleHostInfo != null) {
					// The same null rule applies to BattleHostInfo, so a reader can see this key
					// absent.
					jsonObject.Add ("BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject (deserializedObject.BattleHostInfo, isShorten));
				}
				//
				// POD string
				//
				if (deserializedObject.ServicePath != null) {
					// Null strings such as ServicePath, MessageKey and MessageArg are left out of
					// the map.
					jsonObject.Add ("P", deserializedObject.ServicePath);
				}
				//
				// POD long
				//
				jsonObject.Add ("L", deserializedObject.RequestLatency.ToString (CultureInfo.InvariantCulture));
				//
				// POD long
				//
				jsonObject.Add ("D", deserializedObject.ProcessDelayMs.ToString (CultureInfo.InvariantCulture));
				//
				// POD long
				//
				jsonObject.Add ("T", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
				//
				// POD long
				//
				jsonObject.Add ("R", deserializedObject.ResponseTimeMs.ToString (CultureInfo.InvariantCulture));
				//
				// POD bool
				//
				jsonObject.Add ("U", deserializedObject.NeedUpdateAsset.ToString (CultureInfo.InvariantCulture));
				//
				// enum
				//
				jsonObject.Add ("B", deserializedObject.BaseErrorCode.ToString ());
				//
				// POD string
				//
				if (deserializedObject.MessageKey != null) {
					// MessageKey and MessageArg are skipped independently, so either can be
					// present without the other.
					jsonObject.Add ("K", deserializedObject.MessageKey);
				}
				//
				// POD string
				//
				if (deserializedObject.MessageArg != null) {
					jsonObject.Add ("A", deserializedObject.MessageArg);
				}
				//
				// ListMap
				//
				jsonObject.Add ("M", BaseJsonDeserializer.EncodeArray <Shared.DataClass.UserMissionInfo> (deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				//
				// POD bool
				//
				jsonObject.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
			} else {
				//
				// enum
				//
				jsonObject.Add ("ErrorCode", deserializedObject.ErrorCode.ToString ());
				//
				// Class
				//
				if (deserializedObject.BattleDataTransfer != null) {
					jsonObject.Add ("BattleDataTransfer", JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject (deserializedObject.BattleDataTransfer, isShorten));
				}
				//
				// Class
				//
				if (deserializedObject.BattleHostInfo != null) {
					jsonObject.Add ("BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject (deserializedObject.BattleHostInfo, isShorten));
				}
				//
				// POD string
				//
				if (deserializedObject.ServicePath != null) {
					// Full-name branch: the same null-string rule as the short branch, under the
					// full key.
					jsonObject.Add ("ServicePath", deserializedObject.ServicePath);
				}
				//
				// POD long
				//
				jsonObject.Add ("RequestLatency", deserializedObject.RequestLatency.ToString (CultureInfo.InvariantCulture));
				//
				// POD long
				//
				jsonObject.Add ("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString (CultureInfo.InvariantCulture));
				//
				// POD long
				//
				jsonObject.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
				//
				// POD long
				//
				jsonObject.Add ("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString (CultureInfo.InvariantCulture));
				//
				// POD bool
				//
				jsonObject.Add ("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString (CultureInfo.InvariantCulture));
				//
				// enum
				//
				jsonObject.Add ("BaseErrorCode", deserializedObject.BaseErrorCode.ToString ());
				//
				// POD string
				//
				if (deserializedObject.MessageKey != null) {
					// The full-key MessageKey and MessageArg entries follow the same independent
					// null checks as "K" and "A".
					jsonObject.Add ("MessageKey", deserializedObject.MessageKey);
				}
				//
				// POD string
				//
				if (deserializedObject.MessageArg != null) {
					// Unlike the strings and nested objects, UpdatedMissionInfos is added below
					// without a null check. Whatever EncodeArray returns for the list is stored.
					jsonObject.Add ("MessageArg", deserializedObject.MessageArg);
				}
				//
				// ListMap
				//
				jsonObject.Add ("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray <Shared.DataClass.UserMissionInfo> (deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				//
				// POD bool
				//
				jsonObject.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
			}
			// The finished map holds plain strings, nested maps and the array result, ready for
			// MiniJSON.Json.Serialize in EncodeJsonString.
			return jsonObject;
		}
	}

}
