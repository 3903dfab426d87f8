/*
 * Converts the battle-challenge-info request between JSON text, a MiniJSON dictionary and the
 * Request object, with four keys either shortened to single letters or written as full property
 * names. The string parser decodes text and then defers to the dictionary parser, while the
 * encoder builds a dictionary that EncodeJsonString serializes. Both ends must use the same
 * isShorten value for the keys to line up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared.BattleChallengeInfo;
using Shared.DataClass;
using Shared.BaseSocketItem;

namespace Shared
{
	public static class JsonDeserializer_Shared_BattleChallengeInfo_Request
	{
		/// <summary>
		/// Returns the ServiceName declared on the Request type, whereas the response converters
		/// return an empty string.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.BattleChallengeInfo.Request.ServiceName;
		}

		/// <summary>
		/// Maps the four shortened property names to their letters, or the letters back to names
		/// when false. Index, ProcessTimeMs and IsUserRegistered are not in the map and keep full
		/// keys. Here L is LoginId and R is RequestTimeMs, while the response maps use them for
		/// RequestLatency and ResponseTimeMs, so a map only fits its own type.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var result = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				result.Add("RequestTimeMs", "R");
				result.Add("VersionTimeMs", "V");
				result.Add("LoginId", "L");
				result.Add("SessionId", "S");
			} else {
				result.Add("R", "RequestTimeMs");
				result.Add("V", "VersionTimeMs");
				result.Add("L", "LoginId");
				result.Add("S", "SessionId");
			}
			return result;
		}

		/// <summary>
		/// Gives false and an empty Request when the text is not a non-empty JSON object; otherwise
		/// it returns the dictionary overload's result.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.BattleChallengeInfo.Request deserializedObject, bool isShorten = true)
		{
			var d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0) {
				deserializedObject = new Shared.BattleChallengeInfo.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true after reading every field with the key set that isShorten selects.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.BattleChallengeInfo.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.BattleChallengeInfo.Request();
			if (isShorten) {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				// ProcessTimeMs keeps its full key in the short form as well, like Index and
				// IsUserRegistered.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.BattleChallengeInfo.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null Request yields an empty dictionary. Numbers and the bool are stored as
		/// invariant-culture strings, so VersionTimeMs 42 becomes "42". LoginId and SessionId are
		/// left out when null, so no JSON null is written for them.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.BattleChallengeInfo.Request deserializedObject, bool isShorten = true)
		{
			var result = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return result;
			}
			if (isShorten) {
				result.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				result.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				result.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				result.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					result.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					result.Add("S", deserializedObject.SessionId);
				}
				result.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			} else {
				result.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				result.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				result.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				result.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) {
					result.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null) {
					result.Add("SessionId", deserializedObject.SessionId);
				}
				result.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return result;
		}
	}
}
