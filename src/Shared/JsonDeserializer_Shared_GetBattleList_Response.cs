/*
 * Converts a battle-list response between its typed form, the dictionary MiniJSON reads and
 * writes, and JSON text, using either of two key styles. With isShorten true, the ten common
 * response fields travel under one-letter keys. These are the service path, the timings, the asset
 * flag, the base error code, the message key and argument, and the mission updates. ErrorCode, the
 * battle fields and IsUserRegistered keep their full names in both styles. Parsing runs text to
 * dictionary to object, and encoding runs the other way. Nested battle and mission data go to
 * their own converters with the same isShorten, so one message never mixes key styles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_GetBattleList_Response
	{
		/// <summary>
		/// Yields an empty string for this response type, whereas the report-list request converter
		/// returns its Request class's ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Builds a fresh map between full property names and one-letter keys: true gives
		/// full-to-short and false gives short-to-full. Only the ten common fields appear, so a
		/// lookup for ErrorCode, a battle field or IsUserRegistered finds nothing. That matches the
		/// parse and encode code, which never shortens those.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			
			if (isPropertyToShorten)
			{
				// These letters must match the literal keys typed by hand in ParseJsonObject and
				// EncodeJsonObject, so changing a letter means changing it in all three places.
				dictionary.Add("ServicePath", "P");
				dictionary.Add("RequestLatency", "L");
				dictionary.Add("ProcessDelayMs", "D");
				dictionary.Add("ProcessTimeMs", "T");
				dictionary.Add("ResponseTimeMs", "R");
				dictionary.Add("NeedUpdateAsset", "U");
				dictionary.Add("BaseErrorCode", "B");
				dictionary.Add("MessageKey", "K");
				dictionary.Add("MessageArg", "A");
				dictionary.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				// The reverse map is keyed by letter, so two fields given the same letter would
				// make Add throw ArgumentException here. Letters are only unique within one
				// message: in the report-list request, R means RequestTimeMs and L means LoginId.
				dictionary.Add("P", "ServicePath");
				dictionary.Add("L", "RequestLatency");
				dictionary.Add("D", "ProcessDelayMs");
				dictionary.Add("T", "ProcessTimeMs");
				dictionary.Add("R", "ResponseTimeMs");
				dictionary.Add("U", "NeedUpdateAsset");
				dictionary.Add("B", "BaseErrorCode");
				dictionary.Add("K", "MessageKey");
				dictionary.Add("A", "MessageArg");
				dictionary.Add("M", "UpdatedMissionInfos");
			}
			
			return dictionary;
		}
		
		/// <summary>
		/// Returns false with a default Response when the text is not a JSON object or is an empty
		/// one; inputs such as {} or [1,2] both end here. Any other object goes to the dictionary
		/// overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.GetBattleList.Response deserializedObject, bool isShorten = true)
		{
			// The as cast turns a non-object result, such as an array, a number or null, into null
			// rather than throwing, so the single check below covers all of these.
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.GetBattleList.Response();
				return false;
			}
			
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always assigns a new Response and always returns true, so the return value cannot tell a
		/// caller that a key was absent. Each property is filled by a BaseJsonDeserializer helper
		/// looked up by key.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.GetBattleList.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GetBattleList.Response();
			
			if (isShorten == true)
			{
				// ErrorCode and the five battle fields use full names even in the shortened
				// branch, so both branches read them the same way. Passing isShorten down makes
				// the nested BattleDataWorldBoss and BattleDataWithLeader objects read their own
				// keys in the same style.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GetBattleList.ErrorCode>(d, "ErrorCode");
				deserializedObject.WorldBossData = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleDataWorldBoss> (d, "WorldBossData", isShorten, JsonDeserializer_Shared_DataClass_BattleDataWorldBoss.ParseJsonObject);
				deserializedObject.MyBattle = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleDataWithLeader> (d, "MyBattle", isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.ParseJsonObject);
				deserializedObject.EliteBattles = BaseJsonDeserializer.ParseArray<Shared.DataClass.BattleDataWithLeader> (d, "EliteBattles", isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.ParseJsonObject);
				deserializedObject.BattleDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.BattleDataWithLeader> (d, "BattleDatas", isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.ParseJsonObject);
				deserializedObject.OpenBattleDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.BattleDataWithLeader> (d, "OpenBattleDatas", isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.ParseJsonObject);
				// From here the common fields use the same one-letter keys that
				// GetConvertDictionary(true) lists.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo> (d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// IsUserRegistered has no short form and is read by its full name in both
				// branches.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GetBattleList.ErrorCode>(d, "ErrorCode");
				deserializedObject.WorldBossData = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleDataWorldBoss> (d, "WorldBossData", isShorten, JsonDeserializer_Shared_DataClass_BattleDataWorldBoss.ParseJsonObject);
				deserializedObject.MyBattle = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleDataWithLeader> (d, "MyBattle", isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.ParseJsonObject);
				deserializedObject.EliteBattles = BaseJsonDeserializer.ParseArray<Shared.DataClass.BattleDataWithLeader> (d, "EliteBattles", isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.ParseJsonObject);
				deserializedObject.BattleDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.BattleDataWithLeader> (d, "BattleDatas", isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.ParseJsonObject);
				deserializedObject.OpenBattleDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.BattleDataWithLeader> (d, "OpenBattleDatas", isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo> (d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			
			return true;
		}

		
		/// <summary>
		/// Serializes the dictionary built by EncodeJsonObject, so a null response becomes the text
		/// of an empty object.
		/// </summary>
		public static string EncodeJsonString(Shared.GetBattleList.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Builds the dictionary in the chosen key style. Numbers and booleans are stored as
		/// invariant-culture strings, so RequestLatency 1500 becomes "1500" with no group separator
		/// and NeedUpdateAsset true becomes "True". Enums are stored as their names.
		/// </summary>
		public static Dictionary<string, System.Object> EncodeJsonObject(Shared.GetBattleList.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, System.Object> dictionary = new Dictionary<string, System.Object>();
			// A null response gives an empty dictionary instead of an exception.
			if (deserializedObject == null)
			{
				return dictionary;
			}
			
			if (isShorten == true)
			{
				dictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Nested objects and strings are written only when non-null, so a null
				// WorldBossData, MyBattle, ServicePath, MessageKey or MessageArg leaves its key
				// out entirely. The three battle arrays and the mission array are added every
				// time, whatever EncodeArray returns for them.
				if (deserializedObject.WorldBossData != null)
				{
					dictionary.Add("WorldBossData", JsonDeserializer_Shared_DataClass_BattleDataWorldBoss.EncodeJsonObject(deserializedObject.WorldBossData, isShorten));
				}
				if (deserializedObject.MyBattle != null)
				{
					dictionary.Add("MyBattle", JsonDeserializer_Shared_DataClass_BattleDataWithLeader.EncodeJsonObject(deserializedObject.MyBattle, isShorten));
				}
				dictionary.Add("EliteBattles", BaseJsonDeserializer.EncodeArray(deserializedObject.EliteBattles, isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.EncodeJsonObject));
				dictionary.Add("BattleDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.BattleDatas, isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.EncodeJsonObject));
				dictionary.Add("OpenBattleDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.OpenBattleDatas, isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.EncodeJsonObject));
				if (deserializedObject.ServicePath != null)
				{
					dictionary.Add("P", deserializedObject.ServicePath);
				}
				// Value-type fields have no null case, so they are always written, even when zero
				// or false.
				dictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				// Enum.ToString writes the member name, or the number as text when the value
				// matches no named member; the underlying integer type is never written directly.
				dictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					dictionary.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					dictionary.Add("A", deserializedObject.MessageArg);
				}
				// Mission entries go through the UserMissionInfo converter with the same
				// isShorten, so their inner keys follow this message's style.
				dictionary.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// This branch mirrors the shortened one field for field, and only the keys of the
				// ten common fields differ. A new property must be added to both branches, with
				// the right key in each.
				dictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.WorldBossData != null)
				{
					dictionary.Add("WorldBossData", JsonDeserializer_Shared_DataClass_BattleDataWorldBoss.EncodeJsonObject(deserializedObject.WorldBossData, isShorten));
				}
				if (deserializedObject.MyBattle != null)
				{
					dictionary.Add("MyBattle", JsonDeserializer_Shared_DataClass_BattleDataWithLeader.EncodeJsonObject(deserializedObject.MyBattle, isShorten));
				}
				dictionary.Add("EliteBattles", BaseJsonDeserializer.EncodeArray(deserializedObject.EliteBattles, isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.EncodeJsonObject));
				dictionary.Add("BattleDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.BattleDatas, isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.EncodeJsonObject));
				dictionary.Add("OpenBattleDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.OpenBattleDatas, isShorten, JsonDeserializer_Shared_DataClass_BattleDataWithLeader.EncodeJsonObject));
				if (deserializedObject.ServicePath != null)
				{
					dictionary.Add("ServicePath", deserializedObject.ServicePath);
				}
				dictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					dictionary.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					dictionary.Add("MessageArg", deserializedObject.MessageArg);
				}
				dictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dictionary;
		}
	}
}
