/*
 * Converts ReportDataWithLeader objects to and from MiniJSON dictionaries and JSON text. Each
 * holds a nickname plus a nested ShowCardInfo and a nested ReportData. When parsing, each nested
 * object goes through BaseJsonDeserializer.ParseClass with the matching deserializer's
 * ParseJsonObject. When encoding, the matching EncodeJsonObject is called directly. Either way the
 * nested data follows that class's rules and gets the same isShorten flag, whose two branches use
 * identical keys.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_ReportDataWithLeader
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return convertDictionary;
		}

		/// <summary>
		/// Returns false with an empty ReportDataWithLeader when the text is not a JSON object or
		/// is "{}".
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.ReportDataWithLeader deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary = Json.Deserialize(jsonString) as IDictionary;
			if (dictionary == null || dictionary.Count == 0)
			{
				deserializedObject = new global::Shared.DataClass.ReportDataWithLeader();
				return false;
			}
			return ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Each nested field is passed to ParseClass together with its own type's ParseJsonObject,
		/// given as a method group, and the isShorten flag. The method returns true whenever it
		/// finishes.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.ReportDataWithLeader deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.DataClass.ReportDataWithLeader();
			if (isShorten)
			{
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				deserializedObject.ReportData = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.ReportData>(d, "ReportData", isShorten, JsonDeserializer_Shared_DataClass_ReportData.ParseJsonObject);
			}
			else
			{
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				deserializedObject.ReportData = BaseJsonDeserializer.ParseClass<global::Shared.DataClass.ReportData>(d, "ReportData", isShorten, JsonDeserializer_Shared_DataClass_ReportData.ParseJsonObject);
			}
			return true;
		}

		public static string EncodeJsonString(global::Shared.DataClass.ReportDataWithLeader deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Null input gives an empty dictionary. Nested objects are added as dictionaries, not
		/// pre-serialized strings, so Json.Serialize writes them as nested JSON objects. For
		/// example, a leader with NickName "A" and only ReportData set yields
		/// {"NickName":"A","ReportData":{...}}, with CardInfo left out.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(global::Shared.DataClass.ReportDataWithLeader deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return dictionary;
			}
			if (isShorten)
			{
				if (deserializedObject.NickName != null)
				{
					dictionary.Add("NickName", deserializedObject.NickName);
				}
				if (deserializedObject.CardInfo != null)
				{
					dictionary.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
				if (deserializedObject.ReportData != null)
				{
					dictionary.Add("ReportData", JsonDeserializer_Shared_DataClass_ReportData.EncodeJsonObject(deserializedObject.ReportData, isShorten));
				}
			}
			else
			{
				if (deserializedObject.NickName != null)
				{
					dictionary.Add("NickName", deserializedObject.NickName);
				}
				if (deserializedObject.CardInfo != null)
				{
					dictionary.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
				if (deserializedObject.ReportData != null)
				{
					dictionary.Add("ReportData", JsonDeserializer_Shared_DataClass_ReportData.EncodeJsonObject(deserializedObject.ReportData, isShorten));
				}
			}
			return dictionary;
		}
	}
}
