//----------------------------------------------
// AUTO GENERATED FILE, DO NOT MODIFY
//----------------------------------------------

using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Converts BuyItem.Request to and from MiniJSON dictionaries and text. Every method takes
	/// isShorten, and a dictionary must be decoded with the same choice it was encoded with,
	/// because short keys such as "R" are not found under the full names.
	/// </summary>
	public static class JsonDeserializer_Shared_BuyItem_Request
	{
		public static string GetServiceName()
		{
			return BuyItem.Request.ServiceName;
		}
		
		/// <summary>
		/// True maps full property names to short keys, and false maps them back. Only these four
		/// are shortened; ItemId, ProcessTimeMs and IsUserRegistered keep their full names both
		/// ways. Each short key must stay unique, or the false branch's Add throws.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new Dictionary<string, string>();
		
			if (isPropertyToShorten)
			{
				dic.Add("RequestTimeMs", "R");
				dic.Add("VersionTimeMs", "V");
				dic.Add("LoginId", "L");
				dic.Add("SessionId", "S");
			}
			else
			{
				dic.Add("R", "RequestTimeMs");
				dic.Add("V", "VersionTimeMs");
				dic.Add("L", "LoginId");
				dic.Add("S", "SessionId");
			}
			
			return dic;
		}
		
		public static bool ParseJsonObject(string jsonString, out BuyItem.Request deserializedObject, bool isShorten = true)
		{
			// The as-cast gives null when the text decodes to a non-object such as "[1,2]", which
			// then takes the failure path.
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// An empty object "{}" also fails, yet a new default request is still handed out, so
			// the out value is never null.
			if (d == null || d.Count == 0)
			{
				deserializedObject = new BuyItem.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out BuyItem.Request deserializedObject, bool isShorten = true)
		{
			// Created first so the out parameter is always assigned. This overload returns true
			// whatever keys are present, so only the string overload can report failure.
			deserializedObject = new BuyItem.Request();
			if (isShorten)
			{
				deserializedObject.ItemId = BaseJsonDeserializer.ParseValue<int>(d, "ItemId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ItemId = BaseJsonDeserializer.ParseValue<int>(d, "ItemId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			
			return true;
		}

		public static string EncodeJsonString(BuyItem.Request deserializedObject, bool isShorten = true)
		{
			// A null request encodes as "{}" because EncodeJsonObject returns an empty dictionary
			// for it.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(BuyItem.Request deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();

			if (deserializedObject == null)
			{
				return d;
			}
		
			if (isShorten)
			{
				// Numbers and booleans are written as invariant-culture strings, whatever the
				// thread culture: ItemId 42 becomes "42", and IsUserRegistered true becomes
				// "True".
				d.Add("ItemId", deserializedObject.ItemId.ToString(CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// A null string is omitted rather than written as JSON null, so a null LoginId
				// leaves no "L" key.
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
				d.Add("ItemId", deserializedObject.ItemId.ToString(CultureInfo.InvariantCulture));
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
