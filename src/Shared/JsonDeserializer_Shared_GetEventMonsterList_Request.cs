/*
 * Converts a GetEventMonsterList request to and from MiniJSON dictionaries. It uses the same R, V,
 * L, S short keys as the BattleChallengeStart request but has no Index field. The string parser
 * turns JSON text into a dictionary and forwards it to the dictionary parser. EncodeJsonObject
 * builds the dictionary in the other direction and EncodeJsonString serializes it. Both directions
 * take an isShorten flag that must agree, because each mode reads and writes only its own key
 * names.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_Shared_GetEventMonsterList_Request
	{
		public static string GetServiceName()
		{
			return Shared.GetEventMonsterList.Request.ServiceName;
		}
		/// <summary>
		/// Gives the rename table for the four shortened fields in the direction the flag selects.
		/// ProcessTimeMs and IsUserRegistered keep the same key in both modes, so they are not
		/// listed.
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
		public static bool ParseJsonObject(string jsonString,out Shared.GetEventMonsterList.Request deserializedObject, bool isShorten = true)
		{
			// A JSON value that is not an object, or an object with no keys, returns false with an
			// empty request rather than null.
			IDictionary dic = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (dic == null || dic.Count == 0)
			{
				deserializedObject = new Shared.GetEventMonsterList.Request();return false;
			}
			return ParseJsonObject(dic, out deserializedObject,isShorten);
		}
		/// <summary>
		/// Always reports success; missing keys are handled by BaseJsonDeserializer.ParseValue. A
		/// full-name dictionary read here with isShorten true leaves RequestTimeMs, VersionTimeMs,
		/// LoginId and SessionId unread.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.GetEventMonsterList.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GetEventMonsterList.Request();
			if (isShorten)
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true; 
		}
		public static string EncodeJsonString(Shared.GetEventMonsterList.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject,isShorten));
		}
		public static Dictionary<string, object> EncodeJsonObject(Shared.GetEventMonsterList.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dic = new Dictionary<string, object>();
			// A null request encodes as an empty dictionary, which the string parser would later
			// reject.
			if(deserializedObject == null){ return dic; }
			if (isShorten)
			{
				// Values are stored as invariant-culture strings. For example, VersionTimeMs 20
				// becomes "V": "20" and IsUserRegistered true becomes "True".
				dic.Add("R",deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dic.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dic.Add("V",deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// A null LoginId or SessionId is omitted, not written as JSON null.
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
