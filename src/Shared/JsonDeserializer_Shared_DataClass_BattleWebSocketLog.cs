/*
 * Converts BattleWebSocketLog records to and from MiniJSON data. Text goes through
 * Json.Deserialize to a dictionary, and the dictionary overload reads four keys into a new
 * BattleWebSocketLog. Encoding collects the fields into a dictionary that EncodeJsonString
 * serializes. JsonValue is treated as a plain string in both directions; this converter never
 * parses its contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared.DataClass;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_BattleWebSocketLog
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Always returns an empty map, for either flag value.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return dictionary;
		}

		public static bool ParseJsonObject(string jsonString, out BattleWebSocketLog deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary;
			// Anything other than a non-empty JSON object makes this return false, still with a
			// new default log in the out parameter.
			if ((dictionary = (Json.Deserialize(jsonString) as IDictionary)) == null || dictionary.Count == 0)
			{
				deserializedObject = new BattleWebSocketLog();
				return false;
			}
			return JsonDeserializer_Shared_DataClass_BattleWebSocketLog.ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out BattleWebSocketLog deserializedObject, bool isShorten = true)
		{
			// The out parameter is set first, and the method returns true regardless of which keys
			// are present.
			deserializedObject = new BattleWebSocketLog();
			if (isShorten)
			{
				deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
				deserializedObject.Seq = BaseJsonDeserializer.ParseValue<int>(d, "Seq");
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<BattlwWebSocketLogType>(d, "Type");
				deserializedObject.JsonValue = BaseJsonDeserializer.ParseValue<string>(d, "JsonValue");
			}
			else
			{
				deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
				deserializedObject.Seq = BaseJsonDeserializer.ParseValue<int>(d, "Seq");
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<BattlwWebSocketLogType>(d, "Type");
				deserializedObject.JsonValue = BaseJsonDeserializer.ParseValue<string>(d, "JsonValue");
			}
			return true;
		}

		public static string EncodeJsonString(BattleWebSocketLog deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(JsonDeserializer_Shared_DataClass_BattleWebSocketLog.EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(BattleWebSocketLog deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// A null log encodes as an empty dictionary.
			if (deserializedObject == null)
			{
				return dictionary;
			}
			if (isShorten)
			{
				if (deserializedObject.BattleHashId != null)
				{
					dictionary.Add("BattleHashId", deserializedObject.BattleHashId);
				}
				// Seq is always written, as an invariant-culture string such as "42". Type is
				// written by its enum member name.
				dictionary.Add("Seq", deserializedObject.Seq.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("Type", deserializedObject.Type.ToString());
				// Like BattleHashId, JsonValue is omitted when null, so a consumer must allow for
				// either key being absent.
				if (deserializedObject.JsonValue != null)
				{
					dictionary.Add("JsonValue", deserializedObject.JsonValue);
				}
			}
			else
			{
				if (deserializedObject.BattleHashId != null)
				{
					dictionary.Add("BattleHashId", deserializedObject.BattleHashId);
				}
				dictionary.Add("Seq", deserializedObject.Seq.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("Type", deserializedObject.Type.ToString());
				if (deserializedObject.JsonValue != null)
				{
					dictionary.Add("JsonValue", deserializedObject.JsonValue);
				}
			}
			return dictionary;
		}
	}
}
