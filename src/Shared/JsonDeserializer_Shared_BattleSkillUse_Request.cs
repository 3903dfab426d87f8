/*
 * Converts a battle-skill-use request between its typed form and MiniJSON dictionaries or strings,
 * using shortened or full keys. The string overload parses text and hands the resulting dictionary
 * to the dictionary overload, which fills a new Request field by field. Encoding mirrors that
 * order, writes numbers and booleans as invariant-culture strings and skips null strings. In the
 * shortened layout only four base fields (request time, version time, login and session) get
 * single-letter keys.
 */
using System;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using MiniJSON;
using Json = MiniJSON.Json;

namespace Shared
{
	public static class JsonDeserializer_Shared_BattleSkillUse_Request
	{
		#region Service Name

		public static string GetServiceName()
		{
			// Unlike a response serializer, this one returns the ServiceName constant defined on
			// the Request type.
			return Shared.BattleSkillUse.Request.ServiceName;
		}

		#endregion Service Name

		#region Dictionary

		/// <summary>
		/// The map holds four pairs, full name to letter when true and letter to full name when
		/// false. ProcessTimeMs and IsUserRegistered have no entry here.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var d = new Dictionary<string, string>();
			
			if(isPropertyToShorten)
			{
				// "R" here is RequestTimeMs; the response serializer uses the same letter for
				// ResponseTimeMs, so these maps apply per type only.
				d.Add("RequestTimeMs", "R");
				d.Add("VersionTimeMs", "V");
				d.Add("LoginId", "L");
				d.Add("SessionId", "S");
			}
			else
			{
				d.Add("R", "RequestTimeMs");
				d.Add("V", "VersionTimeMs");
				d.Add("L", "LoginId");
				d.Add("S", "SessionId");
			}


			return d;
		}

		#endregion Dictionary

		#region Parse JsonObject

		public static bool ParseJsonObject(string jsonString, out Shared.BattleSkillUse.Request deserializedObject, bool isShorten = true)
		{
			var d = Json.Deserialize(jsonString) as IDictionary;
			// Input that is not a JSON object, or that is an empty object, returns false with a
			// default Request.
			if(d == null || d.Count == 0)
			{
				deserializedObject = new Shared.BattleSkillUse.Request();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true after filling a new Request from the dictionary.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.BattleSkillUse.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.BattleSkillUse.Request();

			if(isShorten)
			{
				// Battle and card fields use full keys in both layouts.
				deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<System.String>(d, "BattleHashId");
				deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<System.Int64>(d, "BattleId");
				deserializedObject.CardSlotIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CardSlotIndex");
				deserializedObject.TargetId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetId");
				

				// In the shortened layout RequestTimeMs comes from "R", VersionTimeMs from "V",
				// LoginId from "L" and SessionId from "S".
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				// ProcessTimeMs is read as "ProcessTimeMs" even in the shortened layout, because
				// it has no short key in the convert map.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
				
			}
			else
			{
				deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<System.String>(d, "BattleHashId");
				deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<System.Int64>(d, "BattleId");
				deserializedObject.CardSlotIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CardSlotIndex");
				deserializedObject.TargetId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetId");
				

				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
				
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.BattleSkillUse.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.BattleSkillUse.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();

			// A null request gives an empty dictionary, which serializes to "{}".
			if(deserializedObject == null)
			{
				return d;
			}

			if(isShorten)
			{
				if(deserializedObject.BattleHashId != null)
				{
					d.Add("BattleHashId", deserializedObject.BattleHashId);
				}
				// A BattleId of 42 is written as the string "42"; CardSlotIndex is written the
				// same way.
				d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
				d.Add("CardSlotIndex", deserializedObject.CardSlotIndex.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.TargetId != null)
				{
					d.Add("TargetId", deserializedObject.TargetId);
				}
				
				// Time fields are written under their short letters as invariant-culture strings,
				// except ProcessTimeMs, which keeps its full key.
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// Null login or session strings are left out, so the decoded object relies on
				// ParseValue's handling of a missing key.
				if(deserializedObject.LoginId != null)
				{
					d.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					d.Add("S", deserializedObject.SessionId);
				}
				// Written as "True" or "False" under the full key in both layouts.
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				if(deserializedObject.BattleHashId != null)
				{
					d.Add("BattleHashId", deserializedObject.BattleHashId);
				}
				d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
				d.Add("CardSlotIndex", deserializedObject.CardSlotIndex.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.TargetId != null)
				{
					d.Add("TargetId", deserializedObject.TargetId);
				}
				
				// The full-key branch differs from the shortened branch only in the names used for
				// the four base fields.
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					d.Add("SessionId", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return d;
		}
		
		#endregion Parse JsonObject
	}
}
