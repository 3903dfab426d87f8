/*
 * Converts a CheatZone request between its object form and MiniJSON dictionaries or strings, with
 * one-letter keys in shortened mode and property names in full mode. Parsing turns text into an
 * IDictionary and then into typed fields. Encoding runs the other way, writing numbers and
 * booleans as invariant-culture strings. Only RequestTimeMs, VersionTimeMs, LoginId and SessionId
 * are renamed; SmallZoneNumber, ProcessTimeMs and IsUserRegistered keep full names in both modes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using MiniJSON;
using Shared.CheatZone;
using UnityEngine;

namespace Shared
{
	public static class JsonDeserializer_Shared_CheatZone_Request
	{
		/// <summary>
		/// Unlike the two response converters, which return an empty string, this returns the name
		/// declared on the Request type.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.CheatZone.Request.ServiceName;
		}
		
		/// <summary>
		/// The letters are chosen per type. Here L is LoginId and R is RequestTimeMs, while in the
		/// response converters L is RequestLatency and R is ResponseTimeMs, so a map from one
		/// converter cannot be used with another.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> conv = new Dictionary<string, string>();
			if(isPropertyToShorten == true) {
				conv.Add("RequestTimeMs", "R");
				conv.Add("VersionTimeMs", "V");
				conv.Add("LoginId", "L");
				conv.Add("SessionId", "S");
			} else {
				conv.Add("R", "RequestTimeMs");
				conv.Add("V", "VersionTimeMs");
				conv.Add("L", "LoginId");
				conv.Add("S", "SessionId");
			}
			return conv;
		}
		
		/// <summary>
		/// Returns false with a default Request when the text yields no dictionary or an empty one,
		/// so the out value is never null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.CheatZone.Request deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0) {
				deserializedObject = new Shared.CheatZone.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true and does not check that any key was present. In short mode
		/// ProcessTimeMs is read under its full name, matching the encoder, whereas the response
		/// converter shortens its ProcessTimeMs to T.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.CheatZone.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.CheatZone.Request();
			if(isShorten == true) {
				deserializedObject.SmallZoneNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SmallZoneNumber");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			} else {
				deserializedObject.SmallZoneNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SmallZoneNumber");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.CheatZone.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Returns an empty dictionary for a null request. A SmallZoneNumber of 3 is written as
		/// "SmallZoneNumber":"3" in both modes, and a VersionTimeMs of 42 as "V":"42" in short
		/// mode. LoginId and SessionId are omitted when null.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.CheatZone.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if(deserializedObject == null) return d;
			if(isShorten == true) {
				d.Add("SmallZoneNumber", deserializedObject.SmallZoneNumber.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.RequestTimeMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null) d.Add("L", deserializedObject.LoginId);
				if(deserializedObject.SessionId != null) d.Add("S", deserializedObject.SessionId);
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			} else {
				d.Add("SmallZoneNumber", deserializedObject.SmallZoneNumber.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString("", System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null) d.Add("LoginId", deserializedObject.LoginId);
				if(deserializedObject.SessionId != null) d.Add("SessionId", deserializedObject.SessionId);
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
