/*
 * Converts a Shared.DataClass.AuctionGachaProgressData to and from MiniJSON dictionaries and JSON
 * text: Int32 id, round and cube counts, an Int64 EndTimeMs, a Boolean Pause flag and a RewardData
 * string. Text input goes through the string ParseJsonObject, which decodes the text and passes
 * the dictionary to the IDictionary overload. Output goes through EncodeJsonString, which
 * serializes the result of EncodeJsonObject. The isShorten branches are identical, so either value
 * produces the same keys.
 */
namespace Shared
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using MiniJSON;
		
		public static class JsonDeserializer_Shared_DataClass_AuctionGachaProgressData
		{
		public static string GetServiceName()
		{
			return string.Empty;
		}

        /// <summary>
        /// Returns a new empty map each time; the parameter is not read.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();

			return convertDictionary;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AuctionGachaProgressData deserializedObject, bool isShorten = true)
		{
			IDictionary dict = Json.Deserialize(jsonString) as IDictionary;

			// Null covers text that does not decode to a JSON object. Together with the
			// empty-object case, it yields a default instance and false, and the IDictionary
			// overload is never reached.
			if (dict == null || dict.Count == 0)
			{
				deserializedObject = new Shared.DataClass.AuctionGachaProgressData();
				return false;
			}

			return JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.ParseJsonObject((IDictionary)dict, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true whatever keys the dictionary holds, so a successful result does not prove
		/// that every field was present.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.AuctionGachaProgressData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.AuctionGachaProgressData();

			if (isShorten == true)
			{
				deserializedObject.Id = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Id");
				deserializedObject.Round = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Round");
				// EndTimeMs is read as Int64, because a millisecond value can exceed the Int32
				// range.
				deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
				deserializedObject.Pause = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "Pause");
				deserializedObject.CubeCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CubeCount");
				deserializedObject.MaxCubeCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxCubeCount");
				deserializedObject.RewardData = BaseJsonDeserializer.ParseValue<System.String>(d, "RewardData");
			}
			else
			{
				deserializedObject.Id = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Id");
				deserializedObject.Round = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Round");
				deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTimeMs");
				deserializedObject.Pause = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "Pause");
				deserializedObject.CubeCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CubeCount");
				deserializedObject.MaxCubeCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxCubeCount");
				deserializedObject.RewardData = BaseJsonDeserializer.ParseValue<System.String>(d, "RewardData");
			}

			return true;
		}

		public static string EncodeJsonString(Shared.DataClass.AuctionGachaProgressData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AuctionGachaProgressData deserializedObject, bool isShorten = true)
		{
			var dict = new Dictionary<string, object>();
			// A null object produces an empty dictionary rather than an exception.
			if (deserializedObject == null)
				return dict;
			
			if(isShorten == true) {

				dict.Add("Id", deserializedObject.Id.ToString(CultureInfo.InvariantCulture));
				dict.Add("Round", deserializedObject.Round.ToString(CultureInfo.InvariantCulture));
				// The Int64 is written as invariant digits, so 1234 becomes "1234", with no group
				// separators.
				dict.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));
				// Boolean.ToString gives "True" or "False", capitalised and quoted, not the JSON
				// literals true or false.
				dict.Add("Pause", deserializedObject.Pause.ToString(CultureInfo.InvariantCulture));
				dict.Add("CubeCount", deserializedObject.CubeCount.ToString(CultureInfo.InvariantCulture));
				dict.Add("MaxCubeCount", deserializedObject.MaxCubeCount.ToString(CultureInfo.InvariantCulture));
				// A null RewardData is left out entirely rather than written as null, so the
				// encoded object then has six keys instead of seven.
				if (deserializedObject.RewardData != null)
				dict.Add("RewardData", deserializedObject.RewardData);
			}
			else
			{
				dict.Add("Id", deserializedObject.Id.ToString(CultureInfo.InvariantCulture));
				dict.Add("Round", deserializedObject.Round.ToString(CultureInfo.InvariantCulture));
				dict.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));
				dict.Add("Pause", deserializedObject.Pause.ToString(CultureInfo.InvariantCulture));
				dict.Add("CubeCount", deserializedObject.CubeCount.ToString(CultureInfo.InvariantCulture));
				dict.Add("MaxCubeCount", deserializedObject.MaxCubeCount.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.RewardData != null)
				dict.Add("RewardData", deserializedObject.RewardData);
			}

			return dict;
		}
    }
}
