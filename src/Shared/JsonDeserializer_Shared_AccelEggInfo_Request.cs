/// <summary>
/// Shared_AccelEggInfo_Request.cs
/// </summary>
#pragma warning disable 0219
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
	/// <summary>
	/// Static converter between Shared.AccelEggInfo.Request and the key-value form MiniJSON reads
	/// and writes; every method takes a flag choosing short keys or full property names.
	/// </summary>
	public static class JsonDeserializer_Shared_AccelEggInfo_Request {

	    public static string GetServiceName()
	    {
	        return Shared.AccelEggInfo.Request.ServiceName;
	    }

	    /// <summary>
	    /// Builds a new map on each call: true maps property name to short key, false the reverse,
	    /// e.g. "R" to "RequestTimeMs". AccelCount, ProcessTimeMs and IsUserRegistered have no
	    /// short form and keep their full names in both modes.
	    /// </summary>
	    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	    {
	        var tdic = new Dictionary<string, string>();

	        if (isPropertyToShorten) {
	            tdic.Add("RequestTimeMs", "R");
	            tdic.Add("VersionTimeMs", "V");
	            tdic.Add("LoginId", "L");
	            tdic.Add("SessionId", "S");
			} else {
	            tdic.Add("R", "RequestTimeMs");
	            tdic.Add("V", "VersionTimeMs");
	            tdic.Add("L", "LoginId");
	            tdic.Add("S", "SessionId");
			}

			return tdic;
	    }

		#region ParseMethod
	    public static bool ParseJsonObject(string jsonString, out Shared.AccelEggInfo.Request deserializedObject, bool isShorten = true)
	    {
	        // The as cast gives null when the text is not a JSON object, for example a bare array,
	        // or cannot be read.
	        IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// An empty object is rejected too, so "{}" (what EncodeJsonString produces for a null
			// request) yields false and a default-constructed request, never a null out value.
			if (d == null || d.Count == 0) {
				deserializedObject = new Shared.AccelEggInfo.Request();
				return false;
			}
	        // The flag must match the mode used when encoding: in short mode the reader looks for
	        // "R", "V", "L" and "S" and would not see "RequestTimeMs".
	        return ParseJsonObject(d, out deserializedObject, isShorten);
	    }

	    /// <summary>
	    /// Fills a fresh request from an already decoded dictionary and returns true; what an
	    /// absent key leaves in a property is up to BaseJsonDeserializer.
	    /// </summary>
	    public static bool ParseJsonObject(IDictionary d, out Shared.AccelEggInfo.Request deserializedObject, bool isShorten = true)
	    {
	        deserializedObject = new Shared.AccelEggInfo.Request();

	        if (isShorten) {
				// int
				deserializedObject.AccelCount = BaseJsonDeserializer.ParseValue<int>(d, "AccelCount");

				// long
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");

				// long
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");

				// long
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");

				// string
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");

				// string
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");

				// bool
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

			} else {
				// int
				deserializedObject.AccelCount = BaseJsonDeserializer.ParseValue<int>(d, "AccelCount");

				// long
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");

				// long
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");

				// long
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");

				// string
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");

				// string
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");

				// bool
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

			}
			
	        return true;
	    }
		#endregion

		#region EncodeMethod
	    /// <summary>
	    /// Serializes the dictionary from EncodeJsonObject, so numbers and bools appear as JSON
	    /// strings, e.g. AccelCount 3 is written as "AccelCount":"3" and a true flag as
	    /// "IsUserRegistered":"True".
	    /// </summary>
	    public static string EncodeJsonString(Shared.AccelEggInfo.Request deserializedObject, bool isShorten = true)
	    {
	        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	    }

	    /// <summary>
	    /// A null request gives an empty dictionary. Otherwise values are stored as strings
	    /// formatted with the invariant culture, so the text does not change with the device's
	    /// regional settings.
	    /// </summary>
	    public static Dictionary<string, object> EncodeJsonObject(Shared.AccelEggInfo.Request deserializedObject, bool isShorten = true)
	    {
	        var d = new Dictionary<string, object>();
	        if (deserializedObject == null) {
	            return d;
	        }

	        // Each key is added once per branch; Dictionary.Add throws on a repeated key, so a new
	        // property needs a key not already used here.
	        if (isShorten) {
				// int
				d.Add("AccelCount", deserializedObject.AccelCount.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

				// string
				if (deserializedObject.LoginId != null) {
				// Null strings are left out instead of being written as JSON null, so a reader
				// meets the key as absent.
				d.Add("L", deserializedObject.LoginId);
				}

				// string
				if (deserializedObject.SessionId != null) {
				d.Add("S", deserializedObject.SessionId);
				}

				// bool
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

			} else {
				// int
				d.Add("AccelCount", deserializedObject.AccelCount.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

				// string
				if (deserializedObject.LoginId != null) {
				d.Add("LoginId", deserializedObject.LoginId);
				}

				// string
				if (deserializedObject.SessionId != null) {
				d.Add("SessionId", deserializedObject.SessionId);
				}

				// bool
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

			}
	        return d;
	    }
		#endregion
	}
}
