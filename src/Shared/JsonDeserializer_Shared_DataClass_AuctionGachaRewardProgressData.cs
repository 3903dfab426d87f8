/*
 * Converts a Shared.DataClass.AuctionGachaRewardProgressData, which holds an Int32 Index and an
 * Int32 Count, to and from MiniJSON dictionaries and JSON text. The string ParseJsonObject decodes
 * the text and passes the dictionary to the IDictionary overload. EncodeJsonString serializes what
 * EncodeJsonObject builds. Both isShorten branches use the same two keys.
 */
namespace Shared
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using MiniJSON;
		
		public static class JsonDeserializer_Shared_DataClass_AuctionGachaRewardProgressData
		{
		public static string GetServiceName()
		{
			return string.Empty;
		}

        /// <summary>
        /// Returns a new empty map on every call and does not read its parameter.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();

			return convertDictionary;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AuctionGachaRewardProgressData deserializedObject, bool isShorten = true)
		{
			IDictionary dict = Json.Deserialize(jsonString) as IDictionary;

			// Null means the text did not decode to a JSON object. That case, or an empty object,
			// returns false with a default instance.
			if (dict == null || dict.Count == 0)
			{
				deserializedObject = new Shared.DataClass.AuctionGachaRewardProgressData();
				return false;
			}

			return JsonDeserializer_Shared_DataClass_AuctionGachaRewardProgressData.ParseJsonObject((IDictionary)dict, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true unconditionally once the instance is created and both fields are read.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.AuctionGachaRewardProgressData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.AuctionGachaRewardProgressData();

			if (isShorten == true)
			{
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Index");
				deserializedObject.Count = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Count");
			}
			else
			{
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Index");
				deserializedObject.Count = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Count");
			}

			return true;
		}

		public static string EncodeJsonString(Shared.DataClass.AuctionGachaRewardProgressData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AuctionGachaRewardProgressData deserializedObject, bool isShorten = true)
		{
			var dict = new Dictionary<string, object>();
			// A null object gives an empty dictionary, which serializes to {}.
			if (deserializedObject == null)
				return dict;
			
			if(isShorten == true) {

				// Both Int32 values are written as invariant-culture strings, so Index 7 becomes
				// "7".
				dict.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				dict.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				dict.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				dict.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
			}

			return dict;
		}
    }
}
