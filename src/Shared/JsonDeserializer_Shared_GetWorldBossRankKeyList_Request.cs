/*
 * Converts world-boss rank-key list request objects to and from MiniJSON dictionaries and strings.
 * Callers pick one of two key styles with isShorten: single-letter keys or full property names.
 * The string parser deserializes with MiniJSON and passes a non-empty dictionary to the dictionary
 * parser. The encoder builds a dictionary that EncodeJsonString serializes. GetConvertDictionary
 * maps between the two key styles in either direction, but only for the four fields that have
 * short keys.
 */
namespace Shared
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using ServerConstants = Shared.BaseSocketItem;

	public static class JsonDeserializer_Shared_GetWorldBossRankKeyList_Request
	{
		public static string GetServiceName()
		{
			return Shared.GetWorldBossRankKeyList.Request.ServiceName;
		}

		/// <summary>
		/// Returns a fresh dictionary on each call; the true branch maps full names to short keys
		/// and the false branch is its exact inverse. ProcessTimeMs and IsUserRegistered are absent
		/// because they keep their full names in both styles.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				dic.Add("RequestTimeMs", "R");
				dic.Add("VersionTimeMs", "V");
				dic.Add("LoginId", "L");
				dic.Add("SessionId", "S");
			}
			else
			{
				dic.Add("R", "RequestTimeMs");
				dic.Add("V", "VersionTimeMs");
				dic.Add("L", "LoginId");
				dic.Add("S", "SessionId");
			}

			return dic;
		}

		/// <summary>
		/// Returns false with a default-constructed request when the JSON does not yield a
		/// non-empty dictionary. For example, "{}" from encoding a null request parses to a
		/// dictionary with Count 0 and lands here.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.GetWorldBossRankKeyList.Request deserializedObject, bool isShorten = true)
		{
			System.Collections.IDictionary dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if (dic != null && dic.Count != 0)
			{
				bool ret = ParseJsonObject(dic, out deserializedObject, isShorten);
				return ret;
			}

			deserializedObject = new Shared.GetWorldBossRankKeyList.Request();
			return false;
		}

		/// <summary>
		/// Always returns true, so the only failure signal comes from the string overload. How each
		/// value is read (missing key, wrong type) is left to BaseJsonDeserializer.ParseValue.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.GetWorldBossRankKeyList.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GetWorldBossRankKeyList.Request();
			if(isShorten)
			{
				// In the short style only RequestTimeMs, VersionTimeMs, LoginId and SessionId use
				// letters. ProcessTimeMs and IsUserRegistered are read under full names, matching
				// the encoder below.
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}

			return true;
		}

		public static string EncodeJsonString(Shared.GetWorldBossRankKeyList.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null request yields an empty dictionary rather than an exception. Each branch writes
		/// keys that match the same branch of the parser, so output round-trips only when both
		/// sides use the same isShorten value.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.GetWorldBossRankKeyList.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return d;
			}

			if(isShorten)
			{
				// Numbers and booleans are stored as invariant-culture strings. For example,
				// RequestTimeMs 1500 becomes "1500", and IsUserRegistered true becomes "True".
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// Null strings are left out rather than written as JSON null, so the key is simply
				// absent on the parsing side.
				if (deserializedObject.LoginId != null)
				{
					d.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("S", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("SessionId", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return d;
		}
	}
}
