/*
 * Converts a TestLog request between its object form and a JSON object keyed either by full
 * property names or by one-letter short keys. Reading goes from text through MiniJSON into an
 * IDictionary and then field by field into a new request. Writing builds a string-keyed dictionary
 * that MiniJSON serializes. The isShorten flag picks the key set on both sides, so a payload must
 * be read with the same flag it was written with.
 */
using System.Collections.Generic;
using Shared;
using Shared.TestLog;
using Shared.DataClass;
using System.Collections;
using System.Globalization;

namespace Shared {
    public static class JsonDeserializer_Shared_TestLog_Request {
        
        /// <summary>
        /// Comes from the request type itself rather than from any state in this class.
        /// </summary>
        public static string GetServiceName(){
            return Shared.TestLog.Request.ServiceName;
        }


		/// <summary>
		/// Builds a new map on every call: long name to short key when the flag is true, and the
		/// reverse when false, e.g. "LoginId" -&gt; "L" or "L" -&gt; "LoginId". ProcessTimeMs and
		/// IsUserRegistered have no entry because both formats write them under their full names.
		/// Add throws on a repeated key, so each short key must stay unique here.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			
			if(isPropertyToShorten){
				convertDictionary.Add("RequestTimeMs", "R");
				convertDictionary.Add("VersionTimeMs", "V");
				convertDictionary.Add("LoginId", "L");
				convertDictionary.Add("SessionId", "S");
			}
			else{
				convertDictionary.Add("R", "RequestTimeMs");
				convertDictionary.Add("V", "VersionTimeMs");
				convertDictionary.Add("L", "LoginId");
				convertDictionary.Add("S", "SessionId");
			}

			return convertDictionary;
		}


		/// <summary>
		/// Returns false when the text does not give a non-empty JSON object; a top-level array or
		/// scalar also fails the IDictionary cast. In that case the out value is a new default
		/// request, never null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.TestLog.Request deserializedObject, bool isShorten = true) {
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			if(d == null || d.Count == 0){
				deserializedObject = new Shared.TestLog.Request();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}


		/// <summary>
		/// Always returns true and always assigns a new object to the out value. Each field is
		/// looked up under its short or long key according to isShorten.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.TestLog.Request deserializedObject, bool isShorten = true) {
            deserializedObject = new Shared.TestLog.Request();
            
			if(isShorten){
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			
			return true;
		}


		public static string EncodeJsonString(Shared.TestLog.Request deserializedObject, bool isShorten = true) {
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}


		/// <summary>
		/// Numbers and booleans become invariant-culture strings, e.g. RequestTimeMs 1500 gives
		/// "1500" and true gives "True". Null strings are left out rather than written as null. A
		/// null request yields an empty dictionary.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.TestLog.Request deserializedObject, bool isShorten = true) {
			Dictionary<string, object> encodingDictionary = new Dictionary<string, object>();

			if(deserializedObject == null){
				return encodingDictionary;
			}

			if(isShorten){
				encodingDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null){
					encodingDictionary.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null){
					encodingDictionary.Add("S", deserializedObject.SessionId);
				}
				encodingDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else{
				encodingDictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null){
					encodingDictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null){
					encodingDictionary.Add("SessionId", deserializedObject.SessionId);
				}
				encodingDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return encodingDictionary;
		}
    }
}
