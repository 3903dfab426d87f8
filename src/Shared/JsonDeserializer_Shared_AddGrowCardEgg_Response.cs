/*
 * Converts add-grow-card-egg responses to and from JSON dictionaries and text, with a flag that
 * switches the shared response header between one-letter keys and full names. Parsing goes from
 * text, through MiniJSON's Json.Deserialize, into an IDictionary, and then field by field into a
 * new Response. Encoding reverses that path, with Json.Serialize as the last step. Nested EggData
 * and UserMissionInfo values are handed to their own converters with the same flag, so the nested
 * keys follow the outer choice of form. Both sides must use the same flag value for the keys to
 * line up.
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
	public static class JsonDeserializer_Shared_AddGrowCardEgg_Response
	{





		/// <summary>
		/// Gives an empty string, unlike the request converter, which returns the request's
		/// ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Full-to-short when the flag is true, short-to-full otherwise. The short keys only have
		/// meaning within this message type: "L" here stands for RequestLatency, but for LoginId in
		/// the request converter, and "R" stands for ResponseTimeMs rather than RequestTimeMs.
		/// Fields outside the ten listed, such as ErrorCode, EggData, RemainFp and
		/// IsUserRegistered, keep their names in both forms.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictJsonConvert = new Dictionary<string, string>();

			if(isPropertyToShorten) {
					dictJsonConvert.Add("ServicePath", "P");
					dictJsonConvert.Add("RequestLatency", "L");
					dictJsonConvert.Add("ProcessDelayMs", "D");
					dictJsonConvert.Add("ProcessTimeMs", "T");
					dictJsonConvert.Add("ResponseTimeMs", "R");
					dictJsonConvert.Add("NeedUpdateAsset", "U");
					dictJsonConvert.Add("BaseErrorCode", "B");
					dictJsonConvert.Add("MessageKey", "K");
					dictJsonConvert.Add("MessageArg", "A");
					dictJsonConvert.Add("UpdatedMissionInfos", "M");
			}
			else {
					dictJsonConvert.Add("P", "ServicePath");
					dictJsonConvert.Add("L", "RequestLatency");
					dictJsonConvert.Add("D", "ProcessDelayMs");
					dictJsonConvert.Add("T", "ProcessTimeMs");
					dictJsonConvert.Add("R", "ResponseTimeMs");
					dictJsonConvert.Add("U", "NeedUpdateAsset");
					dictJsonConvert.Add("B", "BaseErrorCode");
					dictJsonConvert.Add("K", "MessageKey");
					dictJsonConvert.Add("A", "MessageArg");
					dictJsonConvert.Add("M", "UpdatedMissionInfos");
			}

			return dictJsonConvert;
		}


		/// <summary>
		/// Returns false with a fresh default Response when the text is not a JSON object or is an
		/// empty one. Otherwise it returns whatever the dictionary overload returns, which is
		/// always true.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.AddGrowCardEgg.Response deserializedObject, bool isShorten = true)
		{
			IDictionary jsonObject = Json.Deserialize(jsonString) as IDictionary;

			if (jsonObject == null || jsonObject.Count == 0) {
				deserializedObject = new Shared.AddGrowCardEgg.Response();
				return false;
			}

			return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
		}

		/// <summary>
		/// A new Response is created first, so any field the dictionary lacks keeps the value that
		/// BaseJsonDeserializer gives back for it. The method never reports failure.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.AddGrowCardEgg.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.AddGrowCardEgg.Response();



			if(isShorten) {
				// ErrorCode, EggData and RemainFp are read under their full names in both
				// branches. EggData is parsed by its own converter, using the same isShorten
				// value.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.AddGrowCardEgg.ErrorCode>(d, "ErrorCode");
				deserializedObject.EggData = BaseJsonDeserializer.ParseClass<Shared.DataClass.EggData>(d, "EggData", isShorten, JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject);
				deserializedObject.RemainFp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RemainFp");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				// Both enum fields are read with ParseEnum, mirroring EncodeJsonObject, which
				// writes enums as their ToString text.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// The mission list is read from "M" in short form and from "UpdatedMissionInfos"
				// in full form. Each element is converted by the UserMissionInfo converter.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.AddGrowCardEgg.ErrorCode>(d, "ErrorCode");
				deserializedObject.EggData = BaseJsonDeserializer.ParseClass<Shared.DataClass.EggData>(d, "EggData", isShorten, JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject);
				deserializedObject.RemainFp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RemainFp");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.AddGrowCardEgg.Response deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null response gives an empty dictionary. Otherwise every value is either a string, a
		/// nested dictionary from the EggData converter, or whatever EncodeArray returns for the
		/// mission list.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.AddGrowCardEgg.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictResult = new Dictionary<string, object>();

			if (deserializedObject == null)
				return dictResult;


			if(isShorten) {
				// Enum ToString writes the member name, and it writes the number for a value with
				// no named member.
				dictResult.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Omitted when null, so a parser reading this output gets no "EggData" key.
				if(deserializedObject.EggData != null)
					dictResult.Add("EggData", JsonDeserializer_Shared_DataClass_EggData.EncodeJsonObject(deserializedObject.EggData, isShorten));
				// Numeric and bool fields are written as invariant-culture strings, so a RemainFp
				// of 1200 becomes "1200" whatever the thread culture is. This keeps the output the
				// same across locales.
				dictResult.Add("RemainFp", deserializedObject.RemainFp.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.ServicePath != null)
					dictResult.Add("P", deserializedObject.ServicePath);
				dictResult.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
					dictResult.Add("K", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null)
					dictResult.Add("A", deserializedObject.MessageArg);
				// The mission list is added without a null check, so what a null list produces
				// depends on EncodeArray.
				dictResult.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dictResult.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				dictResult.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.EggData != null)
					dictResult.Add("EggData", JsonDeserializer_Shared_DataClass_EggData.EncodeJsonObject(deserializedObject.EggData, isShorten));
				dictResult.Add("RemainFp", deserializedObject.RemainFp.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.ServicePath != null)
					dictResult.Add("ServicePath", deserializedObject.ServicePath);
				dictResult.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
					dictResult.Add("MessageKey", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null)
					dictResult.Add("MessageArg", deserializedObject.MessageArg);
				dictResult.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				dictResult.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dictResult;
		}
	}
}
