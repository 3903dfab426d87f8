/*
 * Converts a Shared.FriendInfoDetail.Request to and from JSON with MiniJSON, using either short
 * keys or full property names. Reading turns a JSON string into an IDictionary with
 * MiniJSON.Json.Deserialize, then fills each field through BaseJsonDeserializer.ParseValue.
 * Writing builds a Dictionary<string, object> in EncodeJsonObject, and EncodeJsonString hands that
 * to MiniJSON.Json.Serialize. isShorten must match on both sides, because a payload written with
 * short keys is read back only when the same short keys are looked up.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Shared
{
	public static class JsonDeserializer_Shared_FriendInfoDetail_Request
	{
		public static string GetServiceName()
		{
			return Shared.FriendInfoDetail.Request.ServiceName;
		}

		/// <summary>
		/// Builds a new map on each call. With true it maps full names to short keys (RequestTimeMs
		/// to R); with false it maps the other way (R to RequestTimeMs). Only four properties have
		/// short forms. FriendId, ProcessTimeMs and IsUserRegistered keep their full names in both
		/// modes, so renaming a key means changing this map, ParseJsonObject and EncodeJsonObject
		/// together.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if(isPropertyToShorten)
			{
				convertDictionary.Add("RequestTimeMs", "R");
				convertDictionary.Add("VersionTimeMs", "V");
				convertDictionary.Add("LoginId", "L");
				convertDictionary.Add("SessionId", "S");
			}
			else
			{
				convertDictionary.Add("R", "RequestTimeMs");
				convertDictionary.Add("V", "VersionTimeMs");
				convertDictionary.Add("L", "LoginId");
				convertDictionary.Add("S", "SessionId");
			}
			return convertDictionary;
		}
		
		public static bool ParseJsonObject(string jsonString, out Shared.FriendInfoDetail.Request deserializedObject, bool isShorten = true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// A result that is not an object (the as cast yields null) and an empty object such as
			// "{}" both return false. The out value is still a new default Request, so callers
			// never get null.
			if(d == null || d.Count == 0)
			{
				deserializedObject = new Shared.FriendInfoDetail.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out Shared.FriendInfoDetail.Request deserializedObject, bool isShorten = true)
		{
			// Always returns true after reading every field from the key set that isShorten picks.
			// The object is new on each call, so nothing carries over from an earlier parse.
			deserializedObject = new Shared.FriendInfoDetail.Request();
			
			if(isShorten)
			{
				deserializedObject.FriendId = BaseJsonDeserializer.ParseValue< System.String >(d, "FriendId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< System.String >(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< System.String >(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.FriendId = BaseJsonDeserializer.ParseValue< System.String >(d, "FriendId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< System.String >(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< System.String >(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >(d, "IsUserRegistered");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.FriendInfoDetail.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.FriendInfoDetail.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			// A null request encodes as an empty dictionary, which serializes to "{}" and would
			// make the string overload of ParseJsonObject return false.
			if (deserializedObject == null)
			{
				return d;
			}
			
			if(isShorten)
			{
				// Null strings are left out rather than written as null, so their keys are simply
				// absent.
				if(deserializedObject.FriendId != null)
				{
					d.Add("FriendId", deserializedObject.FriendId);
				}
				// Numbers go out as invariant-culture strings, not JSON numbers, so a
				// RequestTimeMs of 1500 is written as "1500" whatever the thread culture.
				d.Add("R", ((System.Int64)deserializedObject.RequestTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", ((System.Int64)deserializedObject.ProcessTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("V", ((System.Int64)deserializedObject.VersionTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
				{
					d.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					d.Add("S", deserializedObject.SessionId);
				}
				// Boolean.ToString writes "True" or "False" as text, not a JSON true or false.
				d.Add("IsUserRegistered", ((System.Boolean)deserializedObject.IsUserRegistered).ToString(System.Globalization.CultureInfo.InvariantCulture));
				
			}
			else
			{
				if(deserializedObject.FriendId != null)
				{
					d.Add("FriendId", deserializedObject.FriendId);
				}
				d.Add("RequestTimeMs", ((System.Int64)deserializedObject.RequestTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", ((System.Int64)deserializedObject.ProcessTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", ((System.Int64)deserializedObject.VersionTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					d.Add("SessionId", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", ((System.Boolean)deserializedObject.IsUserRegistered).ToString(System.Globalization.CultureInfo.InvariantCulture));
				
			}
			
			return d;
		}
	}
}
