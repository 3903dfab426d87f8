/*
 * Converts a RewardBoxDataItem and its two int fields, ItemNumber and ItemCount, to and from
 * MiniJSON dictionaries and strings. The string parser rejects anything but a non-empty JSON
 * object before the dictionary overload copies both keys.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Shared.DataClass;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_RewardBoxDataItem
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Both branches are empty, so either flag value gives a new empty dictionary.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dicConvert = new Dictionary<string, string>();

			if(isPropertyToShorten){}
			else{}

			return dicConvert;
		}

		/// <summary>
		/// Returns false with a default instance when the text is not an object with at least one
		/// key, for example "[]" or "{}". Otherwise it returns the dictionary overload's result.
		/// </summary>
		static public bool ParseJsonObject(string jsonString, out RewardBoxDataItem deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;

			if(d == null || d.Count == 0)
			{
				deserializedObject = new RewardBoxDataItem();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Both branches read ItemNumber and ItemCount as int into a new instance, and the method
		/// returns true unconditionally.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out RewardBoxDataItem deserializedObject, bool isShorten = true)
		{
			deserializedObject = new RewardBoxDataItem();

			if(isShorten)
			{
				deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<int>(d, "ItemNumber");
				deserializedObject.ItemCount = BaseJsonDeserializer.ParseValue<int>(d, "ItemCount");
			}
			else
			{
				deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<int>(d, "ItemNumber");
				deserializedObject.ItemCount = BaseJsonDeserializer.ParseValue<int>(d, "ItemCount");
			}
			return true;
		}

		public static string EncodeJsonString(RewardBoxDataItem deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null item gives an empty dictionary. Otherwise both fields are always present as
		/// invariant-culture strings, so an ItemNumber of 1001 and an ItemCount of 3 are stored as
		/// "1001" and "3", and the flag does not change the keys.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(RewardBoxDataItem deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null){ return d;}
			if (isShorten){
				d.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
				d.Add("ItemCount", deserializedObject.ItemCount.ToString(CultureInfo.InvariantCulture));
			}
			else{
				d.Add("ItemNumber", deserializedObject.ItemNumber.ToString(CultureInfo.InvariantCulture));
				d.Add("ItemCount", deserializedObject.ItemCount.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
