/*
 * Converts a BattleDataWithLeader to and from JSON through MiniJSON. Parsing reads the "NickName"
 * string and the nested "BattleData" object from a nongeneric dictionary into a new instance.
 * Encoding builds a string-keyed dictionary that MiniJSON serializes. The nested BattleData goes
 * through its own converter class in both directions, and the isShorten flag is passed to it
 * unchanged.
 */
using Shared.DataClass;
using System.Collections.Generic;
using System.Collections;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_BattleDataWithLeader
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// A new, empty map is built on each call and isPropertyToShorten is not read, so this
			// type has no key translations.
			Dictionary<string, string> dic = new Dictionary<string, string>();
			return dic;
		}
		
		public static bool ParseJsonObject(string jsonString, out BattleDataWithLeader deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Any result that is not a JSON object fails the as-cast and becomes null. An empty
			// object {} is rejected as well, so the caller gets false and a default instance
			// instead of an unassigned out value.
			if(d == null || d.Count == 0) {
				deserializedObject = new BattleDataWithLeader();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out BattleDataWithLeader deserializedObject, bool isShorten = true)
		{
			deserializedObject = new BattleDataWithLeader();


			// Both branches read the same keys, so isShorten has an effect only inside the nested
			// BattleData parser.
			if(isShorten) {
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
				deserializedObject.BattleData = BaseJsonDeserializer.ParseClass<BattleData>(d, "BattleData", isShorten, JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject);
			} else {
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
				deserializedObject.BattleData = BaseJsonDeserializer.ParseClass<BattleData>(d, "BattleData", isShorten, JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject);
			}
			return true;
		}
		
		public static string EncodeJsonString(BattleDataWithLeader deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(BattleDataWithLeader deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();
			// A null input encodes as {}, which the string overload of ParseJsonObject then
			// refuses with false.
			if(deserializedObject == null) return d;
			if(isShorten) {
				if(deserializedObject.NickName != null) d.Add("NickName", deserializedObject.NickName);
				if(deserializedObject.BattleData != null) d.Add("BattleData", JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.BattleData, isShorten));
			} else {
				if(deserializedObject.NickName != null) d.Add("NickName", deserializedObject.NickName);
				if(deserializedObject.BattleData != null) d.Add("BattleData", JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.BattleData, isShorten));
			}
			return d;
		}
	}
}
