/*
 * Converts a Shared.DataClass.AuctionGachaReward to and from MiniJSON dictionaries and JSON text.
 * The type has Int32 index, count and reward fields, a Name string, a nested RewardType enum and a
 * Boolean IsMileageTarget. The string ParseJsonObject decodes the text and hands the dictionary to
 * the IDictionary overload, which reads each field through BaseJsonDeserializer. EncodeJsonString
 * serializes the dictionary EncodeJsonObject builds. The isShorten branches match key for key, so
 * the flag has no effect on output.
 */
namespace Shared
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using MiniJSON;
		
		public static class JsonDeserializer_Shared_DataClass_AuctionGachaReward
		{
		public static string GetServiceName()
		{
			return string.Empty;
		}

        /// <summary>
        /// Returns a fresh empty map; isPropertyToShorten is ignored.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();

			return convertDictionary;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.AuctionGachaReward deserializedObject, bool isShorten = true)
		{
			IDictionary dict = Json.Deserialize(jsonString) as IDictionary;

			// Text that is not a JSON object, or an object with no members, gives false and a
			// default instance through the out parameter.
			if (dict == null || dict.Count == 0)
			{
				deserializedObject = new Shared.DataClass.AuctionGachaReward();
				return false;
			}

			return JsonDeserializer_Shared_DataClass_AuctionGachaReward.ParseJsonObject((IDictionary)dict, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true after assigning a new instance. Any validation of individual values
		/// is left to BaseJsonDeserializer.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.AuctionGachaReward deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.AuctionGachaReward();

			if (isShorten == true)
			{
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Index");
				deserializedObject.Name = BaseJsonDeserializer.ParseValue<System.String>(d, "Name");
				// Type goes through ParseEnum rather than ParseValue because it is the nested
				// AuctionGachaReward.RewardType enum.
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.AuctionGachaReward.RewardType>(d, "Type");
				deserializedObject.Count = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Count");
				deserializedObject.RewardIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RewardIndex");
				deserializedObject.RewardArg = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RewardArg");
				deserializedObject.IsMileageTarget = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsMileageTarget");
			}
			else
			{
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Index");
				deserializedObject.Name = BaseJsonDeserializer.ParseValue<System.String>(d, "Name");
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.AuctionGachaReward.RewardType>(d, "Type");
				deserializedObject.Count = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Count");
				deserializedObject.RewardIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RewardIndex");
				deserializedObject.RewardArg = BaseJsonDeserializer.ParseValue<System.Int32>(d, "RewardArg");
				deserializedObject.IsMileageTarget = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsMileageTarget");
			}

			return true;
		}

		public static string EncodeJsonString(Shared.DataClass.AuctionGachaReward deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.AuctionGachaReward deserializedObject, bool isShorten = true)
		{
			var dict = new Dictionary<string, object>();
			// Null input returns an empty dictionary, which serializes to {}.
			if (deserializedObject == null)
				return dict;
			
			if(isShorten == true) {

				dict.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				// A null Name is left out rather than written as null. The key is then absent from
				// the encoded object.
				if (deserializedObject.Name != null)
				dict.Add("Name", deserializedObject.Name);
				// Enum.ToString writes the member name. A value that matches no defined member is
				// written as its number in digits instead.
				dict.Add("Type", deserializedObject.Type.ToString());
				dict.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
				dict.Add("RewardIndex", deserializedObject.RewardIndex.ToString(CultureInfo.InvariantCulture));
				dict.Add("RewardArg", deserializedObject.RewardArg.ToString(CultureInfo.InvariantCulture));
				// The Boolean is written as the string "True" or "False", not as a JSON true or
				// false.
				dict.Add("IsMileageTarget", deserializedObject.IsMileageTarget.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				dict.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Name != null)
				dict.Add("Name", deserializedObject.Name);
				dict.Add("Type", deserializedObject.Type.ToString());
				dict.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
				dict.Add("RewardIndex", deserializedObject.RewardIndex.ToString(CultureInfo.InvariantCulture));
				dict.Add("RewardArg", deserializedObject.RewardArg.ToString(CultureInfo.InvariantCulture));
				dict.Add("IsMileageTarget", deserializedObject.IsMileageTarget.ToString(CultureInfo.InvariantCulture));
			}

			return dict;
		}
    }
}
