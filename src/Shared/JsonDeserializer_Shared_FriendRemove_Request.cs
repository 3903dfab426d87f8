/*
 * Converts a friend-remove request between JSON text, a key/value dictionary and the typed
 * FriendRemove.Request. The isShorten flag chooses between short keys ("R", "V", "L", "S") and
 * full property names. The string overload parses with MiniJSON and passes the resulting
 * dictionary to the dictionary overload, which fills each field through BaseJsonDeserializer.
 * EncodeJsonString runs the reverse path through EncodeJsonObject and MiniJSON, and both
 * directions must use the same flag for the keys to match.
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
	public static class JsonDeserializer_Shared_FriendRemove_Request
	{
        /// <summary>
        /// サービス名取得
        /// </summary>
        /// <returns>The service name.</returns>
        public static string GetServiceName()
		{
			// Unlike the response converters, which return an empty string, a request reports the
			// ServiceName declared on FriendRemove.Request.
			return FriendRemove.Request.ServiceName;
		}

        /// <summary>
        /// プロパティ短縮化用ディクショナリ取得
        /// </summary>
        /// <returns>The convert disctionary.</returns>
        /// <param name="isPropertyToShorten">If set to <c>true</c> is property to shorten.</param>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// A new map is built on each call, so edits made by one caller do not reach the next.
			var convertDict = new Dictionary<string, string>();

			// With true the map goes from property name to short key; with false it goes the other
			// way. RequestId, ProcessTimeMs and IsUserRegistered appear in neither direction and
			// always travel under their full names.
			if (isPropertyToShorten)
			{
				// For this request "R" means RequestTimeMs and "L" means LoginId. The response
				// converters reuse those letters for ResponseTimeMs and RequestLatency, so the
				// maps cannot be swapped between message types.
				convertDict.Add ("RequestTimeMs", "R");
				convertDict.Add ("VersionTimeMs", "V");
				convertDict.Add ("LoginId", "L");
				convertDict.Add ("SessionId", "S");
			}
			else
			{
				convertDict.Add ("R", "RequestTimeMs");
				convertDict.Add ("V", "VersionTimeMs");
				convertDict.Add ("L", "LoginId");
				convertDict.Add ("S", "SessionId");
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
        public static bool ParseJsonObject(string jsonString, out FriendRemove.Request deserializedObject, bool isShorten = true)
		{
			// JSON whose top level is not an object, such as an array or a number, becomes null
			// through the `as` cast and is rejected below.
			var jsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			// Empty objects are rejected too. The caller then gets false plus a
			// default-constructed request, because the out parameter must be assigned before
			// returning.
			if (jsonObject == null || (jsonObject as ICollection).Count == 0)
			{
				deserializedObject = new FriendRemove.Request();
				return false;
			}
			// The dictionary overload only ever returns true, so from here the result is true.
			return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
		}

        /// <summary>
        /// Dictionary => 変換オブジェクト
        /// </summary>
        /// <returns><c>true</c>, if json object was parsed, <c>false</c> otherwise.</returns>
        /// <param name="dict">Dict.</param>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static bool ParseJsonObject(IDictionary dict, out FriendRemove.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new FriendRemove.Request();

			if (isShorten)
			{
				// RequestId and ProcessTimeMs are read by full name even in short mode, which
				// mirrors how EncodeJsonObject writes them.
				deserializedObject.RequestId = BaseJsonDeserializer.ParseValue<System.String>(dict, "RequestId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(dict, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(dict, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(dict, "IsUserRegistered");
			}
			else
			{
				// In long-name mode every field is read under its property name, e.g.
				// "VersionTimeMs" instead of "V".
				deserializedObject.RequestId = BaseJsonDeserializer.ParseValue<System.String>(dict, "RequestId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(dict, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(dict, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(dict, "IsUserRegistered");
			}

			// No key is checked for presence here, so true only means a non-empty object reached
			// this method.
			return true;
		}

        /// <summary>
        /// 変換オブジェクト => string
        /// </summary>
        /// <returns>The json string.</returns>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static string EncodeJsonString(FriendRemove.Request deserializedObject, bool isShorten = true)
		{
			// A null request encodes to "{}", since EncodeJsonObject returns an empty dictionary
			// for it.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

        /// <summary>
        /// 変換オブジェクト => Dictionary
        /// </summary>
        /// <returns>The json object.</returns>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static Dictionary<string,object> EncodeJsonObject(FriendRemove.Request deserializedObject, bool isShorten = true)
		{
			var dict = new Dictionary<string,object>();
			// Null input gives an empty dictionary instead of an exception.
			if (deserializedObject == null)
			{
				return dict;
			}

			if (isShorten)
			{
				// A null string is skipped rather than stored, so a request without a RequestId
				// has no "RequestId" key at all.
				if (deserializedObject.RequestId != null)
				{
					dict.Add("RequestId", deserializedObject.RequestId);
				}
				// Times are written as invariant-culture strings. For example, RequestTimeMs 1700
				// becomes "R": "1700", independent of the current culture.
				dict.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dict.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dict.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					dict.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					dict.Add("S", deserializedObject.SessionId);
				}
				// A bool always renders as "True" or "False".
				dict.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// The long-name branch uses the same fields and null rules, but spells out every
				// key, e.g. "RequestTimeMs" for "R".
				if (deserializedObject.RequestId != null)
				{
					dict.Add("RequestId", deserializedObject.RequestId);
				}
				dict.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dict.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dict.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					dict.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					dict.Add("SessionId", deserializedObject.SessionId);
				}
				dict.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			// The keys written here match those ParseJsonObject reads for the same isShorten
			// value.
			return dict;
		}
	}
}
