/*
 * Converts ReceiveEgg.Request objects to and from MiniJSON dictionaries and JSON text, in one of
 * two key schemes: short keys or full property names. The string parser deserializes the text and
 * hands any non-empty object to the dictionary parser. The dictionary parser reads each field
 * through BaseJsonDeserializer. The string encoder wraps the dictionary encoder, so both always
 * write the same keys. GetConvertDictionary gives the same short/full key pairs that parsing and
 * encoding use, so the isShorten flag must match on both sides of a round trip.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_ReceiveEgg_Request
	{
		public static string GetServiceName()
		{
			return global::Shared.ReceiveEgg.Request.ServiceName;		
		}
		
		/// <summary>
		/// Builds a new map on every call: true maps full names to short keys, false maps the
		/// reverse. Only four properties have short forms. EggSlot, ProcessTimeMs and
		/// IsUserRegistered keep their full names in both modes, matching the keys hard-coded in
		/// ParseJsonObject and EncodeJsonObject; for example, "RequestTimeMs" maps to "R", while
		/// "EggSlot" has no entry.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				dictionary.Add("RequestTimeMs", "R");
				dictionary.Add("VersionTimeMs", "V");
				dictionary.Add("LoginId", "L");
				dictionary.Add("SessionId", "S");
			}
			else
			{
				dictionary.Add("R", "RequestTimeMs");
				dictionary.Add("V", "VersionTimeMs");
				dictionary.Add("L", "LoginId");
				dictionary.Add("S", "SessionId");
			}
			return dictionary;
		}
		
		public static bool ParseJsonObject(string jsonString, out global::Shared.ReceiveEgg.Request deserializedObject, bool isShorten = true)
		{
			// The `as IDictionary` cast yields null when the top-level JSON value is not an
			// object, for example an array or a bare number, so such input takes the failure
			// branch below.
			IDictionary jsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// An empty object "{}" is rejected as well. The caller still receives a default
			// Request, never null, together with false.
			if (jsonObject == null || jsonObject.Count == 0)
			{
				deserializedObject = new global::Shared.ReceiveEgg.Request();
				return false;
			}
			return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
		}
			
		/// <summary>
		/// Always assigns a new Request and returns true; a key missing from d is not reported
		/// here. isShorten must match how the data was written: a full-name payload read with
		/// isShorten true has no "R" key to find.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.ReceiveEgg.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.ReceiveEgg.Request();
			if (isShorten)
			{
				deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EggSlot");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EggSlot");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}
		
		public static string EncodeJsonString(global::Shared.ReceiveEgg.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// A null object gives an empty dictionary. EncodeJsonString turns that into "{}", which
		/// the string ParseJsonObject then rejects with false.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(global::Shared.ReceiveEgg.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return d;
			}
			
			if (isShorten)
			{
				// Numbers and the flag are stored as invariant-culture text rather than JSON
				// numbers or booleans, so EggSlot 3 becomes "3" and IsUserRegistered true becomes
				// "True", whatever the machine's locale.
				d.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// A null LoginId or SessionId is left out of the dictionary instead of being
				// written as a JSON null.
				if (deserializedObject.LoginId != null)
				{
					d.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("S", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("SessionId", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
