/*
 * Converts UserCardStorageInfo between JSON and objects. CardSlotIndex and SavedTimeMs are handled
 * here, and the nested UserCardInfo is passed to JsonDeserializer_Shared_DataClass_UserCardInfo.
 * Text goes through Json.Deserialize before the dictionary overload fills a new instance. Encoding
 * builds a Dictionary<string, object> with numbers as invariant-culture strings. The caller's
 * isShorten value is forwarded to the nested converter in both directions.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_UserCardStorageInfo
	{
		public static string GetServiceName() { return string.Empty; }
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
            Dictionary<string, string> dic = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return dic;
		}
		
		/// <summary>
		/// Returns false and a new, unfilled object when the text is not a non-empty JSON object.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserCardStorageInfo deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.DataClass.UserCardStorageInfo();
				return false;
			}
			else
			{
				return ParseJsonObject(d, out deserializedObject, isShorten);
			}
		}

		/// <summary>
		/// The result is created before any field is read, and true is returned no matter which
		/// keys were present.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.UserCardStorageInfo deserializedObject, bool isShorten = true)
		{
			
			deserializedObject = new Shared.DataClass.UserCardStorageInfo();
			if (isShorten)
			{
				deserializedObject.CardSlotIndex = BaseJsonDeserializer.ParseValue<Int32>(d, "CardSlotIndex");
				deserializedObject.SavedTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "SavedTimeMs");
				// ParseClass gets the UserCardInfo parser as a delegate, together with isShorten.
				deserializedObject.UserCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserCardInfo>(d, "UserCardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
			}
			else
			{
				deserializedObject.CardSlotIndex = BaseJsonDeserializer.ParseValue<Int32>(d, "CardSlotIndex");
				deserializedObject.SavedTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "SavedTimeMs");
				deserializedObject.UserCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserCardInfo>(d, "UserCardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.DataClass.UserCardStorageInfo deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Returns an empty dictionary for null input.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserCardStorageInfo deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null) return d;
			if (isShorten)
			{
				d.Add("CardSlotIndex", deserializedObject.CardSlotIndex.ToString(CultureInfo.InvariantCulture));
				// SavedTimeMs is Int64, so a value such as 5000000000, which exceeds
				// Int32.MaxValue, is written as "5000000000".
				d.Add("SavedTimeMs", deserializedObject.SavedTimeMs.ToString(CultureInfo.InvariantCulture));
				// A null UserCardInfo leaves the key out. Otherwise the nested dictionary is
				// embedded as it is, so it serialises as a JSON object.
				if (deserializedObject.UserCardInfo != null) {
					d.Add("UserCardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.UserCardInfo, isShorten));
				}
			}
			else
			{
				d.Add("CardSlotIndex", deserializedObject.CardSlotIndex.ToString(CultureInfo.InvariantCulture));
				d.Add("SavedTimeMs", deserializedObject.SavedTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.UserCardInfo != null) {
					d.Add("UserCardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.UserCardInfo, isShorten));
				}
			}
			return d;
		}
	}
}
