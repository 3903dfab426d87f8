/*
 * Converts DeleteAccount request and response objects to and from MiniJSON dictionaries and
 * strings, using either shortened keys or full property names as chosen by the isShorten flag. The
 * string parser deserializes the text. It stops unless the result is a non-empty JSON object, and
 * otherwise hands the dictionary to the dictionary parser, which reads each field through the
 * BaseJsonDeserializer helpers. Encoding runs the other way: EncodeJsonObject builds a dictionary
 * and EncodeJsonString serializes it. GetConvertDictionary exposes the same key mapping as a
 * table, so its short keys must stay in step with the ones parse and encode use.
 */
namespace Shared {
	/// <summary>
	/// Serializes the request. Its short keys cover only four properties, so RequestType,
	/// ProcessTimeMs and IsUserRegistered travel under their full names in both modes.
	/// </summary>
	public static class JsonDeserializer_Shared_DeleteAccount_Request {
        /// <summary>
        /// ServicePath에 붙이는 이름을 반환합니다.
        /// </summary>
        public static string GetServiceName() {
            // The name comes from the request type itself, whereas the response serializer below
            // returns an empty string.
            return Shared.DeleteAccount.Request.ServiceName;
        }


        /// <summary>
		/// 단축어 변환표를 생성합니다. true인 경우 Shortten 데이터로 변경할때, false인 경우 원본 데이터로 변경할때 사용하는 딕셔너리를 생성합니다.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
			// A fresh dictionary is built on every call, so a caller may change the result without
			// affecting later calls.
			var convertDictionary = new System.Collections.Generic.Dictionary<string, string>();
			// The two branches are exact inverses: "RequestTimeMs" maps to "R" here, and "R" maps
			// back to "RequestTimeMs" below. Adding a property to one branch but not the other
			// breaks the round trip, and reusing a key within a branch makes Add throw.
			if(isPropertyToShorten) {
				convertDictionary.Add("RequestTimeMs", "R");
				convertDictionary.Add("VersionTimeMs", "V");
				convertDictionary.Add("LoginId", "L");
				convertDictionary.Add("SessionId", "S");
			} else {
				convertDictionary.Add("R", "RequestTimeMs");
				convertDictionary.Add("V", "VersionTimeMs");
				convertDictionary.Add("L", "LoginId");
				convertDictionary.Add("S", "SessionId");
			}
			return convertDictionary;
		}

        /// <summary>
        /// JsonString 에서 DeleteAccount.Request 클래스로 파싱합니다.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DeleteAccount.Request deserializedObject, bool isShorten = true) {
            // The "as" cast yields null when the deserialized value is not a JSON object, for
            // example a JSON array or a bare number, so such input falls into the failure branch
            // below.
            var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // An empty object such as "{}" also counts as failure. EncodeJsonString produces
            // exactly that for a null request, so that output does not parse back as success.
            if(d == null || d.Count == 0) {
                // Even on failure the out parameter receives a new default request, so callers
                // that ignore the return value never get null.
                deserializedObject = new Shared.DeleteAccount.Request();
                return false;
            }
            // isShorten is passed through unchanged. Text encoded with full names but parsed with
            // isShorten true is looked up under keys such as "R", which that text does not
            // contain.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// JsonObject 에서 DeleteAccount.Request 클래스로 파싱합니다.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DeleteAccount.Request deserializedObject, bool isShorten = true) {
            // Unlike the string overload, this overload does not check d for null or emptiness,
            // and it returns true once every field has been read.
            deserializedObject = new Shared.DeleteAccount.Request();

            // Only the keys listed in GetConvertDictionary differ between the branches; the other
            // three fields are read under the same names in both.
            if (isShorten) {
                deserializedObject.RequestType = Shared.BaseJsonDeserializer.ParseValue<int>(d, "RequestType");
                deserializedObject.RequestTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "V");
                // In shortened mode LoginId is read from "L", the same letter the response uses
                // for RequestLatency. Each table belongs to one type, so a letter only needs to be
                // unique within one class.
                deserializedObject.LoginId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            } else {
                deserializedObject.RequestType = Shared.BaseJsonDeserializer.ParseValue<int>(d, "RequestType");
                deserializedObject.RequestTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary>
        /// DeleteAccount.Request 클래스에서 Json 스트링으로 변경합니다.
        /// </summary>
        public static string EncodeJsonString(Shared.DeleteAccount.Request deserializedObject, bool isShorten = true) {
            // The key form of the output follows isShorten, and the same flag must be passed to
            // ParseJsonObject to read the text back.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// DeleteAccount.Request 클래스에서 JsonObject로 변경합니다.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.DeleteAccount.Request deserializedObject, bool isShorten = true) {
            var d = new System.Collections.Generic.Dictionary<string, object>();
            // A null input produces an empty dictionary instead of an exception, and
            // EncodeJsonString then emits an object with no fields.
            if(deserializedObject == null) {
                return d;
            }
            if(isShorten) {
                // Numbers and booleans are stored as invariant-culture strings, not as JSON
                // numbers or booleans. A RequestTimeMs of 1500 becomes "1500" regardless of the
                // thread culture, and a true IsUserRegistered becomes "True".
                d.Add("RequestType", deserializedObject.RequestType.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Null strings are left out entirely rather than written as null. A request
                // without a LoginId therefore has no "L" key, and the dictionary holds between
                // five and seven entries.
                if (deserializedObject.LoginId != null) d.Add("L", deserializedObject.LoginId);
                if (deserializedObject.SessionId != null) d.Add("S", deserializedObject.SessionId);
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            } else {
                // Full-name branch: it writes the same fields in the same order as the shortened
                // branch, differing only in the four keys from the table.
                d.Add("RequestType", deserializedObject.RequestType.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) d.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.SessionId != null) d.Add("SessionId", deserializedObject.SessionId);
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return d;
        }
    }
}

namespace Shared {
	/// <summary>
	/// Serializes the response. ErrorCode and IsUserRegistered are outside the shortened table and
	/// keep their full names in both modes.
	/// </summary>
	public static class JsonDeserializer_Shared_DeleteAccount_Response {
        /// <summary>
        /// ServicePath에 붙이는 이름을 반환합니다.
        /// </summary>
        public static string GetServiceName() {
            // No service name is attached on the response side, so this returns an empty string.
            return string.Empty;
        }


        /// <summary>
		/// 단축어 변환표를 생성합니다. true인 경우 Shortten 데이터로 변경할때, false인 경우 원본 데이터로 변경할때 사용하는 딕셔너리를 생성합니다.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
			// Ten properties are shortened, for example UpdatedMissionInfos to "M". As in the
			// request table, the second branch is the exact inverse of the first.
			var convertDictionary = new System.Collections.Generic.Dictionary<string, string>();
			if(isPropertyToShorten) {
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
			} else {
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
        /// JsonString 에서 DeleteAccount.Response 클래스로 파싱합니다.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DeleteAccount.Response deserializedObject, bool isShorten = true) {
            // Same guard as the request parser: text that is not a non-empty JSON object returns
            // false, with a default response in the out parameter.
            var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if(d == null || d.Count == 0) {
                deserializedObject = new Shared.DeleteAccount.Response();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// JsonObject 에서 DeleteAccount.Response 클래스로 파싱합니다.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DeleteAccount.Response deserializedObject, bool isShorten = true) {
            // Always a new instance; fields are filled from d in a fixed order, and true is
            // returned once all have been read.
            deserializedObject = new Shared.DeleteAccount.Response();

            if (isShorten) {
                // Enum fields go through ParseEnum rather than ParseValue. The encoder writes them
                // with ToString, which gives the member name, or the number if the value is not a
                // defined member.
                deserializedObject.ErrorCode = Shared.BaseJsonDeserializer.ParseEnum<Shared.DeleteAccount.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = Shared.BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = Shared.BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = Shared.BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = Shared.BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = Shared.BaseJsonDeserializer.ParseValue<string>(d, "A");
                // The nested mission list is parsed with the same isShorten flag and the
                // UserMissionInfo parser, so nested items must use the same key form as the outer
                // object.
                deserializedObject.UpdatedMissionInfos = Shared.BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            } else {
                deserializedObject.ErrorCode = Shared.BaseJsonDeserializer.ParseEnum<Shared.DeleteAccount.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = Shared.BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = Shared.BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = Shared.BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = Shared.BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = Shared.BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = Shared.BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary>
        /// DeleteAccount.Response 클래스에서 Json 스트링으로 변경합니다.
        /// </summary>
        public static string EncodeJsonString(Shared.DeleteAccount.Response deserializedObject, bool isShorten = true) {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// DeleteAccount.Response 클래스에서 JsonObject로 변경합니다.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.DeleteAccount.Response deserializedObject, bool isShorten = true) {
            var d = new System.Collections.Generic.Dictionary<string, object>();
            if(deserializedObject == null) {
                return d;
            }
            if(isShorten) {
                // ErrorCode and BaseErrorCode are written with no null check because enums are
                // value types; every encoded response contains both keys.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // ServicePath, MessageKey and MessageArg are omitted when null, so a response has
                // between nine and twelve entries.
                if (deserializedObject.ServicePath != null) d.Add("P", deserializedObject.ServicePath);
                d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) d.Add("K", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null) d.Add("A", deserializedObject.MessageArg);
                // Unlike the string fields, "M" is added unconditionally, and EncodeArray receives
                // the list as is, including null. The shared isShorten flag keeps the nested keys
                // in the same form.
                d.Add("M", Shared.BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            } else {
                // Full-name branch: it mirrors the shortened branch field for field, in the same
                // order, with the same null rules.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (deserializedObject.ServicePath != null) d.Add("ServicePath", deserializedObject.ServicePath);
                d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) d.Add("MessageKey", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null) d.Add("MessageArg", deserializedObject.MessageArg);
                d.Add("UpdatedMissionInfos", Shared.BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return d;
        }
    }
}
