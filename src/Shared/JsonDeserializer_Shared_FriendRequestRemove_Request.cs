/*
 * Converts a friend-request-remove request between JSON text, an untyped dictionary and
 * FriendRequestRemove.Request. Parsing feeds MiniJSON output into the dictionary overload, which
 * assigns each field through BaseJsonDeserializer. Encoding builds a Dictionary<string,object> and
 * hands it to MiniJSON. The isShorten flag selects single-letter keys for the four mapped
 * properties and must match on both sides, while FriendId, ProcessTimeMs and IsUserRegistered keep
 * their full names either way.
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
	public static class JsonDeserializer_Shared_FriendRequestRemove_Request
	{
        /// <summary>
        /// サービス名取得
        /// </summary>
        /// <returns>The service name.</returns>
        public static string GetServiceName()
		{
			// This class returns the ServiceName declared on FriendRequestRemove.Request; the
			// response converter for the same call returns an empty string.
			return FriendRequestRemove.Request.ServiceName;
		}

        /// <summary>
        /// プロパティ短縮化用ディクショナリ取得
        /// </summary>
        /// <returns>The convert disctionary.</returns>
        /// <param name="isPropertyToShorten">If set to <c>true</c> is property to shorten.</param>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// Each call builds a separate dictionary, so callers may change it without affecting
			// other calls.
			var convertDict = new Dictionary<string, string>();

			// true maps the long name to the short key (LoginId → "L") and false maps back ("L" →
			// LoginId). Only RequestTimeMs, VersionTimeMs, LoginId and SessionId are listed.
			if (isPropertyToShorten)
			{
				// These letters belong to this request type only: in the response converters "R"
				// is ResponseTimeMs and "L" is RequestLatency.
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
        public static bool ParseJsonObject(string jsonString, out FriendRequestRemove.Request deserializedObject, bool isShorten = true)
		{
			// If the JSON top level is an array, number or string, the `as` cast produces null and
			// the branch below rejects it.
			var jsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			// An object with no members also fails. IDictionary derives from ICollection, so this
			// cast cannot produce null once the null check has passed.
			if (jsonObject == null || (jsonObject as ICollection).Count == 0)
			{
				// The out parameter still receives a default request so callers never see an
				// unassigned value next to false.
				deserializedObject = new FriendRequestRemove.Request();
				return false;
			}
			// The dictionary overload has a single return of true, so a call that gets this far
			// reports success.
			return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
		}

        /// <summary>
        /// Dictionary => 変換オブジェクト
        /// </summary>
        /// <returns><c>true</c>, if json object was parsed, <c>false</c> otherwise.</returns>
        /// <param name="dict">Dict.</param>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static bool ParseJsonObject(IDictionary dict, out FriendRequestRemove.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new FriendRequestRemove.Request();

			if (isShorten)
			{
				// FriendId and ProcessTimeMs are looked up by full name in both modes, mirroring
				// the encoder.
				deserializedObject.FriendId = BaseJsonDeserializer.ParseValue<System.String>(dict, "FriendId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(dict, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(dict, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(dict, "IsUserRegistered");
			}
			else
			{
				// In long mode the mapped fields switch to their full names, e.g. "SessionId"
				// instead of "S".
				deserializedObject.FriendId = BaseJsonDeserializer.ParseValue<System.String>(dict, "FriendId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(dict, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(dict, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(dict, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(dict, "IsUserRegistered");
			}

			// Success is reported unconditionally; this method itself checks for no required key.
			return true;
		}

        /// <summary>
        /// 変換オブジェクト => string
        /// </summary>
        /// <returns>The json string.</returns>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static string EncodeJsonString(FriendRequestRemove.Request deserializedObject, bool isShorten = true)
		{
			// A null request comes back as "{}" because the encoder returns an empty dictionary
			// for it.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

        /// <summary>
        /// 変換オブジェクト => Dictionary
        /// </summary>
        /// <returns>The json object.</returns>
        /// <param name="deserializedObject">Deserialized object.</param>
        /// <param name="isShorten">If set to <c>true</c> is shorten.</param>
        public static Dictionary<string,object> EncodeJsonObject(FriendRequestRemove.Request deserializedObject, bool isShorten = true)
		{
			var dict = new Dictionary<string,object>();
			// A null request yields an empty dictionary instead of an exception.
			if (deserializedObject == null)
			{
				return dict;
			}

			if (isShorten)
			{
				// Null strings are not written, so an unset FriendId leaves no "FriendId" key in
				// the output.
				if (deserializedObject.FriendId != null)
				{
					dict.Add("FriendId", deserializedObject.FriendId);
				}
				// Longs are turned into invariant-culture strings. For example, VersionTimeMs 42
				// becomes "V": "42" whatever the current culture.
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
				// The flag is written as "True" or "False".
				dict.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// In this full-name branch the fields, order and null checks are the same as in
				// the short branch; only the key spellings differ.
				if (deserializedObject.FriendId != null)
				{
					dict.Add("FriendId", deserializedObject.FriendId);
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

			// The keys written here match the keys ParseJsonObject reads for the same isShorten.
			return dict;
		}
	}
}
