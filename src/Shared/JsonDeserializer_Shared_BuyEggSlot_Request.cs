/// <summary>
/// Shared_BuyEggSlot_Request.cs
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
	/// Static converter between Shared.BuyEggSlot.Request and MiniJSON dictionaries; each method's
	/// flag picks letter keys or full property names.
	/// </summary>
	public static class JsonDeserializer_Shared_BuyEggSlot_Request {

	    public static string GetServiceName()
	    {
	        return Shared.BuyEggSlot.Request.ServiceName;
	    }

	    /// <summary>
	    /// Returns a new map each call, name-to-letter when true and letter-to-name when false,
	    /// e.g. "V" to "VersionTimeMs". EggSlot, ProcessTimeMs and IsUserRegistered are not listed
	    /// and use their full names in both modes.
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
	    public static bool ParseJsonObject(string jsonString, out Shared.BuyEggSlot.Request deserializedObject, bool isShorten = true)
	    {
	        // Any input that does not decode to a JSON object, including unreadable text and bare
	        // arrays, makes the cast null.
	        IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Empty objects fail as well, so the caller gets a non-null request together with
			// false when nothing could be read.
			if (d == null || d.Count == 0) {
				deserializedObject = new Shared.BuyEggSlot.Request();
				return false;
			}
	        // The flag has to equal the one used when encoding; otherwise lookups such as "S"
	        // against a dictionary keyed "SessionId" find nothing.
	        return ParseJsonObject(d, out deserializedObject, isShorten);
	    }

	    /// <summary>
	    /// Fills a new request from a decoded dictionary and returns true; it does not check that
	    /// any key exists, leaving absent-key handling to BaseJsonDeserializer.
	    /// </summary>
	    public static bool ParseJsonObject(IDictionary d, out Shared.BuyEggSlot.Request deserializedObject, bool isShorten = true)
	    {
	        deserializedObject = new Shared.BuyEggSlot.Request();

	        // The branches read the same seven properties; only RequestTimeMs, VersionTimeMs,
	        // LoginId and SessionId change key between them.
	        if (isShorten) {
				// int
				deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<int>(d, "EggSlot");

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
				deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<int>(d, "EggSlot");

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
	    public static string EncodeJsonString(Shared.BuyEggSlot.Request deserializedObject, bool isShorten = true)
	    {
	        // Produces JSON whose numbers are quoted strings, e.g. EggSlot 2 is written as
	        // "EggSlot":"2"; a null request gives "{}".
	        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	    }

	    /// <summary>
	    /// Values go in as invariant-culture strings so the text does not vary with the device
	    /// locale; the bool is written "True" or "False".
	    /// </summary>
	    public static Dictionary<string, object> EncodeJsonObject(Shared.BuyEggSlot.Request deserializedObject, bool isShorten = true)
	    {
	        var d = new Dictionary<string, object>();
	        if (deserializedObject == null) {
	            return d;
	        }

	        // Dictionary.Add throws on a repeated key, so every key in a branch must be distinct.
	        if (isShorten) {
				// int
				d.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));

				// string
				if (deserializedObject.LoginId != null) {
				// A null LoginId is omitted rather than sent as JSON null.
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
				d.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));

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
				// In full-name mode the same null check keeps SessionId out when it is null.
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
