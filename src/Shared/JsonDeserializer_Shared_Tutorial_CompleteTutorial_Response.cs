/*
 * Converts a CompleteTutorial Response to and from the MiniJSON form, a string-keyed dictionary or
 * its JSON text. Each direction has two key styles, chosen by isShorten: one-letter keys such as
 * "L", or full property names such as "RequestLatency". GetConvertDictionary holds the same
 * short/full pairs in table form. The string parser deserializes first and passes the dictionary
 * to the dictionary parser. Nested RewardItemData and UserMissionInfo values are handled by their
 * own JsonDeserializer classes, which receive the same isShorten flag.
 */
#pragma warning disable 0162 // warning CS0162: Unreachable code detected.

namespace Shared
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
	using UnityEngine;
    using Shared;
    using Shared.DataClass;
	using Shared.BaseSocketItem;
    using Shared.Tutorial.CompleteTutorial;

    /* input data serialize */
    /// <summary>
    /// classからシリアライズされたデータコードをパースする
    /// </summary>
    public static class JsonDeserializer_Shared_Tutorial_CompleteTutorial_Response
    {
		/// <summary>
		/// サービス名を定義する
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// 短縮名と、フィールド名の対リストを定義する
		/// </summary>
		/// <param name="isPropertyToShorten">変換方向</param>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// Builds a new dictionary on every call, so callers may change it freely. It holds ten
			// pairs in one direction only: property name to short key when isPropertyToShorten is
			// true, and short key to property name otherwise.
			Dictionary<string, string> convert = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				// ErrorCode, RewardItemData and IsUserRegistered have no entry because the parse
				// and encode methods always use their full names in both key styles.
				convert.Add("ServicePath", "P");
				convert.Add("RequestLatency", "L");
				convert.Add("ProcessDelayMs", "D");
				convert.Add("ProcessTimeMs", "T");
				convert.Add("ResponseTimeMs", "R");
				convert.Add("NeedUpdateAsset", "U");
				convert.Add("BaseErrorCode", "B");
				convert.Add("MessageKey", "K");
				convert.Add("MessageArg", "A");
				convert.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				// This is the same table reversed. For example, GetConvertDictionary(false)["L"]
				// yields "RequestLatency", matching the "L" key read and written below.
				convert.Add("P", "ServicePath");
				convert.Add("L", "RequestLatency");
				convert.Add("D", "ProcessDelayMs");
				convert.Add("T", "ProcessTimeMs");
				convert.Add("R", "ResponseTimeMs");
				convert.Add("U", "NeedUpdateAsset");
				convert.Add("B", "BaseErrorCode");
				convert.Add("K", "MessageKey");
				convert.Add("A", "MessageArg");
				convert.Add("M", "UpdatedMissionInfos");
			}
			return convert;
		}

		/// <summary>
		/// JSON文字列より、クラスにデシリアライズする
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.Tutorial.CompleteTutorial.Response deserializedObject, bool isShorten = true)
		{
			// Any JSON whose root is not an object fails the `as IDictionary` cast and becomes
			// null, which includes a JSON array or a bare value.
			var rootDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// A null or empty root returns false with a fresh Response, so the out value is never
			// null even on failure.
			if (rootDictionary == null || rootDictionary.Count == 0)
			{
				deserializedObject = new Shared.Tutorial.CompleteTutorial.Response();
				return false;
			}
			return ParseJsonObject(rootDictionary, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// JSON辞書より、クラスにデシリアライズする
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.Tutorial.CompleteTutorial.Response deserializedObject, bool isShorten = true)
		{
			// The out parameter gets a new object before any key is read, so the caller always
			// receives an instance.
			deserializedObject = new Shared.Tutorial.CompleteTutorial.Response();

			// The keys here must match EncodeJsonObject's branch for the same flag, or a round
			// trip through encode and parse would lose fields.
			if (isShorten)
			{
				// ErrorCode keeps its full name even in the shortened branch.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Tutorial.CompleteTutorial.ErrorCode>(d, "ErrorCode");
				// isShorten is passed into the nested parser so the nested object is read with the
				// same key style as its parent.
				deserializedObject.RewardItemData = BaseJsonDeserializer.ParseClass<Shared.DataClass.RewardItemData>(d, "RewardItemData", isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Each element of the "M" array goes through UserMissionInfo's ParseJsonObject
				// with the same key style.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.Tutorial.CompleteTutorial.ErrorCode>(d, "ErrorCode");
				deserializedObject.RewardItemData = BaseJsonDeserializer.ParseClass<Shared.DataClass.RewardItemData>(d, "RewardItemData", isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}

			// Returns true whatever keys are missing, because only the string overload reports
			// failure.
			return true;
		}

		/// <summary>
		/// クラスから、シリアライズ可能なdict類に結果を格納する
		/// </summary> 
		public static string EncodeJsonString(Shared.Tutorial.CompleteTutorial.Response deserializedObject, bool isShorten = true)
		{
			// The dictionary from EncodeJsonObject goes straight into MiniJSON, so the key style
			// of the text follows isShorten.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.Tutorial.CompleteTutorial.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> returnValue = new Dictionary<string, object>();
			// A null Response encodes as an empty dictionary, which serializes to "{}".
			if (deserializedObject == null) { return returnValue; }

			if (isShorten)
			{
				// Enums are written as their member name via ToString, not as a number.
				returnValue.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// A null RewardItemData is left out entirely rather than written as null; null
				// ServicePath, MessageKey and MessageArg are skipped the same way.
				if (deserializedObject.RewardItemData != null) 
				{
					returnValue.Add("RewardItemData", JsonDeserializer_Shared_DataClass_RewardItemData.EncodeJsonObject(deserializedObject.RewardItemData, isShorten));
				}
				if (deserializedObject.ServicePath != null) { returnValue.Add("P", deserializedObject.ServicePath); }
				// Numbers are written as strings in invariant culture. For example, a
				// RequestLatency of 120 becomes "L": "120" here, or "RequestLatency": "120" in the
				// full-name branch.
				returnValue.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				// bool.ToString gives "True" or "False", stored as a string.
				returnValue.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) { returnValue.Add("K", deserializedObject.MessageKey); }
				if (deserializedObject.MessageArg != null) { returnValue.Add("A", deserializedObject.MessageArg); }
				// Unlike the nullable fields above, "M" is always added, with the list handed to
				// EncodeArray.
				returnValue.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				returnValue.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// This branch writes the same fields in the same order, using full property names
				// as keys.
				returnValue.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.RewardItemData != null) 
				{
					returnValue.Add("RewardItemData", JsonDeserializer_Shared_DataClass_RewardItemData.EncodeJsonObject(deserializedObject.RewardItemData, isShorten));
				}
				if (deserializedObject.ServicePath != null) { returnValue.Add("ServicePath", deserializedObject.ServicePath); }
				returnValue.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null) { returnValue.Add("MessageKey", deserializedObject.MessageKey); }
				if (deserializedObject.MessageArg != null) { returnValue.Add("MessageArg", deserializedObject.MessageArg); }
				returnValue.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				returnValue.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return returnValue;
		}
    
    }
}
