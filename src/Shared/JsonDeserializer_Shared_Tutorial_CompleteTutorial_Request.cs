/*
 * Converts a CompleteTutorial request to and from a JSON object, with keys either shortened to one
 * letter or left as full property names according to isShorten. Parsing runs text through MiniJSON
 * into an IDictionary, then reads every field into a new request. Encoding builds a dictionary of
 * strings that MiniJSON serializes. Both directions must use the same flag, because the shortened
 * fields sit under different keys in the two forms.
 */
using System.Collections.Generic;
using Shared;
using Shared.Tutorial.CompleteTutorial;
using Shared.DataClass;
using System.Collections;
using System.Globalization;

namespace Shared {
    public static class JsonDeserializer_Shared_Tutorial_CompleteTutorial_Request {
        
        /// <summary>
        /// Returns the service name that the request type defines.
        /// </summary>
        public static string GetServiceName(){
            return Shared.Tutorial.CompleteTutorial.Request.ServiceName;
        }


		/// <summary>
		/// Builds a new map per call, long-to-short when the flag is true and short-to-long
		/// otherwise, e.g. "VersionTimeMs" -&gt; "V" or "V" -&gt; "VersionTimeMs". SeqGroupIndex,
		/// TutorialResult, ProcessTimeMs and IsUserRegistered are absent because they keep their
		/// full names in both forms.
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
		/// Returns false, with a default request in the out value, when the text does not yield a
		/// non-empty JSON object. Otherwise the dictionary overload does the work.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.Tutorial.CompleteTutorial.Request deserializedObject, bool isShorten = true) {
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			if(d == null || d.Count == 0){
				deserializedObject = new Shared.Tutorial.CompleteTutorial.Request();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}


		/// <summary>
		/// Always returns true. SeqGroupIndex and TutorialResult are read as Int32 under their full
		/// names in both branches, while the timing and identity fields switch keys with isShorten.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.Tutorial.CompleteTutorial.Request deserializedObject, bool isShorten = true) {
            deserializedObject = new Shared.Tutorial.CompleteTutorial.Request();
            
			if(isShorten){
				deserializedObject.SeqGroupIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SeqGroupIndex");
				deserializedObject.TutorialResult = BaseJsonDeserializer.ParseValue<System.Int32>(d, "TutorialResult");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else{
				deserializedObject.SeqGroupIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SeqGroupIndex");
				deserializedObject.TutorialResult = BaseJsonDeserializer.ParseValue<System.Int32>(d, "TutorialResult");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			
			return true;
		}


		public static string EncodeJsonString(Shared.Tutorial.CompleteTutorial.Request deserializedObject, bool isShorten = true) {
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}


		/// <summary>
		/// Returns an empty dictionary for a null request. Each numeric field and IsUserRegistered
		/// is written as an invariant-culture string, e.g. SeqGroupIndex 3 gives "3" and
		/// IsUserRegistered true gives "True".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.Tutorial.CompleteTutorial.Request deserializedObject, bool isShorten = true) {
			Dictionary<string, object> encodingDictionary = new Dictionary<string, object>();

			if(deserializedObject == null){
				return encodingDictionary;
			}

			if(isShorten){
				encodingDictionary.Add("SeqGroupIndex", deserializedObject.SeqGroupIndex.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("TutorialResult", deserializedObject.TutorialResult.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// LoginId and SessionId are added only when set, so a request with neither has no
				// "L" or "S" key in the output.
				if(deserializedObject.LoginId != null){
					encodingDictionary.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null){
					encodingDictionary.Add("S", deserializedObject.SessionId);
				}
				encodingDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else{
				encodingDictionary.Add("SeqGroupIndex", deserializedObject.SeqGroupIndex.ToString(CultureInfo.InvariantCulture));
				encodingDictionary.Add("TutorialResult", deserializedObject.TutorialResult.ToString(CultureInfo.InvariantCulture));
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
