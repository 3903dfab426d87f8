/*
 * Converts WebSocketPartyMemberChange messages to and from MiniJSON data. Besides three strings
 * and an integer, the message nests a UserBattleDataTransfer under UserData. That nested object is
 * delegated in both directions to JsonDeserializer_Shared_DataClass_UserBattleDataTransfer with
 * the same isShorten value. Text input is first deserialized into a dictionary that the dictionary
 * overload reads key by key. Encoding builds a dictionary that EncodeJsonString serializes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared.DataClass;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_WebSocketPartyMemberChange
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Always returns an empty map, so no key is renamed.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return dictionary;
		}

		public static bool ParseJsonObject(string jsonString, out WebSocketPartyMemberChange deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary;
			// Text that does not deserialize to a non-empty JSON object returns false with a
			// default message.
			if ((dictionary = (Json.Deserialize(jsonString) as IDictionary)) == null || dictionary.Count == 0)
			{
				deserializedObject = new WebSocketPartyMemberChange();
				return false;
			}
			return JsonDeserializer_Shared_DataClass_WebSocketPartyMemberChange.ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out WebSocketPartyMemberChange deserializedObject, bool isShorten = true)
		{
			// The out message is created up front, and the method returns true whatever the
			// dictionary contains.
			deserializedObject = new WebSocketPartyMemberChange();
			if (isShorten)
			{
				// UserData is read through ParseClass, with the nested converter's dictionary
				// overload as the ParserDelegate. The result for an absent key is whatever
				// ParseClass gives.
				deserializedObject.UserData = BaseJsonDeserializer.ParseClass<UserBattleDataTransfer>(d, "UserData", isShorten, new BaseJsonDeserializer.ParserDelegate<UserBattleDataTransfer>(JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.ParseJsonObject));
				deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<string>(d, "GreetMessage");
				deserializedObject.NewOwnerFp = BaseJsonDeserializer.ParseValue<int>(d, "NewOwnerFp");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
			}
			else
			{
				deserializedObject.UserData = BaseJsonDeserializer.ParseClass<UserBattleDataTransfer>(d, "UserData", isShorten, new BaseJsonDeserializer.ParserDelegate<UserBattleDataTransfer>(JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.ParseJsonObject));
				deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<string>(d, "GreetMessage");
				deserializedObject.NewOwnerFp = BaseJsonDeserializer.ParseValue<int>(d, "NewOwnerFp");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
			}
			return true;
		}

		public static string EncodeJsonString(WebSocketPartyMemberChange deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(JsonDeserializer_Shared_DataClass_WebSocketPartyMemberChange.EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(WebSocketPartyMemberChange deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				// A null message encodes as an empty dictionary.
				return dictionary;
			}
			if (isShorten)
			{
				// The nested user data is written as its own dictionary only when present; a null
				// UserData leaves the key out.
				if (deserializedObject.UserData != null)
				{
					dictionary.Add("UserData", JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.EncodeJsonObject(deserializedObject.UserData, isShorten));
				}
				if (deserializedObject.GreetMessage != null)
				{
					dictionary.Add("GreetMessage", deserializedObject.GreetMessage);
				}
				// NewOwnerFp is the only field always written, as an invariant-culture string. A
				// message whose other fields are all null and whose NewOwnerFp is 0 therefore
				// encodes as {"NewOwnerFp":"0"}.
				dictionary.Add("NewOwnerFp", deserializedObject.NewOwnerFp.ToString(CultureInfo.InvariantCulture));
				// LoginId and TargetLoginId are each omitted when null.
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
				if (deserializedObject.UserData != null)
				{
					dictionary.Add("UserData", JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.EncodeJsonObject(deserializedObject.UserData, isShorten));
				}
				if (deserializedObject.GreetMessage != null)
				{
					dictionary.Add("GreetMessage", deserializedObject.GreetMessage);
				}
				dictionary.Add("NewOwnerFp", deserializedObject.NewOwnerFp.ToString(CultureInfo.InvariantCulture));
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
