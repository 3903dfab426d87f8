/*
 * Converts a CheatSummonMonster.Request to and from MiniJSON dictionaries and JSON text. Its four
 * session fields can use either full property names or one-letter keys. Text parsing goes through
 * Json.Deserialize and then the dictionary overload of ParseJsonObject. Encoding builds a
 * dictionary in EncodeJsonObject that EncodeJsonString then serializes. The key table is written
 * out separately in GetConvertDictionary, the parse branches and the encode branches, so all of
 * them must agree.
 */
namespace Shared
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using Json = MiniJSON.Json;
	
	public static class JsonDeserializer_Shared_CheatSummonMonster_Request
	{
		public static string GetServiceName()
		{
			return CheatSummonMonster.Request.ServiceName;
		}

		/// <summary>
		/// Creates a fresh dictionary each time. True maps property names to keys (LoginId to "L");
		/// false inverts that. ProcessTimeMs and IsUserRegistered have no entry because they are
		/// never shortened.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
					convertDictionary.Add("RequestTimeMs", "R");
					convertDictionary.Add("VersionTimeMs", "V");
					convertDictionary.Add("LoginId", "L");
					convertDictionary.Add("SessionId", "S");
			}
			else
			{
					convertDictionary.Add("R", "RequestTimeMs");
					convertDictionary.Add("V", "VersionTimeMs");
					convertDictionary.Add("L", "LoginId");
					convertDictionary.Add("S", "SessionId");
			}
			return convertDictionary;
		}

		/// <summary>
		/// Gives false when the deserialized value is not a dictionary or is empty. The caller
		/// still receives a new default Request, never null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out CheatSummonMonster.Request deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
					deserializedObject = new CheatSummonMonster.Request();
					return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true in every case and fills every field. The isShorten flag selects the key
		/// spelling to look up and must match the sender's choice.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out CheatSummonMonster.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new CheatSummonMonster.Request();

			if (isShorten)
			{
					deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
					// Only the four mapped fields use short keys; ProcessTimeMs and
					// IsUserRegistered keep full names here too.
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

		public static string EncodeJsonString(CheatSummonMonster.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// For a null request the result is an empty dictionary, which serializes to "{}".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(CheatSummonMonster.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> jsonObject = new Dictionary<string,object>();

			if (deserializedObject == null)
			{
				return jsonObject;
			}

			if (isShorten)
			{
					// Numeric fields are written as invariant-culture strings, so a VersionTimeMs
					// of 20000 becomes "20000" regardless of the thread culture.
					jsonObject.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
					// Null LoginId or SessionId leaves the key out rather than storing JSON null.
					if (deserializedObject.LoginId != null)
					{
						jsonObject.Add("L", deserializedObject.LoginId);
					}
					if (deserializedObject.SessionId != null)
					{
						jsonObject.Add("S", deserializedObject.SessionId);
					}
					// The boolean is sent as the text "True" or "False".
					jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
					jsonObject.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
					jsonObject.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
					if (deserializedObject.LoginId != null)
					{
						jsonObject.Add("LoginId", deserializedObject.LoginId);
					}
					if (deserializedObject.SessionId != null)
					{
						jsonObject.Add("SessionId", deserializedObject.SessionId);
					}
					jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return jsonObject;
		}
	}
}
