/*
 * Converts the battle speak basic request and response between their object forms and MiniJSON
 * dictionaries or JSON text, with one static converter class for each. Both classes follow the
 * same path. The string overload of ParseJsonObject deserializes the text and passes the
 * dictionary to the dictionary overload, which fills a new object. EncodeJsonString serializes
 * what EncodeJsonObject builds. A boolean flag picks short or full-name keys and must be the same
 * when writing and reading. The short letters are assigned per type and overlap: L is LoginId in
 * the request but RequestLatency in the response, and R is RequestTimeMs in one but ResponseTimeMs
 * in the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.DataClass;
using MiniJSON;
namespace Shared
{
	#region BattleSpeakBasic Data Deserializer
	/// <summary>
	/// Holds no state. Only the four fields listed in GetConvertDictionary are shortened;
	/// BattleHashId, BattleId, Type, ProcessTimeMs and IsUserRegistered keep their full names in
	/// both forms.
	/// </summary>
	public static class JsonDeserializer_Shared_BattleSpeakBasic_Request
	{
		/// <summary>
		/// Returns the service name declared on the request type; the response converter below
		/// returns the same value.
		/// </summary>
		public static string GetServiceName ()
		{
			return Shared.BattleSpeakBasic.Request.ServiceName;
		}
		
		/// <summary>
		/// Maps the four shortened request fields in either direction, for example VersionTimeMs to
		/// V when the flag is true and V to VersionTimeMs when it is false. Because R and L stand
		/// for different fields in the response map, this dictionary cannot be used to rename
		/// response keys.
		/// </summary>
		public static Dictionary< string, string > GetConvertDictionary (bool isPropertyToShorten = true)
		{
			Dictionary< string, string > convertDictionary = new Dictionary< string, string >();
			
			if (isPropertyToShorten == true)
			{
				// Convert to short type
				convertDictionary.Add("RequestTimeMs","R");
convertDictionary.Add("VersionTimeMs","V");
convertDictionary.Add("LoginId","L");
convertDictionary.Add("SessionId","S");

			}
			else
			{
				// Convert to verbose type
				convertDictionary.Add("R","RequestTimeMs");
convertDictionary.Add("V","VersionTimeMs");
convertDictionary.Add("L","LoginId");
convertDictionary.Add("S","SessionId");

			}

			return convertDictionary;
		}
/// <summary>
/// Returns false with a new default request when the text does not deserialize to a dictionary or
/// the dictionary is empty, so the out value is never null. Otherwise it delegates to the
/// dictionary overload.
/// </summary>
public static bool ParseJsonObject (string jsonString, out Shared.BattleSpeakBasic.Request deserializedObject, bool isShorten = true)
		{
			IDictionary statusCodeObject = Json.Deserialize(jsonString) as IDictionary;
			if (statusCodeObject == null || statusCodeObject.Count == 0)
			{
				// Empty, we assume that statusCode is always returned.
				deserializedObject = new Shared.BattleSpeakBasic.Request();
				return false;
			}
			
			return ParseJsonObject (statusCodeObject, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true and always assigns a fresh request. The two branches differ only in
		/// the request time, version time, login and session keys; every other key is read under
		/// its full name either way.
		/// </summary>
		public static bool ParseJsonObject (IDictionary d, out Shared.BattleSpeakBasic.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.BattleSpeakBasic.Request();
			
			if (isShorten == true)
			{
				deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d,"BattleHashId");
deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d,"BattleId");
deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BattlePlayerSpeakEnum>(d,"Type");
deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d,"R");
// ProcessTimeMs keeps its full name here even in the short form, whereas the response shortens it
// to T.
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d,"ProcessTimeMs");
deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d,"V");
deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d,"L");
deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d,"S");
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d,"IsUserRegistered");

			}
			else
			{
				deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d,"BattleHashId");
deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d,"BattleId");
deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.BattlePlayerSpeakEnum>(d,"Type");
deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d,"RequestTimeMs");
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d,"ProcessTimeMs");
deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d,"VersionTimeMs");
deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d,"LoginId");
deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d,"SessionId");
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d,"IsUserRegistered");

			}
			
			return true;
		}
        
		public static string EncodeJsonString (Shared.BattleSpeakBasic.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject (deserializedObject, isShorten));
		}
		/// <summary>
		/// Each branch writes the same keys that its matching parse branch reads. A null request
		/// yields an empty dictionary.
		/// </summary>
		public static Dictionary< string,object > EncodeJsonObject (Shared.BattleSpeakBasic.Request deserializedObject, bool isShorten = true)
		{
			Dictionary< string,object > jd = new Dictionary< string,object >();
			
			if (deserializedObject == null)
			{
				return jd;
			}
			
			if (isShorten == true)
			{
				// Null strings (BattleHashId here, and LoginId and SessionId below) are omitted
				// rather than written as null. The numbers, the enum and the bool are always
				// present.
				if(deserializedObject.BattleHashId!=null) { jd.Add("BattleHashId",deserializedObject.BattleHashId);}
// Longs become invariant-culture strings, so a BattleId of 42 is stored as "42".
jd.Add("BattleId",deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
// Type is written through ToString, normally giving its member name.
jd.Add("Type",deserializedObject.Type.ToString());
jd.Add("R",deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
jd.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
jd.Add("V",deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
if(deserializedObject.LoginId!=null) { jd.Add("L",deserializedObject.LoginId);}
if(deserializedObject.SessionId!=null) { jd.Add("S",deserializedObject.SessionId);}
// The bool is written as "True" or "False" under its full name in both branches.
jd.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

			}
			else
			{
				if(deserializedObject.BattleHashId!=null) { jd.Add("BattleHashId",deserializedObject.BattleHashId);}
jd.Add("BattleId",deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
jd.Add("Type",deserializedObject.Type.ToString());
jd.Add("RequestTimeMs",deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
jd.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
jd.Add("VersionTimeMs",deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
if(deserializedObject.LoginId!=null) { jd.Add("LoginId",deserializedObject.LoginId);}
if(deserializedObject.SessionId!=null) { jd.Add("SessionId",deserializedObject.SessionId);}
jd.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

			}
			
			return jd;
		}
	}

	#endregion
	#region BattleSpeakBasic Data Deserializer
	/// <summary>
	/// Uses the same ten-field key map and field set as the BattleSkillUse response converter, but
	/// is bound to the BattleSpeakBasic types and error code enum.
	/// </summary>
	public static class JsonDeserializer_Shared_BattleSpeakBasic_Response
	{
		/// <summary>
		/// Reads the name from the request type, so both converters in this file return the same
		/// service name.
		/// </summary>
		public static string GetServiceName ()
		{
			return Shared.BattleSpeakBasic.Request.ServiceName;
		}
		
		/// <summary>
		/// Maps full names to short keys when the flag is true, for example UpdatedMissionInfos to
		/// M, and the reverse when it is false. ErrorCode and IsUserRegistered are absent because
		/// they are never shortened.
		/// </summary>
		public static Dictionary< string, string > GetConvertDictionary (bool isPropertyToShorten = true)
		{
			Dictionary< string, string > convertDictionary = new Dictionary< string, string >();
			
			if (isPropertyToShorten == true)
			{
				// Convert to short type
				convertDictionary.Add("ServicePath","P");
convertDictionary.Add("RequestLatency","L");
convertDictionary.Add("ProcessDelayMs","D");
convertDictionary.Add("ProcessTimeMs","T");
convertDictionary.Add("ResponseTimeMs","R");
convertDictionary.Add("NeedUpdateAsset","U");
convertDictionary.Add("BaseErrorCode","B");
convertDictionary.Add("MessageKey","K");
convertDictionary.Add("MessageArg","A");
convertDictionary.Add("UpdatedMissionInfos","M");

			}
			else
			{
				// Convert to verbose type
				convertDictionary.Add("P","ServicePath");
convertDictionary.Add("L","RequestLatency");
convertDictionary.Add("D","ProcessDelayMs");
convertDictionary.Add("T","ProcessTimeMs");
convertDictionary.Add("R","ResponseTimeMs");
convertDictionary.Add("U","NeedUpdateAsset");
convertDictionary.Add("B","BaseErrorCode");
convertDictionary.Add("K","MessageKey");
convertDictionary.Add("A","MessageArg");
convertDictionary.Add("M","UpdatedMissionInfos");

			}

			return convertDictionary;
		}
/// <summary>
/// Same early exit as the request: input that does not deserialize, or deserializes to an empty
/// dictionary, gives false and a fresh default response.
/// </summary>
public static bool ParseJsonObject (string jsonString, out Shared.BattleSpeakBasic.Response deserializedObject, bool isShorten = true)
		{
			IDictionary statusCodeObject = Json.Deserialize(jsonString) as IDictionary;
			if (statusCodeObject == null || statusCodeObject.Count == 0)
			{
				// Empty, we assume that statusCode is always returned.
				deserializedObject = new Shared.BattleSpeakBasic.Response();
				return false;
			}
			
			return ParseJsonObject (statusCodeObject, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true. ErrorCode is read under its full name in both branches, and the two
		/// enum fields are parsed with their own enum types.
		/// </summary>
		public static bool ParseJsonObject (IDictionary d, out Shared.BattleSpeakBasic.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.BattleSpeakBasic.Response();
			
			if (isShorten == true)
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BattleSpeakBasic.ErrorCode>(d,"ErrorCode");
deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d,"P");
deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d,"L");
deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d,"D");
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d,"T");
deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d,"R");
deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d,"U");
deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d,"B");
deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d,"K");
deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d,"A");
// The flag travels into the element parser, so nested mission entries use the same key form as the
// response.
deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d,"M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d,"IsUserRegistered");

			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BattleSpeakBasic.ErrorCode>(d,"ErrorCode");
deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d,"ServicePath");
deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d,"RequestLatency");
deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d,"ProcessDelayMs");
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d,"ProcessTimeMs");
deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d,"ResponseTimeMs");
deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d,"NeedUpdateAsset");
deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d,"BaseErrorCode");
deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d,"MessageKey");
deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d,"MessageArg");
deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d,"UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d,"IsUserRegistered");

			}
			
			return true;
		}
        
		public static string EncodeJsonString (Shared.BattleSpeakBasic.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject (deserializedObject, isShorten));
		}
		/// <summary>
		/// Mirrors the parse overload key for key. A null response gives an empty dictionary, and
		/// null ServicePath, MessageKey and MessageArg values are skipped.
		/// </summary>
		public static Dictionary< string,object > EncodeJsonObject (Shared.BattleSpeakBasic.Response deserializedObject, bool isShorten = true)
		{
			Dictionary< string,object > jd = new Dictionary< string,object >();
			
			if (deserializedObject == null)
			{
				return jd;
			}
			
			if (isShorten == true)
			{
				jd.Add("ErrorCode",deserializedObject.ErrorCode.ToString());
if(deserializedObject.ServicePath!=null) { jd.Add("P",deserializedObject.ServicePath);}
// Timing values are longs written as invariant strings, so a ResponseTimeMs of 250 becomes "250".
jd.Add("L",deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
jd.Add("D",deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
jd.Add("T",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
jd.Add("R",deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
jd.Add("U",deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
jd.Add("B",deserializedObject.BaseErrorCode.ToString());
if(deserializedObject.MessageKey!=null) { jd.Add("K",deserializedObject.MessageKey);}
if(deserializedObject.MessageArg!=null) { jd.Add("A",deserializedObject.MessageArg);}
// M is added even for a null list; what a null or empty list becomes is up to EncodeArray, which
// encodes each element with the same flag.
jd.Add("M",BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
jd.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

			}
			else
			{
				jd.Add("ErrorCode",deserializedObject.ErrorCode.ToString());
if(deserializedObject.ServicePath!=null) { jd.Add("ServicePath",deserializedObject.ServicePath);}
jd.Add("RequestLatency",deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
jd.Add("ProcessDelayMs",deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
jd.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
jd.Add("ResponseTimeMs",deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
jd.Add("NeedUpdateAsset",deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
jd.Add("BaseErrorCode",deserializedObject.BaseErrorCode.ToString());
if(deserializedObject.MessageKey!=null) { jd.Add("MessageKey",deserializedObject.MessageKey);}
if(deserializedObject.MessageArg!=null) { jd.Add("MessageArg",deserializedObject.MessageArg);}
jd.Add("UpdatedMissionInfos",BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
// IsUserRegistered keeps its full name in both branches, matching the parse side.
jd.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

			}
			
			return jd;
		}
	}

	#endregion
}
