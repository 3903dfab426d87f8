/*
 * Converts three message types (the CBTNickName response and the GetLoginIdByNickName request and
 * response) between typed objects and the loosely typed dictionaries and JSON text handled by
 * MiniJSON. Each static class pairs a reader with a writer. The string ParseJsonObject parses text
 * into an IDictionary and hands it to the dictionary overload, which fills a new object field by
 * field through BaseJsonDeserializer. EncodeJsonObject builds the matching dictionary, and
 * EncodeJsonString serializes it. A boolean chooses between single-letter keys for the shared base
 * fields and full property names, and GetConvertDictionary exposes that letter mapping in either
 * direction.
 */
using Shared.BaseSocketItem;
using System;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using Shared.GetLoginIdByNickName;
using Shared.CBTNickName;


namespace Shared 
{	
	/// <summary>
	/// Reads and writes Shared.CBTNickName.Response. Only the base response fields are shortened;
	/// ErrorCode, NickName, AccountFlag and IsUserRegistered keep their full names in both modes.
	/// </summary>
	public static class JsonDeserializer_Shared_CBTNickName_Response
	{
		/// <summary>
		/// Returns string.Empty rather than a service name, unlike the request class below, which
		/// returns Request.ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Builds a new dictionary on every call, so a caller may change the result without
		/// affecting later calls. With true, keys are property names and values are letters, so
		/// "ServicePath" maps to "P". With false the direction is reversed, so "P" maps to
		/// "ServicePath". Only the ten base response fields appear here, which means keys such as
		/// NickName or IsUserRegistered pass through any lookup with no entry.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new System.Collections.Generic.Dictionary<string, string>();
			// The two branches must stay exact mirrors of each other and of the letters used in
			// ParseJsonObject and EncodeJsonObject. A letter added in only one place breaks round
			// trips for that field.
			if(isPropertyToShorten)
			{
				dic.Add("ServicePath", "P");
				dic.Add("RequestLatency", "L");
				dic.Add("ProcessDelayMs", "D");
				dic.Add("ProcessTimeMs", "T");
				dic.Add("ResponseTimeMs", "R");
				dic.Add("NeedUpdateAsset", "U");
				dic.Add("BaseErrorCode", "B");
				dic.Add("MessageKey", "K");
				dic.Add("MessageArg", "A");
				dic.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				dic.Add("P", "ServicePath");
				dic.Add("L", "RequestLatency");
				dic.Add("D", "ProcessDelayMs");
				dic.Add("T", "ProcessTimeMs");
				dic.Add("R", "ResponseTimeMs");
				dic.Add("U", "NeedUpdateAsset");
				dic.Add("B", "BaseErrorCode");
				dic.Add("K", "MessageKey");
				dic.Add("A", "MessageArg");
				dic.Add("M", "UpdatedMissionInfos");
			}
			return dic;
		}
		
		/// <summary>
		/// Returns false and still sets a fresh default Response when the text does not yield a
		/// non-empty JSON object. This lets callers test the result without a null check on the out
		/// value.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.CBTNickName.Response deserializedObject, bool isShorten = true)
		{
			// The "as" cast turns a top-level JSON array or scalar into null, so those inputs take
			// the false path below along with text that yields nothing.
			var parsedObject = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			// An empty object such as "{}" also counts as failure, even though it parses. As a
			// result, a message whose fields are all defaults cannot be read back through this
			// overload.
			if(parsedObject == null || parsedObject.Count == 0)
			{
				deserializedObject = new Shared.CBTNickName.Response();
				return false;
			}

			// Non-empty objects go to the dictionary overload, whose result (always true) becomes
			// this method's result.
			return ParseJsonObject(parsedObject, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true. Every property is assigned from the dictionary through
		/// BaseJsonDeserializer, so the values for absent or malformed keys are whatever those
		/// helpers produce.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.CBTNickName.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.CBTNickName.Response();
			// isShorten must match the mode the data was written with. Reading short data in long
			// mode looks up "ServicePath" where only "P" exists, and all of the shortened fields
			// come back from the helper with no value found.
			if(isShorten)
			{
				// ErrorCode is read by its full key in both branches, and it is read as an enum
				// because the encoder writes it as its ToString text.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CBTNickName.ErrorCode>(d, "ErrorCode");
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<System.String>(d, "NickName");
				deserializedObject.AccountFlag = BaseJsonDeserializer.ParseValue<System.String>(d, "AccountFlag");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// isShorten is passed through so that each nested UserMissionInfo is read with the
				// same key style as its parent.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// IsUserRegistered has no letter in GetConvertDictionary and is read by its full
				// name in both modes.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CBTNickName.ErrorCode>(d, "ErrorCode");
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<System.String>(d, "NickName");
				deserializedObject.AccountFlag = BaseJsonDeserializer.ParseValue<System.String>(d, "AccountFlag");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			// Reaching this point means only that the dictionary was walked, not that any
			// particular key was present.
			return true;
		}
		
		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject. A null object therefore yields the text
		/// of an empty JSON object, which the string ParseJsonObject above rejects with false.
		/// </summary>
		public static string EncodeJsonString(Shared.CBTNickName.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Builds the dictionary form of a response, with keys in the mode chosen by isShorten.
		/// Dictionary.Add throws on a repeated key, so every key within a branch must stay
		/// distinct.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.CBTNickName.Response deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			// A null response produces an empty dictionary instead of throwing.
			if(deserializedObject == null)
				return d;
			
			if(isShorten)
			{
				// Enums are stored as the text from ToString, which is the member name when the
				// value matches a named member.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Null strings are left out entirely rather than written as JSON null. A reader
				// then finds no key and gets whatever default the helper applies.
				if(deserializedObject.NickName != null)
				{
					d.Add("NickName", deserializedObject.NickName);
				}
				if(deserializedObject.AccountFlag != null)
				{
					d.Add("AccountFlag", deserializedObject.AccountFlag);
				}
				if(deserializedObject.ServicePath != null)
				{
					d.Add("P", deserializedObject.ServicePath);
				}
				// Numbers are written as invariant-culture strings, not JSON numbers. For example,
				// a RequestLatency of 1500 becomes "L": "1500", with no group separator under any
				// thread culture.
				d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Boolean.ToString with a format provider still gives "True" or "False", so
				// NeedUpdateAsset true is stored as "U": "True".
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					d.Add("K", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					d.Add("A", deserializedObject.MessageArg);
				}
				// Unlike the string fields, "M" is added without a null check. Its value is
				// whatever EncodeArray returns for the list, and each element is encoded in the
				// same key mode as the parent.
				d.Add("M", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// The long branch uses the full property name for every key, and each key must
				// equal the one read in the long branch of ParseJsonObject.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.NickName != null)
				{
					d.Add("NickName", deserializedObject.NickName);
				}
				if(deserializedObject.AccountFlag != null)
				{
					d.Add("AccountFlag", deserializedObject.AccountFlag);
				}
				if(deserializedObject.ServicePath != null)
				{
					d.Add("ServicePath", deserializedObject.ServicePath);
				}
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					d.Add("MessageKey", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					d.Add("MessageArg", deserializedObject.MessageArg);
				}
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
	
	
	/// <summary>
	/// Reads and writes Shared.GetLoginIdByNickName.Request. Its letters differ in meaning from the
	/// response classes: here "R" is RequestTimeMs and "L" is LoginId, whereas in the responses
	/// they are ResponseTimeMs and RequestLatency.
	/// </summary>
	public static class JsonDeserializer_Shared_GetLoginIdByNickName_Request
	{
		/// <summary>
		/// Passes on the request type's own ServiceName. The response classes in this file return
		/// string.Empty instead.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.GetLoginIdByNickName.Request.ServiceName;
		}

		/// <summary>
		/// Only four fields have letters. NickName, ProcessTimeMs and IsUserRegistered keep full
		/// names in both modes, so they are absent from both directions of this map. With false,
		/// "V" maps back to "VersionTimeMs".
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new System.Collections.Generic.Dictionary<string, string>();
			if(isPropertyToShorten)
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
		
		/// <summary>
		/// As with the response reader, empty or non-object text yields false and a default
		/// Request, and anything else is delegated.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.GetLoginIdByNickName.Request deserializedObject, bool isShorten = true)
		{
			var parsedObject = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(parsedObject == null || parsedObject.Count == 0)
			{
				deserializedObject = new Shared.GetLoginIdByNickName.Request();
				return false;
			}

			return ParseJsonObject(parsedObject, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true and fills all seven properties, using letters only for
		/// RequestTimeMs, VersionTimeMs, LoginId and SessionId when isShorten is true.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.GetLoginIdByNickName.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GetLoginIdByNickName.Request();
			if(isShorten)
			{
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<System.String>(d, "NickName");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				// ProcessTimeMs keeps its full key even in short mode, which matches the encoder
				// and the absence of a letter for it in GetConvertDictionary.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<System.String>(d, "NickName");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			// As above, true means only that the dictionary was read, not that the expected keys
			// were present.
			return true;
		}
		
		public static string EncodeJsonString(Shared.GetLoginIdByNickName.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Builds the request's dictionary. Null NickName, LoginId and SessionId are omitted, while
		/// the three Int64 times and the flag are always written as invariant-culture text.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.GetLoginIdByNickName.Request deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
				return d;
			
			if(isShorten)
			{
				if(deserializedObject.NickName != null)
				{
					d.Add("NickName", deserializedObject.NickName);
				}
				// In short mode a RequestTimeMs of 42 is written as "R": "42", and a LoginId goes
				// under "L". Both letters mean other fields in the response classes.
				d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
				{
					d.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					d.Add("S", deserializedObject.SessionId);
				}
				// IsUserRegistered uses its full key in both branches, which matches the reader.
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				if(deserializedObject.NickName != null)
				{
					d.Add("NickName", deserializedObject.NickName);
				}
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					d.Add("SessionId", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
	
	
	/// <summary>
	/// Reads and writes Shared.GetLoginIdByNickName.Response. It follows the same layout as the
	/// CBTNickName response, but carries LoginId instead of NickName and AccountFlag, and its
	/// ErrorCode enum comes from its own namespace.
	/// </summary>
	public static class JsonDeserializer_Shared_GetLoginIdByNickName_Response
	{
		/// <summary>
		/// Returns string.Empty, as the other response class does.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// This map is identical to the CBTNickName response map, so the two response types shorten
		/// their shared base fields in the same way. LoginId, ErrorCode and IsUserRegistered are
		/// not listed.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new System.Collections.Generic.Dictionary<string, string>();
			if(isPropertyToShorten)
			{
				dic.Add("ServicePath", "P");
				dic.Add("RequestLatency", "L");
				dic.Add("ProcessDelayMs", "D");
				dic.Add("ProcessTimeMs", "T");
				dic.Add("ResponseTimeMs", "R");
				dic.Add("NeedUpdateAsset", "U");
				dic.Add("BaseErrorCode", "B");
				dic.Add("MessageKey", "K");
				dic.Add("MessageArg", "A");
				dic.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				dic.Add("P", "ServicePath");
				dic.Add("L", "RequestLatency");
				dic.Add("D", "ProcessDelayMs");
				dic.Add("T", "ProcessTimeMs");
				dic.Add("R", "ResponseTimeMs");
				dic.Add("U", "NeedUpdateAsset");
				dic.Add("B", "BaseErrorCode");
				dic.Add("K", "MessageKey");
				dic.Add("A", "MessageArg");
				dic.Add("M", "UpdatedMissionInfos");
			}
			return dic;
		}
		
		/// <summary>
		/// Returns false with a default Response for text that does not yield a non-empty JSON
		/// object, and otherwise returns the dictionary overload's result.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.GetLoginIdByNickName.Response deserializedObject, bool isShorten = true)
		{
			var parsedObject = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(parsedObject == null || parsedObject.Count == 0)
			{
				deserializedObject = new Shared.GetLoginIdByNickName.Response();
				return false;
			}

			return ParseJsonObject(parsedObject, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true, and it must use the same key per field and mode as the
		/// EncodeJsonObject below for a round trip to restore the object.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.GetLoginIdByNickName.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GetLoginIdByNickName.Response();
			if(isShorten)
			{
				// ErrorCode is parsed as this namespace's own enum, under the full key, in both
				// modes.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GetLoginIdByNickName.ErrorCode>(d, "ErrorCode");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// Nested mission entries follow the parent's isShorten, so a short-mode response
				// expects short keys inside each element as well.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GetLoginIdByNickName.ErrorCode>(d, "ErrorCode");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			// True is returned whether or not LoginId or any other key was found.
			return true;
		}
		
		public static string EncodeJsonString(Shared.GetLoginIdByNickName.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Builds this response's dictionary using the same rules as the CBTNickName encoder: null
		/// strings are omitted, numbers and booleans become invariant-culture text, and enums
		/// become their ToString names.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.GetLoginIdByNickName.Response deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
				return d;
			
			if(isShorten)
			{
				// ErrorCode is always written, even when it holds its default value, so a reader
				// always finds this key.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.ServicePath != null)
				{
					d.Add("P", deserializedObject.ServicePath);
				}
				// These four Int64 timings are always written. For example, a ProcessDelayMs of 0
				// still appears as "D": "0".
				d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					d.Add("K", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					d.Add("A", deserializedObject.MessageArg);
				}
				// "M" is always present in the output. Each UserMissionInfo is encoded by its own
				// class in the parent's key mode.
				d.Add("M", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.ServicePath != null)
				{
					d.Add("ServicePath", deserializedObject.ServicePath);
				}
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					d.Add("MessageKey", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					d.Add("MessageArg", deserializedObject.MessageArg);
				}
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			// The caller owns the new dictionary and may add keys to it before serializing. Keys
			// already used here would make a later Add throw.
			return d;
		}
	}
	
}
