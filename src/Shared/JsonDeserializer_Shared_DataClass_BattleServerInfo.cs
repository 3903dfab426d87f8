/*
 * Converts a BattleServerInfo, which holds a ServerIp string and an int ServerIndex, to and from
 * JSON through MiniJSON dictionaries. The string overload of ParseJsonObject rejects input that is
 * not an object, or is empty, with false. Otherwise it hands the dictionary to the dictionary
 * overload. EncodeJsonString wraps EncodeJsonObject in MiniJSON.Json.Serialize.
 */
using Shared.DataClass;
using System.Collections.Generic;
using System.Collections;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_BattleServerInfo
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			return dic;
		}
		
		public static bool ParseJsonObject(string jsonString, out BattleServerInfo deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Empty or non-object input returns false plus a default instance, so the out value is
			// always assigned.
			if(d == null || d.Count == 0) {
				deserializedObject = new BattleServerInfo();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out BattleServerInfo deserializedObject, bool isShorten = true)
		{
			deserializedObject = new BattleServerInfo();


			if(isShorten) {
				deserializedObject.ServerIp = BaseJsonDeserializer.ParseValue<string>(d, "ServerIp");
				// This method returns true for any dictionary, even one lacking both keys, and the
				// two branches read the same keys.
				deserializedObject.ServerIndex = BaseJsonDeserializer.ParseValue<int>(d, "ServerIndex");
			} else {
				deserializedObject.ServerIp = BaseJsonDeserializer.ParseValue<string>(d, "ServerIp");
				deserializedObject.ServerIndex = BaseJsonDeserializer.ParseValue<int>(d, "ServerIndex");
			}
			return true;
		}
		
		public static string EncodeJsonString(BattleServerInfo deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(BattleServerInfo deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			if(deserializedObject == null) return d;
			if(isShorten) {
				// A null ServerIp is left out, while ServerIndex is always written as a string, so
				// an index of 3 becomes "3" rather than the number 3.
				if(deserializedObject.ServerIp != null) d.Add("ServerIp", deserializedObject.ServerIp);
				d.Add("ServerIndex", deserializedObject.ServerIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
			} else {
				if(deserializedObject.ServerIp != null) d.Add("ServerIp", deserializedObject.ServerIp);
				d.Add("ServerIndex", deserializedObject.ServerIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
