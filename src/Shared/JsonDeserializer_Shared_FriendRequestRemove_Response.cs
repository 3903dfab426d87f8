/*
 * Converts a friend-request-remove response between JSON text, an untyped dictionary and
 * FriendRequestRemove.Response, both ways. On the parse path MiniJSON output goes to the
 * dictionary overload, which assigns every field through the BaseJsonDeserializer helpers. On the
 * encode path a Dictionary<string,object> is built and serialized by MiniJSON. isShorten picks
 * single-letter keys or full names and must be the same on both ends. The mission-info list
 * delegates to the UserMissionInfo converter with that flag, so nested elements share the outer
 * key style.
 */
#pragma warning disable 0219, 0612, 0618, 1591, 0169, 168, 219
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using Shared;

namespace Shared
{
    /// <summary>
    ///  解析クラス
    /// </summary>
	public static class JsonDeserializer_Shared_FriendRequestRemove_Response
	{
        /// <summary>
        /// サービス名取得
        /// </summary>
        /// <returns>The service name.</returns>
        public static string GetServiceName()
		{
			// Responses have no service name, so this returns an empty string, unlike the request
			// converters.
			return string.Empty;
		}

        /// <summary>
        /// プロパティ短縮化用ディクショナリ取得
        /// </summary>
        /// <returns>The convert disctionary.</returns>
        /// <param name="isPropertyToShorten">If set to <c>true</c> is property to shorten.</param>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// Each call creates its own map; changes made to one returned map do not reach later
			// callers.
			var convertDict = new Dictionary<string, string>();

			// The short direction maps property → letter (ProcessDelayMs → "D") and the long
			// direction maps letter → property ("D" → ProcessDelayMs). Each letter appears once
			// per direction, so Add never meets a duplicate.
			if (isPropertyToShorten)
			{
				// ErrorCode and IsUserRegistered are in neither map and use their full names in
				// both modes. Letters such as "R" (ResponseTimeMs here, RequestTimeMs in requests)
				// mean different things in other message types.
				convertDict.Add ("ServicePath", "P");
				convertDict.Add ("RequestLatency", "L");
				convertDict.Add ("ProcessDelayMs", "D");
				convertDict.Add ("ProcessTimeMs", "T");
				convertDict.Add ("ResponseTimeMs", "R");
				convertDict.Add ("NeedUpdateAsset", "U");
				convertDict.Add ("BaseErrorCode", "B");
				convertDict.Add ("MessageKey", "K");
				convertDict.Add ("MessageArg", "A");
				convertDict.Add ("UpdatedMissionInfos", "M");
			}
			else
			{
				convertDict.Add ("P", "ServicePath");
				convertDict.Add ("L", "RequestLatency");
				convertDict.Add ("D", "ProcessDelayMs");
				convertDict.Add ("T", "ProcessTimeMs");
				convertDict.Add ("R", "ResponseTimeMs");
				convertDict.Add ("U", "NeedUpdateAsset");
				convertDict.Add ("B", "BaseErrorCode");
				convertDict.Add ("K", "MessageKey");
				convertDict.Add ("A", "MessageArg");
				convertDict.Add ("M", "UpdatedMissionInfos");
			}

			return convertDict;
		}

        /// <summary>
        /// string => 変換オブジェクト
        /// </summary>
        /// <returns><c>true</c>, if json object was parsed, <c>false</c> otherwise.</returns>
        /// <param name="jsonString">Json string.</param>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static bool ParseJsonObject(string jsonString, out FriendRequestRemove.Response deserializedObject, bool isShorten = true)
		{
			// The `as` cast turns a top-level JSON array, number or string into null, which is
			// then treated as a failure.
			var jsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			// An object with no members is a failure too. The ICollection cast always succeeds
			// here because IDictionary derives from ICollection.
			if (jsonObject == null || (jsonObject as ICollection).Count == 0)
			{
				// The caller still gets a usable default response next to false, since the out
				// parameter must be assigned.
				deserializedObject = new FriendRequestRemove.Response();
				return false;
			}
			// The result here is always true, the only value the dictionary overload returns.
			return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
		}

        /// <summary>
        /// Dictionary => 変換オブジェクト
        /// </summary>
        /// <returns><c>true</c>, if json object was parsed, <c>false</c> otherwise.</returns>
        /// <param name="dict">Dict.</param>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static bool ParseJsonObject(IDictionary dict, out FriendRequestRemove.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new FriendRequestRemove.Response();

			// Short keys here match what EncodeJsonObject writes in short mode, e.g. "T" for
			// ProcessTimeMs and "U" for NeedUpdateAsset. ErrorCode and IsUserRegistered use full
			// names in both branches.
			if (isShorten)
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<FriendRequestRemove.ErrorCode>(dict, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(dict, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(dict, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(dict, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(dict, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(dict, "A");
				// Passing isShorten on lets each UserMissionInfo element be read with the same key
				// style as the enclosing response.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(dict, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(dict, "IsUserRegistered");
			}
			else
			{
				// The long-name branch reads the same fields in the same order, with keys spelled
				// out, e.g. "BaseErrorCode" instead of "B".
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<FriendRequestRemove.ErrorCode>(dict, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(dict, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(dict, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(dict, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(dict, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(dict, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(dict, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(dict, "IsUserRegistered");
			}

			// Nothing is checked for presence here; true just means a non-empty object made it
			// this far.
			return true;
		}

        /// <summary>
        /// 変換オブジェクト => string
        /// </summary>
        /// <returns>The json string.</returns>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static string EncodeJsonString(FriendRequestRemove.Response deserializedObject, bool isShorten = true)
		{
			// A null response serializes to "{}", since the encoder returns an empty dictionary
			// for null.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

        /// <summary>
        /// 変換オブジェクト => Dictionary
        /// </summary>
        /// <returns>The json object.</returns>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static Dictionary<string,object> EncodeJsonObject(FriendRequestRemove.Response deserializedObject, bool isShorten = true)
		{
			var dict = new Dictionary<string,object>();
			// Null input returns an empty dictionary rather than throwing.
			if (deserializedObject == null)
			{
				return dict;
			}

			if (isShorten)
			{
				// Both enums are written by member name via ToString(), so renaming a member
				// alters the text on the wire.
				dict.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// ServicePath, MessageKey and MessageArg are written only when not null. A missing
				// string shows up as an absent key, not as JSON null.
				if (deserializedObject.ServicePath != null)
				{
					dict.Add("P", deserializedObject.ServicePath);
				}
				// The four timing values go out as invariant-culture strings. For example,
				// ProcessDelayMs 250 becomes "D": "250" regardless of culture.
				dict.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dict.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dict.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dict.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				// bool.ToString gives "True" or "False" regardless of the provider passed.
				dict.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				dict.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					dict.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					dict.Add("A", deserializedObject.MessageArg);
				}
				// The mission list is added under "M" with no null check. The UserMissionInfo
				// encoder handles each element with the same isShorten.
				dict.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dict.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// The full-name branch matches the short one in order and null handling; only the
				// keys are spelled out.
				dict.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.ServicePath != null)
				{
					dict.Add("ServicePath", deserializedObject.ServicePath);
				}
				dict.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dict.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dict.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dict.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				dict.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				dict.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					dict.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					dict.Add("MessageArg", deserializedObject.MessageArg);
				}
				dict.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dict.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			// The keys in the returned dictionary are exactly those ParseJsonObject looks for
			// under the same isShorten.
			return dict;
		}
	}
}
