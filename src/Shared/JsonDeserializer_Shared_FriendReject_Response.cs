/*
 * Converts a friend-reject response between JSON text, a loosely typed dictionary and the typed
 * FriendReject.Response object, in both directions. Parsing runs string → MiniJSON dictionary →
 * field-by-field assignment through the BaseJsonDeserializer helpers. Encoding runs object →
 * Dictionary<string,object> → MiniJSON text. One isShorten flag picks between one-letter keys and
 * full property names, so both directions must use the same value for the keys to line up. The
 * mission-info list is handed to the UserMissionInfo converter with that same flag, so nested
 * entries follow the same key style.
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
	public static class JsonDeserializer_Shared_FriendReject_Response
	{
        /// <summary>
        /// サービス名取得
        /// </summary>
        /// <returns>The service name.</returns>
        public static string GetServiceName()
		{
			// Responses report no service name, so callers get an empty string; the request
			// converters return their Request.ServiceName instead.
			return string.Empty;
		}

        /// <summary>
        /// プロパティ短縮化用ディクショナリ取得
        /// </summary>
        /// <returns>The convert disctionary.</returns>
        /// <param name="isPropertyToShorten">If set to <c>true</c> is property to shorten.</param>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// A new map is built on each call, so a caller that edits the returned dictionary does
			// not change what later calls return.
			var convertDict = new Dictionary<string, string>();

			// With true the map goes from property name to short key (ServicePath → "P"); with
			// false it is the exact reverse ("P" → ServicePath). Keys are distinct in each
			// direction, so Add never meets a duplicate.
			if (isPropertyToShorten)
			{
				// Only these ten properties are abbreviated. ErrorCode and IsUserRegistered are in
				// neither map and keep their full names, matching the parse and encode methods
				// below. Here "R" is ResponseTimeMs and "L" is RequestLatency, while the request
				// converters use those letters for RequestTimeMs and LoginId, so a map only fits
				// its own message type.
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
        public static bool ParseJsonObject(string jsonString, out FriendReject.Response deserializedObject, bool isShorten = true)
		{
			// The `as` cast yields null whenever the top level of the JSON is not an object, for
			// example an array or a bare number, so such input falls into the failure branch
			// below.
			var jsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			// IDictionary already is an ICollection, so the cast cannot fail once the null check
			// passes. An empty object such as "{}" is rejected just like text that does not parse.
			if (jsonObject == null || (jsonObject as ICollection).Count == 0)
			{
				// The out parameter must be set on every path, so the caller still gets a
				// default-constructed response together with false.
				deserializedObject = new FriendReject.Response();
				return false;
			}
			// From here the result is whatever the dictionary overload returns, and that overload
			// only returns true.
			return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
		}

        /// <summary>
        /// Dictionary => 変換オブジェクト
        /// </summary>
        /// <returns><c>true</c>, if json object was parsed, <c>false</c> otherwise.</returns>
        /// <param name="dict">Dict.</param>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static bool ParseJsonObject(IDictionary dict, out FriendReject.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new FriendReject.Response();

			// In short mode the reader expects the keys that EncodeJsonObject writes in short
			// mode, e.g. "P" for ServicePath and "L" for RequestLatency. ErrorCode and
			// IsUserRegistered are read by full name in both branches.
			if (isShorten)
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<FriendReject.ErrorCode>(dict, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(dict, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(dict, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(dict, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(dict, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(dict, "A");
				// isShorten is passed down so that every mission-info element is read with the
				// same key style as this object.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(dict, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(dict, "IsUserRegistered");
			}
			else
			{
				// This is the long-name branch. It reads the same fields in the same order, with
				// every key spelled out, e.g. "ResponseTimeMs" instead of "R".
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<FriendReject.ErrorCode>(dict, "ErrorCode");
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

			// This method never returns false and adds no check of its own for missing keys. A
			// true result only shows that a non-empty JSON object reached it.
			return true;
		}

        /// <summary>
        /// 変換オブジェクト => string
        /// </summary>
        /// <returns>The json string.</returns>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static string EncodeJsonString(FriendReject.Response deserializedObject, bool isShorten = true)
		{
			// Because EncodeJsonObject returns an empty dictionary for null, a null response
			// serializes to "{}" instead of failing.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

        /// <summary>
        /// 変換オブジェクト => Dictionary
        /// </summary>
        /// <returns>The json object.</returns>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static Dictionary<string,object> EncodeJsonObject(FriendReject.Response deserializedObject, bool isShorten = true)
		{
			var dict = new Dictionary<string,object>();
			// A null response gives an empty dictionary rather than an exception.
			if (deserializedObject == null)
			{
				return dict;
			}

			if (isShorten)
			{
				// Enum values are written by member name through ToString(), and ParseEnum reads
				// back from the same key. Renaming an enum member therefore changes the text that
				// is sent.
				dict.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// A null string is left out entirely rather than written as JSON null, so on the
				// way back that key is simply absent.
				if (deserializedObject.ServicePath != null)
				{
					dict.Add("P", deserializedObject.ServicePath);
				}
				// Numbers are written as strings formatted with the invariant culture. For
				// example, 1500 becomes "1500" with no group separators, whatever the current
				// thread culture.
				dict.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dict.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dict.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dict.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				// bool.ToString gives "True" or "False" whichever format provider is passed.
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
				// The mission list is added under "M" unconditionally, with no null check like the
				// ones on the string fields. Each element is encoded by the UserMissionInfo
				// converter with the same isShorten.
				dict.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dict.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// This long-name branch has the same order and null handling as the short branch,
				// but every key is the full property name.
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

			// The keys in this dictionary are the ones ParseJsonObject reads for the same
			// isShorten value.
			return dict;
		}
	}
}
