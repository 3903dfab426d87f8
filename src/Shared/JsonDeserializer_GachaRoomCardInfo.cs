/*
 * Converts GachaRoomCardInfo, a flat record of two integers and a flag, to and from MiniJSON data.
 * Parsing goes from text through Json.Deserialize to a dictionary that is read key by key.
 * Encoding builds a dictionary that EncodeJsonString serializes. The GachaRoomInfo converter uses
 * it to handle each element of its CardInfos array.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared.DataClass;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_GachaRoomCardInfo
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Always returns an empty map, because the flag's branch adds nothing.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return dictionary;
		}

		public static bool ParseJsonObject(string jsonString, out GachaRoomCardInfo deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary;
			// Text that is not a JSON object, or an object with no keys, yields false plus a new
			// default object instead of reaching the dictionary overload.
			if ((dictionary = (Json.Deserialize(jsonString) as IDictionary)) == null || dictionary.Count == 0)
			{
				deserializedObject = new GachaRoomCardInfo();
				return false;
			}
			return JsonDeserializer_GachaRoomCardInfo.ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out GachaRoomCardInfo deserializedObject, bool isShorten = true)
		{
			// The out value is created before any key is read, and the method returns true
			// whatever the dictionary holds.
			deserializedObject = new GachaRoomCardInfo();
			if (isShorten)
			{
				deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
				// The key is spelled as written here, and the encoder uses the same spelling, so
				// changing one side alone breaks the round trip.
				deserializedObject.SpeicialView = BaseJsonDeserializer.ParseValue<bool>(d, "SpeicialView");
			}
			else
			{
				deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
				deserializedObject.SpeicialView = BaseJsonDeserializer.ParseValue<bool>(d, "SpeicialView");
			}
			return true;
		}

		public static string EncodeJsonString(GachaRoomCardInfo deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(JsonDeserializer_GachaRoomCardInfo.EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(GachaRoomCardInfo deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// A null record encodes as an empty dictionary.
			if (deserializedObject == null)
			{
				return dictionary;
			}
			if (isShorten)
			{
				// No field here is optional, since all three are value types and are always
				// written as strings. For example, Number 7 gives "7", and SpeicialView true gives
				// "True" (the capitalised text bool.ToString produces), not a JSON boolean.
				dictionary.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("SpeicialView", deserializedObject.SpeicialView.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				dictionary.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("SpeicialView", deserializedObject.SpeicialView.ToString(CultureInfo.InvariantCulture));
			}
			return dictionary;
		}
	}
}
