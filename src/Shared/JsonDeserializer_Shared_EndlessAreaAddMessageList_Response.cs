/*
 * Converts EndlessAreaAddMessageList responses to and from MiniJSON dictionaries and strings, with
 * short or full keys chosen by isShorten. The string parser deserializes with MiniJSON and hands a
 * non-empty dictionary to the dictionary parser, which fills a new Response. Its two lists,
 * Message and UpdatedMissionInfos, are handled element by element through
 * BaseJsonDeserializer.ParseArray and EncodeArray, which are given the element classes' own
 * ParseJsonObject or EncodeJsonObject together with the same isShorten flag. The nested objects
 * therefore use the same key style as the outer one. EncodeJsonString serializes the dictionary
 * built by EncodeJsonObject.
 */
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.DataClass;
using Shared.EndlessAreaAddMessageList;

namespace Shared
{
    public static class JsonDeserializer_Shared_EndlessAreaAddMessageList_Response
    {
        public static string GetServiceName()
        {
            // Unlike the request class, which returns Request.ServiceName, this returns an empty
            // string.
            return string.Empty;
        }
        
        /// <summary>
        /// Maps property names to one-letter keys when true and back when false. ErrorCode, Message
        /// and IsUserRegistered have no entry, because they are read and written under their full
        /// names in both modes. "L" here stands for RequestLatency, while the request classes use
        /// "L" for LoginId, so each map only applies to its own type.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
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
        /// Yields false with a default Response when the JSON is not a non-empty object; otherwise
        /// returns the result of the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(
			string jsonString, out Shared.EndlessAreaAddMessageList.Response deserializedObject, bool isShorten = true)
        {
            var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.EndlessAreaAddMessageList.Response();
                return false;
            }
            
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true with a newly created Response, whatever keys the dictionary holds.
        /// </summary>
        public static bool ParseJsonObject(
			System.Collections.IDictionary dictionary, out Shared.EndlessAreaAddMessageList.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.EndlessAreaAddMessageList.Response();
			if( isShorten ) {
				// ErrorCode is looked up under its full name in either mode, and ParseEnum
				// converts the stored value into the endpoint's ErrorCode enum.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.EndlessAreaAddMessageList.ErrorCode>(dictionary, "ErrorCode");
// Each element of the "Message" array goes through the element type's ParseJsonObject with the
// same isShorten value, so the nested objects must use the same key style as this response.
deserializedObject.Message = BaseJsonDeserializer.ParseArray<Shared.DataClass.EndlessAreaMessage>(dictionary, "Message", isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaMessage.ParseJsonObject);
deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(dictionary, "P");
deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(dictionary, "L");
deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "D");
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "T");
deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "R");
deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(dictionary, "U");
// BaseErrorCode uses the shared enum type from BaseSocketItem, not this endpoint's ErrorCode.
deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(dictionary, "B");
deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(dictionary, "K");
deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(dictionary, "A");
// In short mode the mission list comes from "M"; the other branch reads "UpdatedMissionInfos".
deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(dictionary, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(dictionary, "IsUserRegistered");
			}
			else {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.EndlessAreaAddMessageList.ErrorCode>(dictionary, "ErrorCode");
deserializedObject.Message = BaseJsonDeserializer.ParseArray<Shared.DataClass.EndlessAreaMessage>(dictionary, "Message", isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaMessage.ParseJsonObject);
deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(dictionary, "ServicePath");
deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(dictionary, "RequestLatency");
deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "ProcessDelayMs");
deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "ProcessTimeMs");
deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(dictionary, "ResponseTimeMs");
deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(dictionary, "NeedUpdateAsset");
deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(dictionary, "BaseErrorCode");
deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(dictionary, "MessageKey");
deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(dictionary, "MessageArg");
deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(dictionary, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(dictionary, "IsUserRegistered");
			}
			return true;
		}
		
		public static string EncodeJsonString(
			Shared.EndlessAreaAddMessageList.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize( EncodeJsonObject( deserializedObject, isShorten ) );
		}

		public static Dictionary<string,object> EncodeJsonObject (
			Shared.EndlessAreaAddMessageList.Response deserializedObject, bool isShorten = true)
		{
			var dict = new Dictionary<string, object>();
			// A null response gives an empty dictionary, which serializes as an empty object.
			if( deserializedObject == null ) {return dict;}

			if( isShorten ) {
				// Enums are written with ToString(), which gives the member name for a defined
				// value rather than its number.
				dict.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
// The list is always added, even when null, and what EncodeArray puts there for a null list is
// decided by EncodeArray itself. Each element is encoded by the element type's EncodeJsonObject
// with the same isShorten value.
dict.Add("Message", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EndlessAreaMessage>(deserializedObject.Message, isShorten,JsonDeserializer_Shared_DataClass_EndlessAreaMessage.EncodeJsonObject));
// Null strings such as ServicePath, MessageKey and MessageArg are left out, so the key is missing
// rather than holding null.
if (deserializedObject.ServicePath != null) { dict.Add("P", deserializedObject.ServicePath); }
dict.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
dict.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
dict.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
dict.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
// Booleans become the strings "True" or "False", and longs become invariant-culture digit strings.
dict.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
dict.Add("B", deserializedObject.BaseErrorCode.ToString());
if (deserializedObject.MessageKey != null) { dict.Add("K", deserializedObject.MessageKey); }
if (deserializedObject.MessageArg != null) { dict.Add("A", deserializedObject.MessageArg); }
// Mission infos are encoded element by element in the same way as Message, here under the short
// key "M".
dict.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten,JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
dict.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				// Full-name branch: the same fields in the same order, with each key equal to its
				// property name.
				dict.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
dict.Add("Message", BaseJsonDeserializer.EncodeArray<Shared.DataClass.EndlessAreaMessage>(deserializedObject.Message, isShorten,JsonDeserializer_Shared_DataClass_EndlessAreaMessage.EncodeJsonObject));
if (deserializedObject.ServicePath != null) { dict.Add("ServicePath", deserializedObject.ServicePath); }
dict.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
dict.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
dict.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
dict.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
dict.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
dict.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
if (deserializedObject.MessageKey != null) { dict.Add("MessageKey", deserializedObject.MessageKey); }
if (deserializedObject.MessageArg != null) { dict.Add("MessageArg", deserializedObject.MessageArg); }
dict.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten,JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
dict.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dict;
		}
    }
}
