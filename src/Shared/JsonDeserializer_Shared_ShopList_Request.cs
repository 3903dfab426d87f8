//----------------------------------------------
// AUTO GENERATED FILE, DO NOT MODIFY
//----------------------------------------------

using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Converts ShopList.Request to and from MiniJSON dictionaries and text. Its fields are those
	/// of the BuyItem request without ItemId. isShorten must match between encoding and decoding,
	/// because shortened keys are not looked up under full names.
	/// </summary>
	public static class JsonDeserializer_Shared_ShopList_Request
	{
		public static string GetServiceName()
		{
			return ShopList.Request.ServiceName;
		}
		
		/// <summary>
		/// True yields full name to short key, and false the inverse. The two branches must list
		/// the same four pairs reversed, and a repeated key would make Add throw.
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
		
		public static bool ParseJsonObject(string jsonString, out ShopList.Request deserializedObject, bool isShorten = true)
		{
			// The as-cast yields null for text that decodes to an array or scalar, sending it to
			// the failure path along with the empty object.
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// "{}" also returns false, yet the out value is a fresh ShopList.Request, never null.
			if (d == null || d.Count == 0)
			{
				deserializedObject = new ShopList.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out ShopList.Request deserializedObject, bool isShorten = true)
		{
			// Always returns true after filling the fields; missing keys do not make this overload
			// fail.
			deserializedObject = new ShopList.Request();
			if (isShorten)
			{
				// The shortened keys "R", "V", "L" and "S" must agree with GetConvertDictionary.
				// ProcessTimeMs and IsUserRegistered are read under their full names in both
				// modes.
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			
			return true;
		}

		public static string EncodeJsonString(ShopList.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(ShopList.Request deserializedObject, bool isShorten = true)
		{
			var d = new Dictionary<string, object>();

			// Null input gives an empty dictionary, which EncodeJsonString serializes as "{}".
			if (deserializedObject == null)
			{
				return d;
			}
		
			if (isShorten)
			{
				// Values go out as invariant-culture strings, for example RequestTimeMs 1500 as
				// "1500" and IsUserRegistered false as "False".
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// A null LoginId or SessionId is skipped entirely instead of being written as
				// null.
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
				// Long-name branch: same order and null handling, and only the keys differ.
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
