/*
 * Converts a battle skill use response between its object form and a MiniJSON dictionary or JSON
 * text. A boolean flag picks either short keys or full property names. Reading goes from the
 * string overload of ParseJsonObject, which deserializes the text, to the dictionary overload,
 * which fills a new response field by field. Writing goes from EncodeJsonString through
 * EncodeJsonObject to Json.Serialize. GetConvertDictionary exposes the name mapping so callers can
 * rename keys themselves. The same flag value must be used when writing and reading, because each
 * mode uses only its own keys.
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
	#region BattleSkillUse Data Deserializer
	public static class JsonDeserializer_Shared_BattleSkillUse_Response
	{
		/// <summary>
		/// Reads the name from the request type, so the value is the one declared on
		/// Shared.BattleSkillUse.Request.
		/// </summary>
		public static string GetServiceName ()
		{
			return Shared.BattleSkillUse.Request.ServiceName;
		}
		
		/// <summary>
		/// With the flag true the map goes from full property name to short key, for example
		/// ResponseTimeMs to R. With it false the same ten pairs are reversed, for example R to
		/// ResponseTimeMs. ErrorCode and IsUserRegistered appear in neither map because they keep
		/// their full names in both key forms.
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
/// Returns false when the text does not become a dictionary (the as cast gives null) or becomes an
/// empty one. In that case the out parameter holds a new default response, so it is never null.
/// Otherwise it hands the dictionary to the overload below and returns its result.
/// </summary>
public static bool ParseJsonObject (string jsonString, out Shared.BattleSkillUse.Response deserializedObject, bool isShorten = true)
		{
			IDictionary statusCodeObject = Json.Deserialize(jsonString) as IDictionary;
			if (statusCodeObject == null || statusCodeObject.Count == 0)
			{
				// Empty, we assume that statusCode is always returned.
				deserializedObject = new Shared.BattleSkillUse.Response();
				return false;
			}
			
			return ParseJsonObject (statusCodeObject, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true and always assigns a fresh response. Each field is fetched by the
		/// key for the chosen mode, so the flag must match the form d was written in.
		/// </summary>
		public static bool ParseJsonObject (IDictionary d, out Shared.BattleSkillUse.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.BattleSkillUse.Response();
			
			if (isShorten == true)
			{
				// ErrorCode and IsUserRegistered are read under their full names even in the short
				// form, matching how EncodeJsonObject writes them.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BattleSkillUse.ErrorCode>(d,"ErrorCode");
deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d,"P");
deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d,"L");
deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d,"D");
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d,"T");
deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d,"R");
deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d,"U");
deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d,"B");
deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d,"K");
deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d,"A");
// The flag is passed on, so each nested UserMissionInfo element is read in the same key form as
// this response.
deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d,"M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d,"IsUserRegistered");

			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BattleSkillUse.ErrorCode>(d,"ErrorCode");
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
        
		/// <summary>
		/// Serializes the dictionary built by EncodeJsonObject, so a null response becomes an empty
		/// JSON object.
		/// </summary>
		public static string EncodeJsonString (Shared.BattleSkillUse.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject (deserializedObject, isShorten));
		}
		/// <summary>
		/// Each branch writes exactly the keys that the matching branch of ParseJsonObject reads. A
		/// null response gives an empty dictionary instead of an exception.
		/// </summary>
		public static Dictionary< string,object > EncodeJsonObject (Shared.BattleSkillUse.Response deserializedObject, bool isShorten = true)
		{
			Dictionary< string,object > jd = new Dictionary< string,object >();
			
			if (deserializedObject == null)
			{
				return jd;
			}
			
			if (isShorten == true)
			{
				jd.Add("ErrorCode",deserializedObject.ErrorCode.ToString());
// Null strings are left out of the output rather than written as null; the same holds for
// MessageKey and MessageArg below.
if(deserializedObject.ServicePath!=null) { jd.Add("P",deserializedObject.ServicePath);}
// Numbers are stored as strings formatted with the invariant culture, so a latency of 1500 is
// written as "1500" whatever the current culture is.
jd.Add("L",deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
jd.Add("D",deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
jd.Add("T",deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
jd.Add("R",deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
jd.Add("U",deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
// Enums are written through ToString, normally giving the member name rather than its number.
jd.Add("B",deserializedObject.BaseErrorCode.ToString());
if(deserializedObject.MessageKey!=null) { jd.Add("K",deserializedObject.MessageKey);}
if(deserializedObject.MessageArg!=null) { jd.Add("A",deserializedObject.MessageArg);}
// M is always added, even when the list is null. What a null or empty list becomes is up to
// EncodeArray, and the flag again carries down to each element.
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
jd.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

			}
			
			return jd;
		}
	}

	#endregion
}
