/*
 * Converts WebSocketUpdateWaitStatusBattleSummon messages, made up of two integer counters and two
 * string identifiers, to and from MiniJSON data. Parsing deserializes text into a dictionary and
 * reads each key into a new object. Encoding writes the fields into a dictionary that
 * EncodeJsonString serializes. The integers are always present in the output, and the strings only
 * when non-null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared.DataClass;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_WebSocketUpdateWaitStatusBattleSummon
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

		public static bool ParseJsonObject(string jsonString, out WebSocketUpdateWaitStatusBattleSummon deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary;
			// A non-object or empty JSON object gives false, with a default message in the out
			// parameter.
			if ((dictionary = (Json.Deserialize(jsonString) as IDictionary)) == null || dictionary.Count == 0)
			{
				deserializedObject = new WebSocketUpdateWaitStatusBattleSummon();
				return false;
			}
			return JsonDeserializer_Shared_DataClass_WebSocketUpdateWaitStatusBattleSummon.ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out WebSocketUpdateWaitStatusBattleSummon deserializedObject, bool isShorten = true)
		{
			// The out object is set before reading, and the method always returns true.
			deserializedObject = new WebSocketUpdateWaitStatusBattleSummon();
			if (isShorten)
			{
				deserializedObject.ChangeOpenBattleBpCost = BaseJsonDeserializer.ParseValue<int>(d, "ChangeOpenBattleBpCost");
				deserializedObject.EnterFriendCount = BaseJsonDeserializer.ParseValue<int>(d, "EnterFriendCount");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
			}
			else
			{
				deserializedObject.ChangeOpenBattleBpCost = BaseJsonDeserializer.ParseValue<int>(d, "ChangeOpenBattleBpCost");
				deserializedObject.EnterFriendCount = BaseJsonDeserializer.ParseValue<int>(d, "EnterFriendCount");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
			}
			return true;
		}

		public static string EncodeJsonString(WebSocketUpdateWaitStatusBattleSummon deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(JsonDeserializer_Shared_DataClass_WebSocketUpdateWaitStatusBattleSummon.EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(WebSocketUpdateWaitStatusBattleSummon deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// A null message encodes as an empty dictionary.
			if (deserializedObject == null)
			{
				return dictionary;
			}
			if (isShorten)
			{
				// Both counters are written unconditionally as invariant-culture strings; for
				// example, ChangeOpenBattleBpCost 10 and EnterFriendCount 2 give "10" and "2".
				dictionary.Add("ChangeOpenBattleBpCost", deserializedObject.ChangeOpenBattleBpCost.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("EnterFriendCount", deserializedObject.EnterFriendCount.ToString(CultureInfo.InvariantCulture));
				// The two identifiers are written only when non-null, so either key may be missing
				// from the output.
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
				dictionary.Add("ChangeOpenBattleBpCost", deserializedObject.ChangeOpenBattleBpCost.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("EnterFriendCount", deserializedObject.EnterFriendCount.ToString(CultureInfo.InvariantCulture));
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
