/*
 * Converts RegisterRecommender request and response objects to and from MiniJSON data, choosing
 * between shortened keys and full property names through the isShorten flag. Parsing starts from a
 * JSON string and continues only when that string yields a non-empty JSON object. It then reads
 * each field by key through the BaseJsonDeserializer helpers. Encoding builds a dictionary field
 * by field and serializes it. The request and response serializers each keep their own key table
 * in GetConvertDictionary, which must list the same short keys that parse and encode use. Beyond
 * the login and timing fields, the request carries a UserCode integer.
 */
namespace Shared {
	/// <summary>
	/// Serializes the request. Its short keys cover RequestTimeMs, VersionTimeMs, LoginId and
	/// SessionId only, so UserCode, ProcessTimeMs and IsUserRegistered keep their full names in
	/// either mode.
	/// </summary>
	public static class JsonDeserializer_Shared_RegisterRecommender_Request {
        /// <summary>
        /// ServicePath에 붙이는 이름을 반환합니다.
        /// </summary>
        public static string GetServiceName() {
            // Returns the constant declared on the request class, so renaming the service there
            // changes this value as well.
            return Shared.RegisterRecommender.Request.ServiceName;
        }


        /// <summary>
		/// 단축어 변환표를 생성합니다. true인 경우 Shortten 데이터로 변경할때, false인 경우 원본 데이터로 변경할때 사용하는 딕셔너리를 생성합니다.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
			// A new table is created on each call. With isPropertyToShorten false it maps short
			// keys to full names, for example "V" to "VersionTimeMs", which lets a caller expand
			// the keys of shortened text.
			var convertDictionary = new System.Collections.Generic.Dictionary<string, string>();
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
        /// JsonString 에서 RegisterRecommender.Request 클래스로 파싱합니다.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.RegisterRecommender.Request deserializedObject, bool isShorten = true) {
            // The deserialized value is cast with "as", so any JSON value that is not an object
            // leaves d null instead of throwing.
            var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // Both a null cast and an empty object return false, with a default request in the out
            // parameter so it is never left null.
            if(d == null || d.Count == 0) {
                deserializedObject = new Shared.RegisterRecommender.Request();
                return false;
            }
            // From here, success no longer depends on which keys the object contains; the
            // dictionary overload returns true whenever it completes.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// JsonObject 에서 RegisterRecommender.Request 클래스로 파싱합니다.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.RegisterRecommender.Request deserializedObject, bool isShorten = true) {
            // This overload trusts its caller: it neither tests d for null nor checks its size
            // before reading fields.
            deserializedObject = new Shared.RegisterRecommender.Request();

            if (isShorten) {
                // UserCode is parsed as int, while the three time fields below are parsed as long;
                // changing a property's type means changing the generic argument here as well.
                deserializedObject.UserCode = Shared.BaseJsonDeserializer.ParseValue<int>(d, "UserCode");
                deserializedObject.RequestTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "V");
                // Here "L" is LoginId, while in the response table the same letter means
                // RequestLatency. A short key's meaning depends on which serializer reads it.
                deserializedObject.LoginId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = Shared.BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            } else {
                // Full-name branch: same fields and order as above, with the four tabled
                // properties read under their long names.
                deserializedObject.UserCode = Shared.BaseJsonDeserializer.ParseValue<int>(d, "UserCode");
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
        /// RegisterRecommender.Request 클래스에서 Json 스트링으로 변경합니다.
        /// </summary>
        public static string EncodeJsonString(Shared.RegisterRecommender.Request deserializedObject, bool isShorten = true) {
            // Serializes whatever EncodeJsonObject returns, so a null request becomes an empty
            // JSON object.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// RegisterRecommender.Request 클래스에서 JsonObject로 변경합니다.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.RegisterRecommender.Request deserializedObject, bool isShorten = true) {
            var d = new System.Collections.Generic.Dictionary<string, object>();
            // The empty dictionary returned for a null request serializes to "{}", which the
            // string parser then rejects, so a null request does not survive a round trip.
            if(deserializedObject == null) {
                return d;
            }
            if(isShorten) {
                // Integers are formatted with the invariant culture, so a UserCode of 42 becomes
                // the string "42" and -5 becomes "-5" whatever the machine's regional settings.
                d.Add("UserCode", deserializedObject.UserCode.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // A null LoginId or SessionId is skipped rather than written as null. The
                // dictionary always has five entries plus up to two more.
                if (deserializedObject.LoginId != null) d.Add("L", deserializedObject.LoginId);
                if (deserializedObject.SessionId != null) d.Add("S", deserializedObject.SessionId);
                // bool formats as "True" or "False" with a capital letter, and is stored as that
                // string, not as a JSON boolean.
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            } else {
                d.Add("UserCode", deserializedObject.UserCode.ToString(System.Globalization.CultureInfo.InvariantCulture));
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
	/// Serializes the response. ErrorCode uses the RegisterRecommender.ErrorCode enum, and
	/// BaseErrorCode uses the BaseSocketItem enum.
	/// </summary>
	public static class JsonDeserializer_Shared_RegisterRecommender_Response {
        /// <summary>
        /// ServicePath에 붙이는 이름을 반환합니다.
        /// </summary>
        public static string GetServiceName() {
            // Returns an empty string because responses add nothing to the service path here.
            return string.Empty;
        }


        /// <summary>
		/// 단축어 변환표를 생성합니다. true인 경우 Shortten 데이터로 변경할때, false인 경우 원본 데이터로 변경할때 사용하는 딕셔너리를 생성합니다.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
			// Ten properties are shortened. ErrorCode and IsUserRegistered do not appear in either
			// branch, so they keep their full names.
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
        /// JsonString 에서 RegisterRecommender.Response 클래스로 파싱합니다.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.RegisterRecommender.Response deserializedObject, bool isShorten = true) {
            // Same guard as the request: non-object or empty JSON returns false with a default
            // response.
            var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if(d == null || d.Count == 0) {
                deserializedObject = new Shared.RegisterRecommender.Response();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// JsonObject 에서 RegisterRecommender.Response 클래스로 파싱합니다.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.RegisterRecommender.Response deserializedObject, bool isShorten = true) {
            // Each call fills a new response from d, reading the enum, string, long, bool and
            // array fields in a fixed order.
            deserializedObject = new Shared.RegisterRecommender.Response();

            if (isShorten) {
                // ErrorCode is parsed with this service's own enum type, while BaseErrorCode below
                // uses the shared BaseSocketItem enum.
                deserializedObject.ErrorCode = Shared.BaseJsonDeserializer.ParseEnum<Shared.RegisterRecommender.ErrorCode>(d, "ErrorCode");
                deserializedObject.ServicePath = Shared.BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = Shared.BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = Shared.BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = Shared.BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = Shared.BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = Shared.BaseJsonDeserializer.ParseValue<string>(d, "A");
                // The nested list is parsed with the same isShorten flag and the UserMissionInfo
                // parser, so the keys inside each item follow the outer form.
                deserializedObject.UpdatedMissionInfos = Shared.BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = Shared.BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            } else {
                deserializedObject.ErrorCode = Shared.BaseJsonDeserializer.ParseEnum<Shared.RegisterRecommender.ErrorCode>(d, "ErrorCode");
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
        /// RegisterRecommender.Response 클래스에서 Json 스트링으로 변경합니다.
        /// </summary>
        public static string EncodeJsonString(Shared.RegisterRecommender.Response deserializedObject, bool isShorten = true) {
            // The output text uses short or full keys according to isShorten, and that flag must
            // match when the text is parsed back.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// RegisterRecommender.Response 클래스에서 JsonObject로 변경합니다.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.RegisterRecommender.Response deserializedObject, bool isShorten = true) {
            var d = new System.Collections.Generic.Dictionary<string, object>();
            // A null response yields an empty dictionary instead of throwing.
            if(deserializedObject == null) {
                return d;
            }
            if(isShorten) {
                // ToString writes enums by member name; a value with no defined member is written
                // as its number instead.
                d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // Only ServicePath, MessageKey and MessageArg are skipped when null, so an encoded
                // response has between nine and twelve keys.
                if (deserializedObject.ServicePath != null) d.Add("P", deserializedObject.ServicePath);
                d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) d.Add("K", deserializedObject.MessageKey);
                if (deserializedObject.MessageArg != null) d.Add("A", deserializedObject.MessageArg);
                // EncodeArray gets the same isShorten flag and the UserMissionInfo encoder,
                // keeping nested and outer key forms matched. "M" is added even when the list is
                // null.
                d.Add("M", Shared.BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            } else {
                // Full-name branch: it mirrors the shortened branch one for one, with the same
                // null checks and field order.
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
