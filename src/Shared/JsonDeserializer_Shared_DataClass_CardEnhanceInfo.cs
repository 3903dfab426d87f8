/*
 * Converts card enhancement results (DataClass.CardEnhanceInfo) to and from MiniJSON text and
 * dictionaries, and hands the nested CardInfo to the UserCardInfo converter in both directions.
 * Parsing decodes the text and returns false for a non-object or an empty object; otherwise it
 * reads four ints and the nested object. Encoding writes the ints as invariant-culture strings and
 * embeds CardInfo as a nested dictionary. No state is kept, and isShorten is passed down to the
 * nested converter unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_CardEnhanceInfo
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// Creates and returns a new empty dictionary for either flag value.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			
			if(isPropertyToShorten)
			{
			}
			return dic;
		}
		
		public static bool ParseJsonObject(string jsonString, out DataClass.CardEnhanceInfo deserializedObject, bool isShorten = true)
		{
			IDictionary d =  MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Text "{}", or text that does not decode to a JSON object, returns false with a
			// default CardEnhanceInfo, never a null out value.
			if(d == null || d.Count == 0)
			{
				deserializedObject = new DataClass.CardEnhanceInfo();
				return false;
			}
			
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true; whatever the nested parse gives is stored without a check.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out DataClass.CardEnhanceInfo deserializedObject, bool isShorten = true)
		{
			deserializedObject = new DataClass.CardEnhanceInfo();
			
			// Both branches are identical, so a change to one must be copied to the other.
			if(isShorten)
			{
				deserializedObject.PrevLevel = BaseJsonDeserializer.ParseValue<int>(d, "PrevLevel");
				deserializedObject.PrevEnhanceCount = BaseJsonDeserializer.ParseValue<int>(d, "PrevEnhanceCount");
				// ParseClass gets the UserCardInfo parser as a delegate together with isShorten,
				// so the nested object is read with the same flag as the outer one.
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<DataClass.UserCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.ResultDeckNo = BaseJsonDeserializer.ParseValue<int>(d, "ResultDeckNo");
				deserializedObject.ResultDeckSlot = BaseJsonDeserializer.ParseValue<int>(d, "ResultDeckSlot");
			}
			else
			{
				deserializedObject.PrevLevel = BaseJsonDeserializer.ParseValue<int>(d, "PrevLevel");
				deserializedObject.PrevEnhanceCount = BaseJsonDeserializer.ParseValue<int>(d, "PrevEnhanceCount");
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<DataClass.UserCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.ResultDeckNo = BaseJsonDeserializer.ParseValue<int>(d, "ResultDeckNo");
				deserializedObject.ResultDeckSlot = BaseJsonDeserializer.ParseValue<int>(d, "ResultDeckSlot");
			}
			
			return true;
		}
		
		public static string EncodeJsonString(DataClass.CardEnhanceInfo deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(DataClass.CardEnhanceInfo deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			// Null input gives an empty dictionary, which serializes as "{}".
			if(deserializedObject == null) return d;
			
			if(isShorten)
			{
				d.Add("PrevLevel",					deserializedObject.PrevLevel.ToString(CultureInfo.InvariantCulture));
				d.Add("PrevEnhanceCount",					deserializedObject.PrevEnhanceCount.ToString(CultureInfo.InvariantCulture));
				// CardInfo is stored as a dictionary, not a string, so serialization nests it as a
				// JSON object. A null CardInfo leaves the key out.
				if(deserializedObject.CardInfo != null)
					d.Add("CardInfo",					JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				d.Add("ResultDeckNo",					deserializedObject.ResultDeckNo.ToString(CultureInfo.InvariantCulture));
				d.Add("ResultDeckSlot",					deserializedObject.ResultDeckSlot.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("PrevLevel",					deserializedObject.PrevLevel.ToString(CultureInfo.InvariantCulture));
				d.Add("PrevEnhanceCount",					deserializedObject.PrevEnhanceCount.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.CardInfo != null)
					d.Add("CardInfo",					JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				d.Add("ResultDeckNo",					deserializedObject.ResultDeckNo.ToString(CultureInfo.InvariantCulture));
				d.Add("ResultDeckSlot",					deserializedObject.ResultDeckSlot.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
