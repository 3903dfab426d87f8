/*
 * Converts GachaActionLog objects to and from MiniJSON data. Text input is turned into a
 * dictionary by Json.Deserialize, and each field is then read by key through the
 * BaseJsonDeserializer helpers. The nested CardInfo is handed to the ShowCardInfo converter.
 * Encoding runs the other way: fields go into a Dictionary<string, object>, which EncodeJsonString
 * passes to Json.Serialize. The isShorten flag is forwarded to the nested converter, and both of
 * its branches here use the same full key names.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared.DataClass;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_GachaActionLog
	{
		/// <summary>
		/// Returns an empty string, so no service name is tied to this type.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Always returns an empty map: the isPropertyToShorten branch adds no entries, so no key
		/// is renamed for either flag value.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return dictionary;
		}

		public static bool ParseJsonObject(string jsonString, out GachaActionLog deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary;
			// The cast gives null when the text is not a JSON object, such as an array "[1,2]" or
			// unparseable text. An object with no keys, "{}", is rejected as well. In both cases
			// the caller gets false and a fresh default object, never null.
			if ((dictionary = (Json.Deserialize(jsonString) as IDictionary)) == null || dictionary.Count == 0)
			{
				deserializedObject = new GachaActionLog();
				return false;
			}
			return JsonDeserializer_GachaActionLog.ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out GachaActionLog deserializedObject, bool isShorten = true)
		{
			// Assigned first so the out parameter is set on every path. The method always returns
			// true, so any problem reading a key is left to the BaseJsonDeserializer helpers.
			deserializedObject = new GachaActionLog();
			if (isShorten)
			{
				deserializedObject.SenderId = BaseJsonDeserializer.ParseValue<string>(d, "SenderId");
				deserializedObject.LogType = BaseJsonDeserializer.ParseEnum<GachaActionType>(d, "LogType");
				deserializedObject.Value = BaseJsonDeserializer.ParseValue<int>(d, "Value");
				deserializedObject.SenderNick = BaseJsonDeserializer.ParseValue<string>(d, "SenderNick");
				// The same isShorten value is passed down so the nested card is read with the same
				// key style as its parent.
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<ShowCardInfo>(d, "CardInfo", isShorten, new BaseJsonDeserializer.ParserDelegate<ShowCardInfo>(JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject));
			}
			else
			{
				deserializedObject.SenderId = BaseJsonDeserializer.ParseValue<string>(d, "SenderId");
				deserializedObject.LogType = BaseJsonDeserializer.ParseEnum<GachaActionType>(d, "LogType");
				deserializedObject.Value = BaseJsonDeserializer.ParseValue<int>(d, "Value");
				deserializedObject.SenderNick = BaseJsonDeserializer.ParseValue<string>(d, "SenderNick");
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<ShowCardInfo>(d, "CardInfo", isShorten, new BaseJsonDeserializer.ParserDelegate<ShowCardInfo>(JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject));
			}
			return true;
		}

		public static string EncodeJsonString(GachaActionLog deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(JsonDeserializer_GachaActionLog.EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(GachaActionLog deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// A null log encodes as an empty dictionary, which EncodeJsonString serializes as
			// "{}".
			if (deserializedObject == null)
			{
				return dictionary;
			}
			if (isShorten)
			{
				if (deserializedObject.SenderId != null)
				{
					dictionary.Add("SenderId", deserializedObject.SenderId);
				}
				// Value-type fields are always written: the enum as its member name, and Value as
				// an invariant-culture string. For example, 1234 becomes "1234", with no group
				// separator whatever the machine locale.
				dictionary.Add("LogType", deserializedObject.LogType.ToString());
				dictionary.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.SenderNick != null)
				{
					dictionary.Add("SenderNick", deserializedObject.SenderNick);
				}
				// CardInfo is emitted as a nested dictionary only when present; a null card leaves
				// the key out rather than writing null.
				if (deserializedObject.CardInfo != null)
				{
					dictionary.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
			}
			else
			{
				if (deserializedObject.SenderId != null)
				{
					dictionary.Add("SenderId", deserializedObject.SenderId);
				}
				dictionary.Add("LogType", deserializedObject.LogType.ToString());
				dictionary.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.SenderNick != null)
				{
					dictionary.Add("SenderNick", deserializedObject.SenderNick);
				}
				if (deserializedObject.CardInfo != null)
				{
					dictionary.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
			}
			return dictionary;
		}
	}
}
