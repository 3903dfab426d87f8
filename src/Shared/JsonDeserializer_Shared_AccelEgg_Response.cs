/*
 * Converts an AccelEgg.Response to and from the dictionary and string forms of MiniJSON. Each
 * property is read or written under either a one-letter short key or its full name, depending on
 * the isShorten flag. The string parser hands its decoded dictionary to the dictionary parser.
 * EncodeJsonString wraps EncodeJsonObject the same way. Nested EggData and UserMissionInfo values
 * go to their own converters, which get the same flag so the whole tree uses one key style.
 * GetConvertDictionary exposes the short-key table for the ten fields that switch names.
 */
namespace Shared {
	public static class JsonDeserializer_Shared_AccelEgg_Response {
		/// <summary>
		/// サービス名を返却します
		/// </summary>
		/// <returns>サービス名</returns>
		public static string GetServiceName() {
			// Returns an empty string, so no service name is tied to this type, unlike the
			// FriendList request converter, which returns a constant.
			return string.Empty;
		}

		/// <summary>
		/// 省略名とプロパティ名辞書を取得します
		/// </summary>
		/// <param name="isPropertyToShorten">省略名 -> プロパティ名ならtrue プロパティ名 -> 省略名ならfalse</param>
		/// <returns>省略名とプロパティ名辞書</returns>
		public static System.Collections.Generic.Dictionary<string, string>
		GetConvertDictionary(bool isPropertyToShorten = true) {
			// The table is freshly built on each call, so callers may change the copy they get
			// back.
			var dictionary = new System.Collections.Generic.Dictionary<string, string>();
			// When true, keys are full property names and values are short names, e.g.
			// "RequestLatency" -> "L"; when false, the pairs are inverted, "L" ->
			// "RequestLatency". Only the ten base-response fields are listed. ErrorCode, the
			// egg-accel counters, EggData and IsUserRegistered keep their full names in both
			// modes, so they have no entry.
			if (isPropertyToShorten) {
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
			} else {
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
		/// json文字列からdeserializedObject型のオブジェクトをデコードします
		/// </summary>
		/// <param name="jsonString">json文字列</param>
		/// <param name="deserializedObject">デコードしたオブジェクト</param>
		/// <param name="isShorten">省略名ならtrue プロパティ名ならfalse</param>
		/// <returns>デコード成功ならtrue</returns>
		public static bool ParseJsonObject(string jsonString, out AccelEgg.Response deserializedObject, bool isShorten = true) {
			// Input that does not decode to a JSON object, such as an array, a scalar or text for
			// which Deserialize yields null, fails the cast and gives null here.
			var dictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			// An empty object "{}" is treated as a failure too. The out parameter still gets a
			// default-constructed instance, so callers get false with an empty object rather than
			// null.
			if (dictionary == null || dictionary.Count == 0) {
				deserializedObject = new Shared.AccelEgg.Response();
				return false;
			}

			return ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// json変換された辞書型からAccelEgg.Response型のオブジェクトをデコードします
		/// </summary>
		/// <param name="d">AccelEgg.Response型の辞書</param>
		/// <param name="deserializedObject">デコードしたオブジェクト</param>
		/// <param name="isShorten">省略名ならtrue プロパティ名ならfalse</param>
		/// <returns>デコード成功ならtrue</returns>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out AccelEgg.Response deserializedObject, bool isShorten = true) {
			// A new instance is built on every call, so a value passed in is never updated in
			// place.
			deserializedObject	= new Shared.AccelEgg.Response();
			// The two branches read the same properties in the same order. They differ only in the
			// keys of the ten base-response fields, which switch between single letters and full
			// names.
			if (isShorten) {
				deserializedObject.ErrorCode	= (Shared.AccelEgg.ErrorCode)	BaseJsonDeserializer.ParseEnum<AccelEgg.ErrorCode>(d, "ErrorCode");
				deserializedObject.BasicEggAccelCount	= (int)							BaseJsonDeserializer.ParseValue<System.Int32>(d, "BasicEggAccelCount");
				deserializedObject.MaxEggAccelCount	= (int)							BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxEggAccelCount");
				deserializedObject.RemainEggAccelCount	= (int)							BaseJsonDeserializer.ParseValue<System.Int32>(d, "RemainEggAccelCount");
				deserializedObject.TryEggAccelCount	= (int)							BaseJsonDeserializer.ParseValue<System.Int32>(d, "TryEggAccelCount");
				deserializedObject.ResultFp	= (int)							BaseJsonDeserializer.ParseValue<System.Int32>(d, "ResultFp");
				deserializedObject.AccelTimeMin	= (int)							BaseJsonDeserializer.ParseValue<System.Int32>(d, "AccelTimeMin");
				// isShorten is passed down with the nested parser as a delegate, so the EggData
				// object must use the same key style as its parent.
				deserializedObject.EggData	= (Shared.DataClass.EggData)	BaseJsonDeserializer.ParseClass<Shared.DataClass.EggData>(d, "EggData", isShorten, JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject);
				deserializedObject.ServicePath	= (string)						BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency	= (long)						BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs	= (long)						BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs	= (long)						BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs	= (long)						BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset	= (bool)						BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode	= (Shared.BaseSocketItem.BaseErrorCode)	BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey	= (string)						BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg	= (string)						BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// The mission infos array is parsed element by element through the UserMissionInfo
				// parser, again with the parent's key style.
				deserializedObject.UpdatedMissionInfos	= (Shared.DataClass.UserMissionInfo[])	BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// IsUserRegistered is read under its full name even in short mode, matching the
				// encoder below.
				deserializedObject.IsUserRegistered	= (bool)						BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			} else {
				// Long-name branch: identical to the short branch apart from the ten switched
				// keys.
				deserializedObject.ErrorCode	= (Shared.AccelEgg.ErrorCode)	BaseJsonDeserializer.ParseEnum<AccelEgg.ErrorCode>(d, "ErrorCode");
				deserializedObject.BasicEggAccelCount	= (int)							BaseJsonDeserializer.ParseValue<System.Int32>(d, "BasicEggAccelCount");
				deserializedObject.MaxEggAccelCount	= (int)							BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxEggAccelCount");
				deserializedObject.RemainEggAccelCount	= (int)							BaseJsonDeserializer.ParseValue<System.Int32>(d, "RemainEggAccelCount");
				deserializedObject.TryEggAccelCount	= (int)							BaseJsonDeserializer.ParseValue<System.Int32>(d, "TryEggAccelCount");
				deserializedObject.ResultFp	= (int)							BaseJsonDeserializer.ParseValue<System.Int32>(d, "ResultFp");
				deserializedObject.AccelTimeMin	= (int)							BaseJsonDeserializer.ParseValue<System.Int32>(d, "AccelTimeMin");
				deserializedObject.EggData	= (Shared.DataClass.EggData)	BaseJsonDeserializer.ParseClass<Shared.DataClass.EggData>(d, "EggData", isShorten, JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject);
				deserializedObject.ServicePath	= (string)						BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency	= (long)						BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs	= (long)						BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs	= (long)						BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs	= (long)						BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset	= (bool)						BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode	= (Shared.BaseSocketItem.BaseErrorCode)	BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey	= (string)						BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg	= (string)						BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos	= (Shared.DataClass.UserMissionInfo[])	BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered	= (bool)						BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			// Returns true whenever a dictionary reaches this point. Missing or odd values do not
			// turn the result into false here.
			return true;
		}

		/// <summary>
		/// オブジェクトをjson文字列にエンコードします
		/// </summary>
		/// <param name="deserializedObject">エンコード対象のオブジェクト</param>
		/// <param name="isShorten">省略名ならtrue プロパティ名ならfalse</param>
		/// <returns>json文字列</returns>
		public static string EncodeJsonString(AccelEgg.Response deserializedObject, bool isShorten = true) {
			// Serializes the dictionary built by EncodeJsonObject. A null object therefore becomes
			// an empty JSON object, not a null literal.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// オブジェクトをjsonのためのDictionaryにエンコードします
		/// </summary>
		/// <param name="deserializedObject">エンコード対象のオブジェクト</param>
		/// <param name="isShorten">省略名ならtrue プロパティ名ならfalse</param>
		/// <returns>jsonのためのDictionary</returns>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(AccelEgg.Response deserializedObject, bool isShorten = true) {
			var dictionary = new System.Collections.Generic.Dictionary<string, object>();
			// A null object yields an empty dictionary instead of throwing.
			if (deserializedObject == null) {
				return dictionary;
			}

			// Key choice mirrors the parser, so output written with a given isShorten can be read
			// back with the same flag.
			if (isShorten) {
				// Enums are written by name via ToString, e.g. an ErrorCode member becomes its
				// identifier text. A value with no defined member would be written as its digits.
				dictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Integers are written as strings, not JSON numbers. The invariant culture keeps
				// the text independent of the device locale, e.g. -3 always becomes "-3".
				dictionary.Add("BasicEggAccelCount", deserializedObject.BasicEggAccelCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("MaxEggAccelCount", deserializedObject.MaxEggAccelCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("RemainEggAccelCount", deserializedObject.RemainEggAccelCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("TryEggAccelCount", deserializedObject.TryEggAccelCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ResultFp", deserializedObject.ResultFp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("AccelTimeMin", deserializedObject.AccelTimeMin.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Reference-typed fields are skipped when null rather than written as null, so on
				// the parsing side the key is simply absent.
				if (deserializedObject.EggData != null) {
					dictionary.Add("EggData", Shared.JsonDeserializer_Shared_DataClass_EggData.EncodeJsonObject(deserializedObject.EggData, isShorten));
				}
				if (deserializedObject.ServicePath != null) {
					dictionary.Add("P", deserializedObject.ServicePath);
				}
				// Example: RequestLatency 1500 in short mode gives the entry "L": "1500".
				dictionary.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Booleans become the strings "True" or "False", not JSON true or false.
				dictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					dictionary.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					dictionary.Add("A", deserializedObject.MessageArg);
				}
				// The mission array entry is added even when the array is null. What is stored
				// then is decided by BaseJsonDeserializer.EncodeArray.
				dictionary.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				// IsUserRegistered keeps its full name in short mode, as in the parser.
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			} else {
				// Long-name branch: same order, same null omissions and same string formatting as
				// the short branch, only with full keys.
				dictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				dictionary.Add("BasicEggAccelCount", deserializedObject.BasicEggAccelCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("MaxEggAccelCount", deserializedObject.MaxEggAccelCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("RemainEggAccelCount", deserializedObject.RemainEggAccelCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("TryEggAccelCount", deserializedObject.TryEggAccelCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ResultFp", deserializedObject.ResultFp.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("AccelTimeMin", deserializedObject.AccelTimeMin.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.EggData != null) {
					dictionary.Add("EggData", Shared.JsonDeserializer_Shared_DataClass_EggData.EncodeJsonObject(deserializedObject.EggData, isShorten));
				}
				if (deserializedObject.ServicePath != null) {
					dictionary.Add("ServicePath", deserializedObject.ServicePath);
				}
				dictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) {
					dictionary.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null) {
					dictionary.Add("MessageArg", deserializedObject.MessageArg);
				}
				dictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}

			// Dictionary.Add would throw on a repeated key, so each branch must name each key only
			// once.
			return dictionary;
		}
	}
}
