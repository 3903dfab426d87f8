/*
 * Converts Shared.DataClass.WebSocketBattleEndChallenge to and from JSON through MiniJSON. Parsing
 * goes from text to a dictionary to a new object. The nested BattleReward and the Data list are
 * handed to the BattleReward and UserChallengeRuleData converters through
 * BaseJsonDeserializer.ParseClass and ParseArray. Encoding walks the same fields back into a
 * dictionary by calling those converters' EncodeJsonObject. The isShorten flag is passed unchanged
 * to every nested call, so one flag is used across the whole tree.
 */
using System;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_WebSocketBattleEndChallenge
	{
		public static string GetServiceName()
		{
			return String.Empty;
		}
		
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convert_dics = new Dictionary<string, string>();
			
			return convert_dics;
		}
		
		/// <summary>
		/// Returns false with a new default object when the text is not a JSON object or the object
		/// has no entries. Otherwise it returns the result of the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketBattleEndChallenge deserializedObject, bool isShorten = true)
		{
			System.Collections.IDictionary dictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			
			if(dictionary == null || dictionary.Count == 0)
			{
				deserializedObject = new Shared.DataClass.WebSocketBattleEndChallenge();
				return false;
			}

			return ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// The out object is built before any key is read, so it is always assigned, and the method
		/// returns true whatever the keys hold. Both branches read the same key names, and
		/// isShorten matters only because it is forwarded to the nested parsers.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.WebSocketBattleEndChallenge deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.WebSocketBattleEndChallenge();

			if(isShorten == true)
			{
				// Type is read through ParseEnum as a BattleResultType rather than through
				// ParseValue.
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BattleResultType>(d, "Type"); //BattleResultType
				deserializedObject.MissionIndex = BaseJsonDeserializer.ParseValue<int>(d, "MissionIndex"); //Int32
				deserializedObject.BattleReward = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleReward>(d, "BattleReward", isShorten, JsonDeserializer_Shared_DataClass_BattleReward.ParseJsonObject); //BattleReward
				// Each element of the Data list is converted by the UserChallengeRuleData parser
				// passed in here.
				deserializedObject.Data = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserChallengeRuleData>(d, "Data", isShorten, JsonDeserializer_Shared_DataClass_UserChallengeRuleData.ParseJsonObject); //[UserChallengeRuleData]
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId"); //String
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId"); //String
			}
			else
			{
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BattleResultType>(d, "Type"); //BattleResultType
				deserializedObject.MissionIndex = BaseJsonDeserializer.ParseValue<int>(d, "MissionIndex"); //Int32
				deserializedObject.BattleReward = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleReward>(d, "BattleReward", isShorten, JsonDeserializer_Shared_DataClass_BattleReward.ParseJsonObject); //BattleReward
				deserializedObject.Data = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserChallengeRuleData>(d, "Data", isShorten, JsonDeserializer_Shared_DataClass_UserChallengeRuleData.ParseJsonObject); //[UserChallengeRuleData]
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId"); //String
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId"); //String
			}

			return true;
		}
		
		public static string EncodeJsonString(Shared.DataClass.WebSocketBattleEndChallenge deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// A null input gives an empty dictionary. Otherwise each field key is added at most once,
		/// since Dictionary.Add would throw on a repeated key.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketBattleEndChallenge deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			
			if (deserializedObject == null)
			{
				return d;
			}

			if(isShorten == true)
			{
				// The enum is written with ToString(), which gives the member name for a defined
				// value and the number as text for any other value.
				d.Add("Type", deserializedObject.Type.ToString()); //BattleResultType
				// MissionIndex is written as an invariant-culture string, so 3 becomes "3" in the
				// JSON.
				d.Add("MissionIndex", deserializedObject.MissionIndex.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
				// BattleReward is added only when it is not null, so a missing reward leaves no
				// key. Data is passed to EncodeArray without a null test, and its key is always
				// added.
				if(deserializedObject.BattleReward != null) { d.Add("BattleReward", JsonDeserializer_Shared_DataClass_BattleReward.EncodeJsonObject(deserializedObject.BattleReward, isShorten)); } //BattleReward
				d.Add("Data", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserChallengeRuleData>(deserializedObject.Data, isShorten, JsonDeserializer_Shared_DataClass_UserChallengeRuleData.EncodeJsonObject)); //[UserChallengeRuleData]
				// A null LoginId or TargetLoginId is left out of the output rather than written as
				// null.
				if(deserializedObject.LoginId != null) { d.Add("LoginId", deserializedObject.LoginId); } //String
				if(deserializedObject.TargetLoginId != null) { d.Add("TargetLoginId", deserializedObject.TargetLoginId); } //String
			}
			else
			{
				d.Add("Type", deserializedObject.Type.ToString()); //BattleResultType
				d.Add("MissionIndex", deserializedObject.MissionIndex.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
				if(deserializedObject.BattleReward != null) { d.Add("BattleReward", JsonDeserializer_Shared_DataClass_BattleReward.EncodeJsonObject(deserializedObject.BattleReward, isShorten)); } //BattleReward
				d.Add("Data", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserChallengeRuleData>(deserializedObject.Data, isShorten, JsonDeserializer_Shared_DataClass_UserChallengeRuleData.EncodeJsonObject)); //[UserChallengeRuleData]
				if(deserializedObject.LoginId != null) { d.Add("LoginId", deserializedObject.LoginId); } //String
				if(deserializedObject.TargetLoginId != null) { d.Add("TargetLoginId", deserializedObject.TargetLoginId); } //String
			}
			
			return d;
		}
	}
}
