/*
 * Converts BattleWebSocketLogSub, which holds only the two string identifiers LoginId and
 * TargetLoginId, to and from MiniJSON data. Parsing deserializes text to a dictionary and reads
 * both keys. Encoding writes whichever of the two is non-null into a dictionary for
 * EncodeJsonString to serialize.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Shared.DataClass;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_BattleWebSocketLogSub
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

		public static bool ParseJsonObject(string jsonString, out BattleWebSocketLogSub deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary;
			// Text that is not a JSON object, or is "{}", gives false and a default object.
			if ((dictionary = (Json.Deserialize(jsonString) as IDictionary)) == null || dictionary.Count == 0)
			{
				deserializedObject = new BattleWebSocketLogSub();
				return false;
			}
			return JsonDeserializer_Shared_DataClass_BattleWebSocketLogSub.ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out BattleWebSocketLogSub deserializedObject, bool isShorten = true)
		{
			// Always returns true once the out object has been filled from the dictionary.
			deserializedObject = new BattleWebSocketLogSub();
			if (isShorten)
			{
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
			}
			else
			{
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
			}
			return true;
		}

		public static string EncodeJsonString(BattleWebSocketLogSub deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(JsonDeserializer_Shared_DataClass_BattleWebSocketLogSub.EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(BattleWebSocketLogSub deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// A null object encodes as an empty dictionary.
			if (deserializedObject == null)
			{
				return dictionary;
			}
			if (isShorten)
			{
				// Each identifier is optional on output. With LoginId set and TargetLoginId null,
				// the result holds only the LoginId key; with both null it is empty, the same as
				// for a null object.
				if (deserializedObject.LoginId != null)
				{
					dictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.TargetLoginId != null)
				{
					dictionary.Add("TargetLoginId", deserializedObject.TargetLoginId);
				}
			}
			else
			{
				if (deserializedObject.LoginId != null)
				{
					dictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.TargetLoginId != null)
				{
					dictionary.Add("TargetLoginId", deserializedObject.TargetLoginId);
				}
			}
			return dictionary;
		}
	}
}
