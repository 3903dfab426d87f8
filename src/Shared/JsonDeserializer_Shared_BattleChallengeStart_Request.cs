/*
 * Converts a BattleChallengeStart request to and from the loose dictionary form that MiniJSON
 * reads and writes. A flag picks one of two key schemes: short keys (R, V, L, S) or full property
 * names. Text goes into the string overload of ParseJsonObject, which passes the parsed dictionary
 * to the dictionary overload. Output goes the other way: EncodeJsonObject builds the dictionary
 * and EncodeJsonString serializes it. No state is kept between calls, but the flag must match on
 * both ends, because each mode reads only its own keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_Shared_BattleChallengeStart_Request
	{
		public static string GetServiceName()
		{
			return Shared.BattleChallengeStart.Request.ServiceName;
		}
		/// <summary>
		/// Returns the rename table for the four shortened fields: long-to-short when the flag is
		/// true, short-to-long otherwise. Index, ProcessTimeMs and IsUserRegistered are not listed
		/// because their keys are the same in both modes.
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
			else {
				dic.Add("R", "RequestTimeMs");
				dic.Add("V", "VersionTimeMs");
				dic.Add("L", "LoginId");
				dic.Add("S", "SessionId");
			}
			return dic;
		}
		public static bool ParseJsonObject(string jsonString,out Shared.BattleChallengeStart.Request deserializedObject, bool isShorten = true)
		{
			// Input that does not deserialize to a dictionary, such as an array or a bare value,
			// fails the 'as' cast and becomes null. Null and an empty object both return false
			// with a default-constructed request, so the out value is never null.
			IDictionary dic = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.BattleChallengeStart.Request();return false;
			}
			return ParseJsonObject(dic, out deserializedObject,isShorten);
		}
		/// <summary>
		/// Always returns true and does not check which keys are present; missing values are left
		/// to BaseJsonDeserializer.ParseValue. Short mode reads only R, V, L and S, so a full-name
		/// dictionary parsed with isShorten true leaves those four fields unread.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.BattleChallengeStart.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.BattleChallengeStart.Request();
			if (isShorten)
			{
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else {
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
		public static string EncodeJsonString(Shared.BattleChallengeStart.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject,isShorten));
		}
		public static Dictionary<string, object> EncodeJsonObject(Shared.BattleChallengeStart.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dic = new Dictionary<string, object>();
			// A null request encodes as an empty dictionary, which serializes to {}, and the
			// string parser then rejects {} with false.
			if(deserializedObject == null){ return dic; }
			if (isShorten)
			{
				// Numbers and booleans are stored as invariant-culture strings, not JSON numbers
				// or true/false. For example, RequestTimeMs 1500 becomes "R": "1500" and
				// IsUserRegistered true becomes "True", whatever the machine's locale.
				dic.Add("Index",deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				dic.Add("R",deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dic.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dic.Add("V",deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// A null string is left out rather than written as null, so its key is simply
				// absent.
				if(deserializedObject.LoginId != null)
				{
					dic.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					dic.Add("S", deserializedObject.SessionId);
				}
				dic.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				dic.Add("Index",deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				dic.Add("RequestTimeMs",deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dic.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dic.Add("VersionTimeMs",deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
				{
					dic.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					dic.Add("SessionId", deserializedObject.SessionId);
				}
				dic.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dic; 
		}
	}
}
