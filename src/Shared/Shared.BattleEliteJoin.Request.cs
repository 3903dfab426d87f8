/*
 * Converts Shared.BattleEliteJoin.Request objects to and from MiniJSON maps and strings, using
 * either short or full property names chosen by a bool flag. The string parser deserializes the
 * text with MiniJSON and passes the map to the dictionary parser. The string encoder serializes
 * whatever the map encoder builds. GetConvertDictionary lists the four properties whose key
 * differs between the two forms, so a payload written with one flag value has to be read back with
 * the same value.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

using Shared;
using Shared.BattleEliteJoin;

namespace Shared {
	public static class JsonDeserializer_Shared_BattleEliteJoin_Request {

		/// <summary>
		/// Reads the ServiceName constant off the Request type itself, so nothing is stored in this
		/// class.
		/// </summary>
		public static string GetServiceName () {
			return Shared.BattleEliteJoin.Request.ServiceName;
		}

		/// <summary>
		/// Builds a new map on every call. With true it maps full names to short keys
		/// ("RequestTimeMs" to "R"), with false the reverse. DeckNo, BattleHashId, BattleId,
		/// ProcessTimeMs and IsUserRegistered are absent because their key is the same in both
		/// forms.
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
		/// Gives false and a default-constructed Request, never null, when the text is not a JSON
		/// object or is an object with no members. For example, "[1]" and "{}" both return false.
		/// </summary>
		public static bool ParseJsonObject (string jsonString, out Shared.BattleEliteJoin.Request deserializedObject, bool isShorten = true)
		{
			// The as-cast turns any non-map result, such as a list or a bare value, into null,
			// which the check below rejects.
			IDictionary jsonMap = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
			if (jsonMap == null || jsonMap.Count == 0) {
				deserializedObject = new Shared.BattleEliteJoin.Request ();
				return false;
			} else {
				return ParseJsonObject (jsonMap, out deserializedObject, isShorten);
			}
		}

		/// <summary>
		/// Reads every field from d under the key form chosen by isShorten. How absent or mistyped
		/// entries are handled is left entirely to BaseJsonDeserializer.ParseValue.
		/// </summary>
		public static bool ParseJsonObject (IDictionary d, out Shared.BattleEliteJoin.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.BattleEliteJoin.Request ();
			// Only four keys differ between the branches: "R", "V", "L" and "S" against
			// RequestTimeMs, VersionTimeMs, LoginId and SessionId. An "R" entry is ignored when
			// isShorten is false.
			if (isShorten) {
				//
				// POD int
				//
				deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue <int>(d, "DeckNo");
				//
				// POD string
				//
				deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue <string>(d, "BattleHashId");
				//
				// POD long
				//
				deserializedObject.BattleId = BaseJsonDeserializer.ParseValue <long>(d, "BattleId");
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
				deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue <int>(d, "DeckNo");
				//
				// POD string
				//
				deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue <string>(d, "BattleHashId");
				//
				// POD long
				//
				deserializedObject.BattleId = BaseJsonDeserializer.ParseValue <long>(d, "BattleId");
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
			// Every path reaches this, so true only means a map was supplied, not that it held the
			// expected keys.
			return true;
		}


		/// <summary>
		/// Wraps EncodeJsonObject, so a null request serializes as an empty JSON object.
		/// </summary>
		public static string EncodeJsonString (Shared.BattleEliteJoin.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		/// <summary>
		/// Stores numbers and bools as invariant-culture strings, not JSON numbers. DeckNo 3
		/// becomes "3" and IsUserRegistered true becomes "True", the same on every device locale.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject (Shared.BattleEliteJoin.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> jsonObject = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return jsonObject;
			}
			// Both branches write the same fields in the same order. RequestTimeMs 1500 becomes
			// "R": "1500" here and "RequestTimeMs": "1500" in the else branch.
			if (isShorten) {
				//
				// POD int
				//
				jsonObject.Add ("DeckNo", deserializedObject.DeckNo.ToString (CultureInfo.InvariantCulture));
				//
				// POD string
				//
				if (deserializedObject.BattleHashId != null) {
					// A null string is omitted instead of written as JSON null, so a reader sees
					// the key as absent.
					jsonObject.Add ("BattleHashId", deserializedObject.BattleHashId);
				}
				//
				// POD long
				//
				jsonObject.Add ("BattleId", deserializedObject.BattleId.ToString (CultureInfo.InvariantCulture));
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
				jsonObject.Add ("DeckNo", deserializedObject.DeckNo.ToString (CultureInfo.InvariantCulture));
				//
				// POD string
				//
				if (deserializedObject.BattleHashId != null) {
					jsonObject.Add ("BattleHashId", deserializedObject.BattleHashId);
				}
				//
				// POD long
				//
				jsonObject.Add ("BattleId", deserializedObject.BattleId.ToString (CultureInfo.InvariantCulture));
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
			// Entries go in with Dictionary.Add, so each key may appear only once per branch; a
			// repeated key would throw ArgumentException.
			return jsonObject;
		}
	}

}
