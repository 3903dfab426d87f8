/*
 * Converts Shared.BattleEliteOpen.Request objects to and from MiniJSON maps and strings in
 * short-key or full-key form. The string-level methods delegate to the map-level ones, and each
 * call builds its own objects. The flag given when encoding must match the flag used when parsing,
 * because four properties change key between the forms. Numeric and bool fields travel as
 * invariant-culture text.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

using Shared;
using Shared.BattleEliteOpen;

namespace Shared {
	public static class JsonDeserializer_Shared_BattleEliteOpen_Request {

		/// <summary>
		/// Returns the Request type's own ServiceName constant.
		/// </summary>
		public static string GetServiceName () {
			return Shared.BattleEliteOpen.Request.ServiceName;
		}

		/// <summary>
		/// Returns full-to-short names when the flag is true and short-to-full when false. Only
		/// RequestTimeMs, VersionTimeMs, LoginId and SessionId are listed. MonsterNumber,
		/// CheckParty, ProcessTimeMs and IsUserRegistered keep their names in both forms.
		/// </summary>
		public static Dictionary<string,string> GetConvertDictionary (bool isPropertyToShorten = true) {
			Dictionary<string,string> picked2OriginalPropertyName = new Dictionary<string,string> ();
			if (isPropertyToShorten) {
				picked2OriginalPropertyName.Add ("RequestTimeMs", "R");
				picked2OriginalPropertyName.Add ("VersionTimeMs", "V");
				picked2OriginalPropertyName.Add ("LoginId", "L");
				picked2OriginalPropertyName.Add ("SessionId", "S");
			} else {
				picked2OriginalPropertyName.Add ("R", "RequestTimeMs");
				picked2OriginalPropertyName.Add ("V", "VersionTimeMs");
				picked2OriginalPropertyName.Add ("L", "LoginId");
				picked2OriginalPropertyName.Add ("S", "SessionId");
			}
			return picked2OriginalPropertyName;
		}

		/// <summary>
		/// Returns false with a fresh default Request whenever MiniJSON does not yield a non-empty
		/// map. Input such as "{}" or a JSON array therefore never reaches the field parser.
		/// </summary>
		public static bool ParseJsonObject (string jsonString, out Shared.BattleEliteOpen.Request deserializedObject, bool isShorten = true)
		{
			// A JSON array or scalar fails the as-cast and becomes null here.
			IDictionary jsonMap = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
			if (jsonMap == null || jsonMap.Count == 0) {
				deserializedObject = new Shared.BattleEliteOpen.Request ();
				return false;
			} else {
				return ParseJsonObject (jsonMap, out deserializedObject, isShorten);
			}
		}

		/// <summary>
		/// Always returns true. Each field is filled by BaseJsonDeserializer.ParseValue, which
		/// alone decides what a missing or mistyped key produces.
		/// </summary>
		public static bool ParseJsonObject (IDictionary d, out Shared.BattleEliteOpen.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.BattleEliteOpen.Request ();
			// MonsterNumber and CheckParty are read under the same key in both branches. Only the
			// "R", "V", "L" and "S" lookups switch to full names when isShorten is false.
			if (isShorten) {
				//
				// POD int
				//
				deserializedObject.MonsterNumber = BaseJsonDeserializer.ParseValue <int>(d, "MonsterNumber");
				//
				// POD bool
				//
				deserializedObject.CheckParty = BaseJsonDeserializer.ParseValue <bool>(d, "CheckParty");
				//
				// POD long
				//
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue <long>(d, "R");
				//
				// POD long
				//
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue <long>(d, "ProcessTimeMs");
				//
				// POD long
				//
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue <long>(d, "V");
				//
				// POD string
				//
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue <string>(d, "L");
				//
				// POD string
				//
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue <string>(d, "S");
				//
				// POD bool
				//
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue <bool>(d, "IsUserRegistered");
			} else {
				//
				// POD int
				//
				deserializedObject.MonsterNumber = BaseJsonDeserializer.ParseValue <int>(d, "MonsterNumber");
				//
				// POD bool
				//
				deserializedObject.CheckParty = BaseJsonDeserializer.ParseValue <bool>(d, "CheckParty");
				//
				// POD long
				//
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue <long>(d, "RequestTimeMs");
				//
				// POD long
				//
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue <long>(d, "ProcessTimeMs");
				//
				// POD long
				//
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue <long>(d, "VersionTimeMs");
				//
				// POD string
				//
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue <string>(d, "LoginId");
				//
				// POD string
				//
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue <string>(d, "SessionId");
				//
				// POD bool
				//
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue <bool>(d, "IsUserRegistered");
			}
			// Reaching here says nothing about which keys were present in d.
			return true;
		}


		/// <summary>
		/// Serializes the map from EncodeJsonObject with MiniJSON. A null request becomes an empty
		/// object.
		/// </summary>
		public static string EncodeJsonString (Shared.BattleEliteOpen.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		/// <summary>
		/// A null request yields an empty map. Otherwise CheckParty false is written as the string
		/// "False" and MonsterNumber 12 as "12", using the invariant culture.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject (Shared.BattleEliteOpen.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> jsonObject = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return jsonObject;
			}
			// The branches differ only in four key names. With isShorten true, VersionTimeMs 7
			// becomes "V": "7".
			if (isShorten) {
				//
				// POD int
				//
				jsonObject.Add ("MonsterNumber", deserializedObject.MonsterNumber.ToString (CultureInfo.InvariantCulture));
				//
				// POD bool
				//
				jsonObject.Add ("CheckParty", deserializedObject.CheckParty.ToString (CultureInfo.InvariantCulture));
				//
				// POD long
				//
				jsonObject.Add ("R", deserializedObject.RequestTimeMs.ToString (CultureInfo.InvariantCulture));
				//
				// POD long
				//
				jsonObject.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
				//
				// POD long
				//
				jsonObject.Add ("V", deserializedObject.VersionTimeMs.ToString (CultureInfo.InvariantCulture));
				//
				// POD string
				//
				if (deserializedObject.LoginId != null) {
					// A null LoginId or SessionId leaves its key out entirely, so parsing that map
					// leaves the value to ParseValue's handling of an absent key.
					jsonObject.Add ("L", deserializedObject.LoginId);
				}
				//
				// POD string
				//
				if (deserializedObject.SessionId != null) {
					jsonObject.Add ("S", deserializedObject.SessionId);
				}
				//
				// POD bool
				//
				jsonObject.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
			} else {
				//
				// POD int
				//
				jsonObject.Add ("MonsterNumber", deserializedObject.MonsterNumber.ToString (CultureInfo.InvariantCulture));
				//
				// POD bool
				//
				jsonObject.Add ("CheckParty", deserializedObject.CheckParty.ToString (CultureInfo.InvariantCulture));
				//
				// POD long
				//
				jsonObject.Add ("RequestTimeMs", deserializedObject.RequestTimeMs.ToString (CultureInfo.InvariantCulture));
				//
				// POD long
				//
				jsonObject.Add ("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString (CultureInfo.InvariantCulture));
				//
				// POD long
				//
				jsonObject.Add ("VersionTimeMs", deserializedObject.VersionTimeMs.ToString (CultureInfo.InvariantCulture));
				//
				// POD string
				//
				if (deserializedObject.LoginId != null) {
					jsonObject.Add ("LoginId", deserializedObject.LoginId);
				}
				//
				// POD string
				//
				if (deserializedObject.SessionId != null) {
					jsonObject.Add ("SessionId", deserializedObject.SessionId);
				}
				//
				// POD bool
				//
				jsonObject.Add ("IsUserRegistered", deserializedObject.IsUserRegistered.ToString (CultureInfo.InvariantCulture));
			}
			// Each key is added once through Dictionary.Add, which throws on a duplicate name.
			return jsonObject;
		}
	}

}
