/*
 * Maps a Shared.FriendSearch.Request to and from JSON through MiniJSON, with a flag that picks
 * short or full key names. Parsing goes from a string, through MiniJSON.Json.Deserialize, to an
 * IDictionary that the second ParseJsonObject overload reads key by key. Encoding runs the other
 * way: EncodeJsonObject fills a dictionary, and EncodeJsonString serializes it.
 * GetConvertDictionary lists the same renamings that both paths hard-code, so the three have to
 * agree, and a writer and a reader must use the same isShorten value.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Shared
{
	public static class JsonDeserializer_Shared_FriendSearch_Request
	{
		public static string GetServiceName()
		{
			return Shared.FriendSearch.Request.ServiceName;
		}

		/// <summary>
		/// With true the keys are full names and the values are short letters; with false the pairs
		/// are swapped. FindLoginId, FindNickName, ProcessTimeMs and IsUserRegistered have no entry
		/// because they use their full names in both modes.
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
		
		public static bool ParseJsonObject(string jsonString, out Shared.FriendSearch.Request deserializedObject, bool isShorten = true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Returns false both when the JSON is not an object and when it is an empty object.
			// The out parameter still gets a default Request rather than null.
			if(d == null || d.Count == 0)
			{
				deserializedObject = new Shared.FriendSearch.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out Shared.FriendSearch.Request deserializedObject, bool isShorten = true)
		{
			// The result is always true once the dictionary is non-null. For example, in short
			// mode a field stored under "R" becomes RequestTimeMs, while FindLoginId is looked up
			// under its own name in either mode.
			deserializedObject = new Shared.FriendSearch.Request();
			
			if(isShorten)
			{
				deserializedObject.FindLoginId = BaseJsonDeserializer.ParseValue< System.String >(d, "FindLoginId");
				deserializedObject.FindNickName = BaseJsonDeserializer.ParseValue< System.String >(d, "FindNickName");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< System.String >(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< System.String >(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.FindLoginId = BaseJsonDeserializer.ParseValue< System.String >(d, "FindLoginId");
				deserializedObject.FindNickName = BaseJsonDeserializer.ParseValue< System.String >(d, "FindNickName");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue< System.String >(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue< System.String >(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >(d, "IsUserRegistered");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.FriendSearch.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.FriendSearch.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			// For a null request the result is an empty dictionary, which serializes as "{}".
			if (deserializedObject == null)
			{
				return d;
			}
			
			if(isShorten)
			{
				// Each search string is added only when it is non-null, so the output may carry
				// either one, both or neither.
				if(deserializedObject.FindLoginId != null)
				{
					d.Add("FindLoginId", deserializedObject.FindLoginId);
				}
				if(deserializedObject.FindNickName != null)
				{
					d.Add("FindNickName", deserializedObject.FindNickName);
				}
				// The long fields are written as invariant-culture text. For example, a
				// VersionTimeMs of 42 appears as "42" under "V" in short mode and under
				// "VersionTimeMs" in full mode.
				d.Add("R", ((System.Int64)deserializedObject.RequestTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", ((System.Int64)deserializedObject.ProcessTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("V", ((System.Int64)deserializedObject.VersionTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				// LoginId and SessionId are omitted when null, under L and S in short mode.
				if(deserializedObject.LoginId != null)
				{
					d.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					d.Add("S", deserializedObject.SessionId);
				}
				// The flag is written as the text "True" or "False".
				d.Add("IsUserRegistered", ((System.Boolean)deserializedObject.IsUserRegistered).ToString(System.Globalization.CultureInfo.InvariantCulture));
				
			}
			else
			{
				if(deserializedObject.FindLoginId != null)
				{
					d.Add("FindLoginId", deserializedObject.FindLoginId);
				}
				if(deserializedObject.FindNickName != null)
				{
					d.Add("FindNickName", deserializedObject.FindNickName);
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
