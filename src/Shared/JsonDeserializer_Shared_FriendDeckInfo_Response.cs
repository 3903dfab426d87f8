/*
 * Converts a friend-deck response between its object form and MiniJSON dictionaries or strings,
 * with isShorten choosing one-letter keys for the common response fields or their full names. The
 * string parser deserializes the text into a dictionary, and the dictionary parser reads each
 * field with BaseJsonDeserializer. Card and mission lists go to the UserCardInfo and
 * UserMissionInfo converters, which receive the same isShorten so nested objects use the matching
 * layout. Encoding builds the dictionary in the same way, and EncodeJsonString serializes it.
 * ErrorCode, AtkValue, HpValue, ActiveUserCardInfos and IsUserRegistered keep their full names in
 * both layouts.
 */
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_FriendDeckInfo_Response
	{
		/// <summary>
		/// Returns string.Empty, whereas the request converter returns
		/// FriendDeckInfo.Request.ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// The letters apply to this type only. Here "L" is RequestLatency and "R" is
		/// ResponseTimeMs, while the request converter uses "L" for LoginId and "R" for
		/// RequestTimeMs, so a map from one type can't be applied to the other's payload. Each call
		/// builds a new dictionary, mapping full to short for true and the reverse for false.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dictionary = new Dictionary<string, string>();

			if(isPropertyToShorten)
			{
				dictionary.Add("ServicePath", "P");
				dictionary.Add("RequestLatency", "L");
				dictionary.Add("ProcessDelayMs", "D");
				dictionary.Add("ProcessTimeMs", "T");
				dictionary.Add("ResponseTimeMs", "R");
				dictionary.Add("NeedUpdateAsset", "U");
				dictionary.Add("BaseErrorCode", "B");
				dictionary.Add("MessageKey", "K");
				dictionary.Add("MessageArg", "A");
				dictionary.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				dictionary.Add("P", "ServicePath");
				dictionary.Add("L", "RequestLatency");
				dictionary.Add("D", "ProcessDelayMs");
				dictionary.Add("T", "ProcessTimeMs");
				dictionary.Add("R", "ResponseTimeMs");
				dictionary.Add("U", "NeedUpdateAsset");
				dictionary.Add("B", "BaseErrorCode");
				dictionary.Add("K", "MessageKey");
				dictionary.Add("A", "MessageArg");
				dictionary.Add("M", "UpdatedMissionInfos");
			}

			return dictionary;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.FriendDeckInfo.Response deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Any input that MiniJSON doesn't return as a dictionary, and an empty object "{}",
			// returns false together with a new default response rather than null.
			if(d == null || d.Count == 0)
			{
				deserializedObject = new Shared.FriendDeckInfo.Response();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true for any dictionary, even one missing keys. Absent keys don't fail the
		/// parse, so the result holds only the fields whose keys match the layout that isShorten
		/// selects.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.FriendDeckInfo.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.FriendDeckInfo.Response();
			
			if(isShorten)
			{
				// ErrorCode uses the FriendDeckInfo enum and is read with ParseEnum under its full
				// key in both layouts. BaseErrorCode, further down, uses the shared BaseSocketItem
				// enum under "B".
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.FriendDeckInfo.ErrorCode>(d, "ErrorCode");
				deserializedObject.AtkValue = BaseJsonDeserializer.ParseValue<long>(d, "AtkValue");
				deserializedObject.HpValue = BaseJsonDeserializer.ParseValue<long>(d, "HpValue");
				// The card list is parsed element by element through the UserCardInfo converter's
				// ParseJsonObject. isShorten is passed on, so each card is read in the same key
				// layout as this response.
				deserializedObject.ActiveUserCardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "ActiveUserCardInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Mission updates sit under "M" in the short layout and under
				// "UpdatedMissionInfos" in the full one; the UserMissionInfo converter parses each
				// entry.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.FriendDeckInfo.ErrorCode>(d, "ErrorCode");
				deserializedObject.AtkValue = BaseJsonDeserializer.ParseValue<long>(d, "AtkValue");
				deserializedObject.HpValue = BaseJsonDeserializer.ParseValue<long>(d, "HpValue");
				deserializedObject.ActiveUserCardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "ActiveUserCardInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}

			return true;
		}

		public static string EncodeJsonString(Shared.FriendDeckInfo.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Mirrors the dictionary parser field for field. A field added here needs a matching read
		/// in both parse branches and, if it gets a short key, an entry in GetConvertDictionary.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.FriendDeckInfo.Response deserializedObject, bool isShorten = true)
		{
			var ret = new Dictionary<string, object>();

			// A null response encodes as an empty dictionary, which is serialized as "{}"; the
			// string parser then rejects that with false.
			if(deserializedObject == null)
			{
				return ret;
			}

			if(isShorten)
			{
				// Enum fields are written with ToString, which gives the member name rather than
				// its number. Longs and bools use the invariant culture, so an AtkValue of 1200 is
				// "1200" and NeedUpdateAsset false is "False" on any locale.
				ret.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				ret.Add("AtkValue", deserializedObject.AtkValue.ToString(CultureInfo.InvariantCulture));
				ret.Add("HpValue", deserializedObject.HpValue.ToString(CultureInfo.InvariantCulture));
				// Both lists are always added, even when null, and EncodeArray converts each
				// element through the matching EncodeJsonObject in the same layout. Only
				// ServicePath, MessageKey and MessageArg are skipped when null.
				ret.Add("ActiveUserCardInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardInfo>(deserializedObject.ActiveUserCardInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));
				if(deserializedObject.ServicePath != null)
					ret.Add("P", deserializedObject.ServicePath);
				ret.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				ret.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				ret.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
					ret.Add("K", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null)
					ret.Add("A", deserializedObject.MessageArg);
				ret.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				ret.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				ret.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				ret.Add("AtkValue", deserializedObject.AtkValue.ToString(CultureInfo.InvariantCulture));
				ret.Add("HpValue", deserializedObject.HpValue.ToString(CultureInfo.InvariantCulture));
				ret.Add("ActiveUserCardInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardInfo>(deserializedObject.ActiveUserCardInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));
				if(deserializedObject.ServicePath != null)
					ret.Add("ServicePath", deserializedObject.ServicePath);
				ret.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				ret.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				ret.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				ret.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
					ret.Add("MessageKey", deserializedObject.MessageKey);
				if(deserializedObject.MessageArg != null)
					ret.Add("MessageArg", deserializedObject.MessageArg);
				ret.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				ret.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return ret;
		}
	}
}
