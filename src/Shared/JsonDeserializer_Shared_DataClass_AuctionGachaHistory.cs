/*
 * Converts a Shared.DataClass.AuctionGachaHistory to and from MiniJSON dictionaries and JSON text,
 * covering its four Int32 fields. The string ParseJsonObject decodes the text and passes the
 * dictionary to the IDictionary overload, which fills a new instance. For output, EncodeJsonString
 * serializes the dictionary that EncodeJsonObject builds. Both branches of the isShorten flag use
 * the same key names, so the flag does not change the result.
 */
namespace Shared
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using MiniJSON;
		
		public static class JsonDeserializer_Shared_DataClass_AuctionGachaHistory
		{
		public static string GetServiceName()
		{
			return string.Empty;
		}

        /// <summary>
        /// Builds a new empty map on every call and never reads isPropertyToShorten, so no key
        /// renaming applies to this type.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();

			return convertDictionary;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AuctionGachaHistory deserializedObject, bool isShorten = true)
		{
			// The as cast gives null when the decoded value is not a JSON object, such as an array
			// or a bare number, and the next check treats that as failure.
			IDictionary dict = Json.Deserialize(jsonString) as IDictionary;

			// An empty object such as {} also fails here. The out value is then a fresh default
			// instance and the method returns false, so callers must check the return value rather
			// than the object.
			if (dict == null || dict.Count == 0)
			{
				deserializedObject = new Shared.DataClass.AuctionGachaHistory();
				return false;
			}

			return JsonDeserializer_Shared_DataClass_AuctionGachaHistory.ParseJsonObject((IDictionary)dict, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true: fields are read by key through BaseJsonDeserializer, and this
		/// overload does no presence check of its own.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.AuctionGachaHistory deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.AuctionGachaHistory();

			if (isShorten == true)
			{
				deserializedObject.AuctionGachaId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AuctionGachaId");
				deserializedObject.CurrentRound = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CurrentRound");
				deserializedObject.PurchasedCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PurchasedCount");
				deserializedObject.MileageCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MileageCount");
			}
			else
			{
				deserializedObject.AuctionGachaId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "AuctionGachaId");
				deserializedObject.CurrentRound = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CurrentRound");
				deserializedObject.PurchasedCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "PurchasedCount");
				deserializedObject.MileageCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MileageCount");
			}

			return true;
		}

		public static string EncodeJsonString(Shared.DataClass.AuctionGachaHistory deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AuctionGachaHistory deserializedObject, bool isShorten = true)
		{
			var dict = new Dictionary<string, object>();
			// A null object yields an empty dictionary, which serializes to {} and would then fail
			// the Count check in the string ParseJsonObject.
			if (deserializedObject == null)
				return dict;
			
			if(isShorten == true) {

				// Each Int32 is written as an invariant-culture string, so 42 becomes "42" in the
				// JSON text rather than the number 42, whatever the thread's culture.
				dict.Add("AuctionGachaId", deserializedObject.AuctionGachaId.ToString(CultureInfo.InvariantCulture));
				dict.Add("CurrentRound", deserializedObject.CurrentRound.ToString(CultureInfo.InvariantCulture));
				dict.Add("PurchasedCount", deserializedObject.PurchasedCount.ToString(CultureInfo.InvariantCulture));
				dict.Add("MileageCount", deserializedObject.MileageCount.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				dict.Add("AuctionGachaId", deserializedObject.AuctionGachaId.ToString(CultureInfo.InvariantCulture));
				dict.Add("CurrentRound", deserializedObject.CurrentRound.ToString(CultureInfo.InvariantCulture));
				dict.Add("PurchasedCount", deserializedObject.PurchasedCount.ToString(CultureInfo.InvariantCulture));
				dict.Add("MileageCount", deserializedObject.MileageCount.ToString(CultureInfo.InvariantCulture));
			}

			return dict;
		}
    }
}
