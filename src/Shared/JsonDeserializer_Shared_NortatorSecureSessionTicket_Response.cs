/*
 * Converts secure-session-ticket responses to and from MiniJSON dictionaries and JSON text,
 * choosing short or full keys with an isShorten flag. Ten common response fields have one-letter
 * short keys. ErrorCode, ReturnCode, ReturnMessage and IsUserRegistered always keep their full
 * names. The UpdatedMissionInfos list is handed to BaseJsonDeserializer's array helpers together
 * with the UserMissionInfo converter's own parse or encode method, and the same flag is passed
 * along, so nested entries use the outer object's key scheme. The string methods only wrap the
 * dictionary methods.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Shared;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_NortatorSecureSessionTicket_Response
	{
        /// <summary>
        /// Returns an empty string; unlike the request converters, it reads no service name from
        /// the type it handles.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// The letters here are specific to responses. R means ResponseTimeMs here but
        /// RequestTimeMs in the request converters, and L means RequestLatency here but LoginId
        /// there. Maps from the two converters therefore cannot be swapped. Note also that
        /// ProcessTimeMs is shortened to T here, while the request converters keep it unshortened.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>() ;
            if (isPropertyToShorten == true)
            {
                convertDictionary.Add("ServicePath", "P");
                convertDictionary.Add("RequestLatency", "L");
                convertDictionary.Add("ProcessDelayMs", "D");
                convertDictionary.Add("ProcessTimeMs", "T");
                convertDictionary.Add("ResponseTimeMs", "R");
                convertDictionary.Add("NeedUpdateAsset", "U");
                convertDictionary.Add("BaseErrorCode", "B");
                convertDictionary.Add("MessageKey", "K");
                convertDictionary.Add("MessageArg", "A");
                convertDictionary.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                convertDictionary.Add("P", "ServicePath");
                convertDictionary.Add("L", "RequestLatency");
                convertDictionary.Add("D", "ProcessDelayMs");
                convertDictionary.Add("T", "ProcessTimeMs");
                convertDictionary.Add("R", "ResponseTimeMs");
                convertDictionary.Add("U", "NeedUpdateAsset");
                convertDictionary.Add("B", "BaseErrorCode");
                convertDictionary.Add("K", "MessageKey");
                convertDictionary.Add("A", "MessageArg");
                convertDictionary.Add("M", "UpdatedMissionInfos");
            }
            return convertDictionary;
        }

        /// <summary>
        /// Anything that is not a non-empty JSON object gives false and a default response. The out
        /// value is always assigned, so callers can read it even on failure.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.NortatorSecureSessionTicket.Response deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.NortatorSecureSessionTicket.Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
            
        }

		/// <summary>
		/// Builds the response from d and always returns true. The two enum fields go through
		/// ParseEnum, while every other scalar goes through ParseValue with the key for the chosen
		/// scheme.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.NortatorSecureSessionTicket.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.NortatorSecureSessionTicket.Response();

            if (isShorten == true)
            {
                // ErrorCode, ReturnCode and ReturnMessage are read under their full names in both
                // branches.
                deserializedObject.ErrorCode = Shared.BaseJsonDeserializer.ParseEnum<Shared.NortatorSecureSessionTicket.ErrorCode>(d, "ErrorCode");
                deserializedObject.ReturnCode = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "ReturnCode");
                deserializedObject.ReturnMessage = Shared.BaseJsonDeserializer.ParseValue<string>(d, "ReturnMessage");
                deserializedObject.ServicePath = Shared.BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "L");
                deserializedObject.ProcessDelayMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "D");
                deserializedObject.ProcessTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "T");
                deserializedObject.ResponseTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = Shared.BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = Shared.BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = Shared.BaseJsonDeserializer.ParseValue<string>(d, "A");
                // isShorten is passed to ParseArray, and UserMissionInfo's ParseJsonObject is
                // supplied as the element parser. Nested mission entries are therefore expected in
                // the same key scheme as this object.
                deserializedObject.UpdatedMissionInfos = Shared.BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

            }
            else
            {
                deserializedObject.ErrorCode = Shared.BaseJsonDeserializer.ParseEnum<Shared.NortatorSecureSessionTicket.ErrorCode>(d, "ErrorCode");
                deserializedObject.ReturnCode = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "ReturnCode");
                deserializedObject.ReturnMessage = Shared.BaseJsonDeserializer.ParseValue<string>(d, "ReturnMessage");
                deserializedObject.ServicePath = Shared.BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = Shared.BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = Shared.BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = Shared.BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = Shared.BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                // Same list read under the full key, with the full-name scheme passed down to the
                // elements.
                deserializedObject.UpdatedMissionInfos = Shared.BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary>
        /// Serializes the dictionary from EncodeJsonObject, so the key scheme of the text follows
        /// isShorten exactly.
        /// </summary>
        public static string EncodeJsonString(Shared.NortatorSecureSessionTicket.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(Shared.JsonDeserializer_Shared_NortatorSecureSessionTicket_Response.EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// A null response gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.NortatorSecureSessionTicket.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dicObject = new Dictionary<string, object>() ;
            
            
            if (deserializedObject == null)
            {
                return dicObject;
            }

            if (isShorten == true)
            {
                // Enums are written through ToString() without a culture argument, which produces
                // the member name; they are not written with the invariant-culture number
                // formatting used for the other fields.
                dicObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                dicObject.Add("ReturnCode", deserializedObject.ReturnCode.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.ReturnMessage != null)
                {
                    dicObject.Add("ReturnMessage", deserializedObject.ReturnMessage);
                }
                // String fields are added only when they are not null. Value-type fields are
                // always written.
                if (deserializedObject.ServicePath != null)
                {
                    dicObject.Add("P", deserializedObject.ServicePath);
                }
                dicObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                // For example, ProcessTimeMs 250 is written as "T": "250" here and as
                // "ProcessTimeMs": "250" in the full-name branch.
                dicObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                // NeedUpdateAsset becomes the string "True" or "False" under the key U.
                dicObject.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    dicObject.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    dicObject.Add("A", deserializedObject.MessageArg);
                }
                // M is added without a null check, unlike the string fields; its value is whatever
                // EncodeArray returns. Each element is encoded by UserMissionInfo's converter
                // under the same isShorten flag.
                dicObject.Add("M", Shared.BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                dicObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

            }
            else
            {
                dicObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                dicObject.Add("ReturnCode", deserializedObject.ReturnCode.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.ReturnMessage != null)
                {
                    dicObject.Add("ReturnMessage", deserializedObject.ReturnMessage);
                }
                if (deserializedObject.ServicePath != null)
                {
                    dicObject.Add("ServicePath", deserializedObject.ServicePath);
                }
                dicObject.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                dicObject.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    dicObject.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    dicObject.Add("MessageArg", deserializedObject.MessageArg);
                }
                // Same nested encoding under the full key, so the mission entries also use full
                // names.
                dicObject.Add("UpdatedMissionInfos", Shared.BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                dicObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            
            return dicObject;
        }

	}

}
