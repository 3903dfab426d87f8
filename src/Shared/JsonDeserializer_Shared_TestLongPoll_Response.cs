/*
 * Converts a TestLongPoll response to and from a JSON object, using either full property names or
 * one-letter keys as selected by isShorten. Parsing turns text into an IDictionary with MiniJSON
 * and then copies each field into a new response. Encoding fills a string-keyed dictionary for
 * MiniJSON to serialize. UpdatedMissionInfos is delegated item by item to the UserMissionInfo
 * converter through BaseJsonDeserializer, with the same isShorten flag, so nested and outer keys
 * match in style. The field set and key letters match the TestLog response converter above; only
 * the ErrorCode enum type differs.
 */
using System.Collections.Generic;
using Shared;
using Shared.TestLongPoll;
using Shared.DataClass;
using System.Collections;
using System.Globalization;

namespace Shared {
    public static class JsonDeserializer_Shared_TestLongPoll_Response {
        
        /// <summary>
        /// Returns an empty string because no service name is attached to this response type.
        /// </summary>
        public static string GetServiceName(){
            return string.Empty;
        }


		/// <summary>
		/// Creates a fresh lookup on each call: long-to-short when isPropertyToShorten is true,
		/// short-to-long otherwise, e.g. "NeedUpdateAsset" -&gt; "U" or "U" -&gt;
		/// "NeedUpdateAsset". ErrorCode and IsUserRegistered have no entry since they are written
		/// under their full names in both forms.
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
		/// A failed parse still yields a usable, default-constructed response, so callers must
		/// check the return value rather than test the out value for null. The result is false for
		/// text that does not deserialize to a non-empty object.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.TestLongPoll.Response deserializedObject, bool isShorten = true) {
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			if(d == null || d.Count == 0){
				deserializedObject = new Shared.TestLongPoll.Response();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}


		/// <summary>
		/// Always returns true and replaces the out value with a new response. Each field is read
		/// under the key set chosen by isShorten.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.TestLongPoll.Response deserializedObject, bool isShorten = true) {
            deserializedObject = new Shared.TestLongPoll.Response();
            
			if(isShorten){
				// ErrorCode is parsed into the TestLongPoll enum and keeps its full key in both
				// branches.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.TestLongPoll.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// The "M" array is parsed item by item with the UserMissionInfo parser, which
				// receives the same isShorten flag.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.TestLongPoll.ErrorCode>(d, "ErrorCode");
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


		public static string EncodeJsonString(Shared.TestLongPoll.Response deserializedObject, bool isShorten = true) {
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}


		/// <summary>
		/// A null response gives an empty dictionary. Otherwise every field is added except null
		/// strings, which are omitted rather than written as null.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.TestLongPoll.Response deserializedObject, bool isShorten = true) {
			Dictionary<string, object> encodingDictionary = new Dictionary<string, object>();

			if(deserializedObject == null){
				return encodingDictionary;
			}

			if(isShorten){
				// Enum fields are written as their ToString() names. Numbers and booleans use the
				// invariant culture so the text does not depend on the current culture, e.g.
				// ProcessDelayMs 250 gives "250".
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
				// The mission list is encoded with EncodeArray and the UserMissionInfo encoder in
				// the same key style. The entry is added whatever the list holds, leaving null
				// handling to EncodeArray.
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
