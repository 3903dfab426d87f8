/*
 * Converts GachaRoom UseWebSocket responses between Response objects and MiniJSON dictionaries or
 * strings, including a nested list of UserMissionInfo. ParseJsonObject(string) deserializes text
 * and passes the dictionary to the overload that fills a new Response. EncodeJsonObject builds the
 * dictionary that EncodeJsonString serializes. When isShorten is true, ten fields travel under
 * one-letter keys listed in GetConvertDictionary, while ErrorCode and IsUserRegistered keep their
 * full names. The flag is passed down to the UserMissionInfo mapper, so nested items use the same
 * key style as the outer object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_GachaRoom_UseWebSocket_Response
	{
		/// <summary>
		/// Returns String.Empty instead of reading a ServiceName member, unlike the request
		/// mappers.
		/// </summary>
		public static string GetServiceName()
		{
			return String.Empty;
		}
		
		/// <summary>
		/// Builds a new map per call, long to short when true and short to long when false. The
		/// letters here are specific to this response: "L" is RequestLatency and "R" is
		/// ResponseTimeMs, while the request mappers use "L" for LoginId and "R" for RequestTimeMs,
		/// so dictionaries from different mappers must not be mixed.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dictionary = new Dictionary<string, string>();
		
			if (isPropertyToShorten)
            {
                dictionary.Add("ServicePath", "P");
                dictionary.Add("RequestLatency", "L");
                dictionary.Add("ProcessDelayMs", "D");
                dictionary.Add("ProcessTimeMs", "T");
                dictionary.Add("ResponseTimeMs", "R");
                dictionary.Add("NeedUpdateAsset", "U");
                dictionary.Add("BaseErrorCode", "B");
                dictionary.Add("MessageKey", "K");
                dictionary.Add("MessageArg", "A");
                dictionary.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                dictionary.Add("P", "ServicePath");
                dictionary.Add("L", "RequestLatency");
                dictionary.Add("D", "ProcessDelayMs");
                dictionary.Add("T", "ProcessTimeMs");
                dictionary.Add("R", "ResponseTimeMs");
                dictionary.Add("U", "NeedUpdateAsset");
                dictionary.Add("B", "BaseErrorCode");
                dictionary.Add("K", "MessageKey");
                dictionary.Add("A", "MessageArg");
                dictionary.Add("M", "UpdatedMissionInfos");
            }
            
            return dictionary;
		}

        /// <summary>
        /// Returns false with an empty Response when the text is not a JSON object or has no keys;
        /// otherwise it returns whatever the dictionary overload returns.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.GachaRoom.UseWebSocket.Response deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;

            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.GachaRoom.UseWebSocket.Response();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true once all fields are assigned, regardless of which keys were present; any
        /// per-key handling is in BaseJsonDeserializer.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.GachaRoom.UseWebSocket.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.GachaRoom.UseWebSocket.Response();

            if (isShorten)
            {
                // ErrorCode and the trailing IsUserRegistered use the same key in both branches;
                // only the ten fields listed in GetConvertDictionary switch keys.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GachaRoom.UseWebSocket.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
                // isShorten is forwarded with the UserMissionInfo parser, so each array element is
                // read with the same key style as this object.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GachaRoom.UseWebSocket.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            return true;
        }

        public static string EncodeJsonString(Shared.GachaRoom.UseWebSocket.Response deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// A null Response gives an empty dictionary, which ParseJsonObject(string) would answer
        /// with false.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.GachaRoom.UseWebSocket.Response deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();

            if (deserializedObject == null)
                return d;
            
            if (isShorten)
            {
                // Two enums are written here, ErrorCode and BaseErrorCode, each by member name
                // through ToString; a value with no named member comes out as its number.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // ServicePath, MessageKey and MessageArg are left out when null instead of being
                // written as JSON null.
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("P", deserializedObject.ServicePath);
                }
                // Latency and time values become invariant-culture strings, e.g. 250 becomes
                // "250", so the output is the same on every machine culture.
                d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                // NeedUpdateAsset is written as the string "True" or "False", not as a JSON
                // boolean.
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    d.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    d.Add("A", deserializedObject.MessageArg);
                }
                // The mission list is always added under "M", even when UpdatedMissionInfos is
                // null; what appears in that case depends on BaseJsonDeserializer.EncodeArray.
                // Each element goes through UserMissionInfo's EncodeJsonObject with the same
                // isShorten.
                d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // No letter is assigned to IsUserRegistered, so its key is the same in both
                // branches. A new shortened field must not reuse a letter already in this branch,
                // because Dictionary.Add throws ArgumentException on a duplicate key.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (deserializedObject.ServicePath != null)
                {
                    d.Add("ServicePath", deserializedObject.ServicePath);
                }
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    d.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    d.Add("MessageArg", deserializedObject.MessageArg);
                }
                // In the long style the list key is "UpdatedMissionInfos", but isShorten is still
                // passed through as false, so the nested items use long keys as well.
                d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
	}
}
