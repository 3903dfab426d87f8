/*
 * Converts a battle registration Request to and from MiniJSON dictionaries and strings, using
 * either a shortened or a full key form. Decoding goes string → Json.Deserialize → IDictionary →
 * one BaseJsonDeserializer.ParseValue call per field into a fresh Request. Encoding goes the other
 * way: it builds a Dictionary<string, object> whose scalar values are invariant-culture strings,
 * then passes it to Json.Serialize. Only RequestTimeMs, VersionTimeMs, LoginId and SessionId
 * change name between the two forms, and GetConvertDictionary lists exactly those four renames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using Shared;
using Shared.BattleRegisterBattle;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_BattleRegisterBattle_Request
	{
		
		/// <summary>
		/// Returns the ServiceName declared on Request; no instance is needed.
		/// </summary>
		public static string GetServiceName()
		{
			return Request.ServiceName;
		}
		
		/// <summary>
		/// Returns the rename table for the four shortened keys. With isPropertyToShorten true it
		/// maps full name to short letter ("LoginId" → "L"); with false it maps the other way. A
		/// new dictionary is built on every call.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			
			Dictionary<string, string> retV = new Dictionary<string, string>();
			
			if (isPropertyToShorten) {
				
				retV.Add("RequestTimeMs", "R");
				retV.Add("VersionTimeMs", "V");
				retV.Add("LoginId", "L");
				retV.Add("SessionId", "S");
				
			} else {
				
				retV.Add("R", "RequestTimeMs");
				retV.Add("V", "VersionTimeMs");
				retV.Add("L", "LoginId");
				retV.Add("S", "SessionId");
				
			}
			
			return retV;
		}
		
		/// <summary>
		/// Returns false with an empty Request when the text does not deserialize to a dictionary
		/// or the dictionary has no entries; otherwise returns the result of the overload below.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Request deserializedObject, bool isShorten = true)
		{
			var jsonObject = Json.Deserialize(jsonString) as IDictionary;
			
			if (jsonObject == null || jsonObject.Count == 0) {
				deserializedObject = new Request();
				return false;
			}
			
			return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Returns true whenever it completes, whatever keys are present; each field takes whatever
		/// ParseValue yields for its key.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Request();
			
			// In shortened form only the request time, version time, login id and session id are
			// read from one-letter keys. These letters must match EncodeJsonObject and
			// GetConvertDictionary, or a value written under one key is looked up under another.
			if (isShorten) {
				
				deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<Int32>(d, "DeckNo");
				deserializedObject.MonsterNumber = BaseJsonDeserializer.ParseValue<Int32>(d, "MonsterNumber");
				deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<Int32>(d, "ItemNumber");
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<Int32>(d, "Level");
				deserializedObject.DisableOpen = BaseJsonDeserializer.ParseValue<bool>(d, "DisableOpen");
				deserializedObject.DoubleCost = BaseJsonDeserializer.ParseValue<bool>(d, "DoubleCost");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			} else {
				
				deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<Int32>(d, "DeckNo");
				deserializedObject.MonsterNumber = BaseJsonDeserializer.ParseValue<Int32>(d, "MonsterNumber");
				deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<Int32>(d, "ItemNumber");
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<Int32>(d, "Level");
				deserializedObject.DisableOpen = BaseJsonDeserializer.ParseValue<bool>(d, "DisableOpen");
				deserializedObject.DoubleCost = BaseJsonDeserializer.ParseValue<bool>(d, "DoubleCost");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}
		
		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject, so a null Request becomes an empty JSON
		/// object.
		/// </summary>
		public static string EncodeJsonString(Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(Request deserializedObject, bool isShorten = true)
		{
			var retV = new Dictionary<string, object>();
			
			// A null Request yields an empty dictionary rather than an exception.
			if (deserializedObject == null) {
				return retV;
			}
			
			
			if (isShorten) {
				
				// Numbers and booleans are written as invariant-culture strings, independent of
				// the machine's locale. For example, RequestTimeMs 1500 becomes "R": "1500" (or
				// "RequestTimeMs": "1500" in full form), and true becomes "True".
				retV.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture));
				retV.Add("MonsterNumber", deserializedObject.MonsterNumber.ToString(CultureInfo.InvariantCulture));
				retV.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
				retV.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
				retV.Add("DisableOpen", deserializedObject.DisableOpen.ToString(CultureInfo.InvariantCulture));
				retV.Add("DoubleCost", deserializedObject.DoubleCost.ToString(CultureInfo.InvariantCulture));
				retV.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				retV.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				retV.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				
				// A null string is left out entirely rather than written as null, so the output
				// then has no L or S key.
				if (deserializedObject.LoginId != null) {
					retV.Add("L", deserializedObject.LoginId);
				}
				
				if (deserializedObject.SessionId != null) {
					retV.Add("S", deserializedObject.SessionId);
				}
				
				// IsUserRegistered keeps its full name in both forms, matching ParseJsonObject.
				retV.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
				
			} else {
				
				retV.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture));
				retV.Add("MonsterNumber", deserializedObject.MonsterNumber.ToString(CultureInfo.InvariantCulture));
				retV.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
				retV.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
				retV.Add("DisableOpen", deserializedObject.DisableOpen.ToString(CultureInfo.InvariantCulture));
				retV.Add("DoubleCost", deserializedObject.DoubleCost.ToString(CultureInfo.InvariantCulture));
				retV.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				retV.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				retV.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				
				if (deserializedObject.LoginId != null) {
					retV.Add("LoginId", deserializedObject.LoginId);
				}
				
				if (deserializedObject.SessionId != null) {
					retV.Add("SessionId", deserializedObject.SessionId);
				}
				
				retV.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
				
			}
			
			
			return retV;
		}
	}
}
