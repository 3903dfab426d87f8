/*
 * Converts a TestLog response to and from a JSON object in either long-key or one-letter-key form,
 * chosen by isShorten. Text goes through MiniJSON into an IDictionary and then into a new
 * response, field by field. Encoding builds a dictionary that MiniJSON turns back into text. The
 * nested UpdatedMissionInfos list is handed to BaseJsonDeserializer's array helpers together with
 * the UserMissionInfo converter and the same isShorten flag, so nested items use the same key
 * style as the outer object. The short keys differ from the request converters: here "L" is
 * RequestLatency and "R" is ResponseTimeMs.
 */
using System.Collections.Generic;
using Shared;
using Shared.TestLog;
using Shared.DataClass;
using System.Collections;
using System.Globalization;

namespace Shared {
    public static class JsonDeserializer_Shared_TestLog_Response {
        
        /// <summary>
        /// Responses carry no service name here, so this returns an empty string.
        /// </summary>
        public static string GetServiceName(){
            return string.Empty;
        }


		/// <summary>
		/// Returns a new map on each call, from full name to short key when the flag is true and
		/// the reverse when false, e.g. "ResponseTimeMs" -&gt; "R" or "R" -&gt; "ResponseTimeMs".
		/// ErrorCode and IsUserRegistered are not mapped because both formats use those names
		/// unchanged.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			
			if(isPropertyToShorten){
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
			else{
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
		/// Gives false and a new default response when MiniJSON yields no non-empty object, for
		/// example on a top-level array. Otherwise it passes the dictionary to the overload below
		/// and returns that overload's result.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.TestLog.Response deserializedObject, bool isShorten = true) {
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			if(d == null || d.Count == 0){
				deserializedObject = new Shared.TestLog.Response();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}


		/// <summary>
		/// Always returns true. It fills a new response by reading each field under the key set
		/// picked by isShorten.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.TestLog.Response deserializedObject, bool isShorten = true) {
            deserializedObject = new Shared.TestLog.Response();
            
			if(isShorten){
				// ErrorCode is read under its full name in both branches.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.TestLog.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// Each element of the "M" array is parsed by the UserMissionInfo converter, with
				// isShorten passed down so the items use the same key style.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.TestLog.ErrorCode>(d, "ErrorCode");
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


		public static string EncodeJsonString(Shared.TestLog.Response deserializedObject, bool isShorten = true) {
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}


		/// <summary>
		/// Returns an empty dictionary for a null response. Otherwise it adds one entry per field,
		/// skipping null strings.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.TestLog.Response deserializedObject, bool isShorten = true) {
			Dictionary<string, object> encodingDictionary = new Dictionary<string, object>();

			if(deserializedObject == null){
				return encodingDictionary;
			}

			if(isShorten){
				// Enums are written with ToString(), which gives the member name; numbers and
				// booleans use the invariant culture, e.g. RequestLatency 42 gives "42" and
				// NeedUpdateAsset false gives "False".
				encodingDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.ServicePath != null){
					encodingDictionary.Add("P", deserializedObject.ServicePath);
				}
				encodingDictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null){
					encodingDictionary.Add("K", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null){
					encodingDictionary.Add("A", deserializedObject.MessageArg);
				}
				// The mission list is always added under "M", with each item encoded by the
				// UserMissionInfo converter in the same key style; how a null list is written is
				// left to EncodeArray.
				encodingDictionary.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				encodingDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else{
				encodingDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.ServicePath != null){
					encodingDictionary.Add("ServicePath", deserializedObject.ServicePath);
				}
				encodingDictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null){
					encodingDictionary.Add("MessageKey", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null){
					encodingDictionary.Add("MessageArg", deserializedObject.MessageArg);
				}
				encodingDictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				encodingDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return encodingDictionary;
		}
    }
}
