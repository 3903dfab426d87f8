/*
 * Converts RemoveEgg.Request objects to and from MiniJSON dictionaries and JSON text, using either
 * short keys or full property names. Parsing text first deserializes it, then passes any non-empty
 * object to the dictionary parser, which fills each field through BaseJsonDeserializer. Encoding
 * builds a dictionary, which the string encoder serializes. GetConvertDictionary lists the same
 * short/full key pairs the parse and encode branches hard-code, so both sides of a round trip must
 * use the same isShorten value.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_RemoveEgg_Request
	{
		public static string GetServiceName()
		{
			return global::Shared.RemoveEgg.Request.ServiceName;		
		}
		
		/// <summary>
		/// Returns a new map each call, full-to-short when true and short-to-full when false. Only
		/// RequestTimeMs, VersionTimeMs, LoginId and SessionId are shortened. EggSlot,
		/// ProcessTimeMs and IsUserRegistered appear under their full names in both modes, so they
		/// have no entry here.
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
		
		public static bool ParseJsonObject(string jsonString, out global::Shared.RemoveEgg.Request deserializedObject, bool isShorten = true)
		{
			// The cast gives null for any top-level JSON value that is not an object, such as an
			// array or a string, which sends it to the failure branch.
			IDictionary jsonObject = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// "{}" fails too. The out parameter still gets a default-constructed Request rather
			// than null, so callers can read it after a false result.
			if (jsonObject == null || jsonObject.Count == 0)
			{
				deserializedObject = new global::Shared.RemoveEgg.Request();
				return false;
			}
			return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
		}
			
		/// <summary>
		/// Every path assigns a fresh Request and returns true, even when keys are absent. Reading
		/// a full-name payload with isShorten true looks for "R", "V", "L" and "S", which such a
		/// payload does not contain.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.RemoveEgg.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.RemoveEgg.Request();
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
		
		public static string EncodeJsonString(global::Shared.RemoveEgg.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// A null object yields an empty dictionary, which serializes to "{}", and the string
		/// parser then returns false for it.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(global::Shared.RemoveEgg.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return d;
			}
			
			if (isShorten)
			{
				// Numeric and boolean fields become invariant-culture strings, not JSON numbers:
				// an EggSlot of 2 is stored as "2" and a false flag as "False".
				d.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// A null string property is simply omitted, so no key appears for it rather than a
				// JSON null.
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
