/*
 * Converts a gacha room host query response to and from MiniJSON dictionaries and JSON text. The
 * response carries a host, timing values, error codes, message fields and a list of mission infos.
 * Parsing and encoding follow the same two-step path as the request converters: MiniJSON text to a
 * dictionary, then field by field into a new object, and back again. The mission list is handled
 * through BaseJsonDeserializer's array helpers, with the UserMissionInfo converter doing each
 * element. The isShorten flag is passed down to that converter so nested objects use the same key
 * form. GetConvertDictionary and both branches of each method must use the same keys.
 */
namespace Shared
{
	/// <summary>
	/// JsonDeserializer_Shared_GachaRoom_QueryHost_Response 용 static class
	/// </summary>
	public static class JsonDeserializer_Shared_GachaRoom_QueryHost_Response
	{
		/// <summary>
		/// Returns an empty string, whereas the request converters return their type's ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Ten fields have one-letter keys here. The letters belong to this type only: "L" means
		/// RequestLatency here but LoginId in the request converters, so a key map must come from
		/// the converter for the matching type. ErrorCode, Host and IsUserRegistered keep full
		/// names and are not in the map.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				dic.Add("ServicePath", "P");
				dic.Add("RequestLatency", "L");
				dic.Add("ProcessDelayMs", "D");
				dic.Add("ProcessTimeMs", "T");
				dic.Add("ResponseTimeMs", "R");
				dic.Add("NeedUpdateAsset", "U");
				dic.Add("BaseErrorCode", "B");
				dic.Add("MessageKey", "K");
				dic.Add("MessageArg", "A");
				dic.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				dic.Add("P", "ServicePath");
				dic.Add("L", "RequestLatency");
				dic.Add("D", "ProcessDelayMs");
				dic.Add("T", "ProcessTimeMs");
				dic.Add("R", "ResponseTimeMs");
				dic.Add("U", "NeedUpdateAsset");
				dic.Add("B", "BaseErrorCode");
				dic.Add("K", "MessageKey");
				dic.Add("A", "MessageArg");
				dic.Add("M", "UpdatedMissionInfos");
			}
			return dic;
		}

		/// <summary>
		/// Returns false with a default response when the text does not yield a non-empty
		/// dictionary. Otherwise the dictionary overload gives the result.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.GachaRoom.QueryHost.Response deserializedObject, bool isShorten = true)
		{
			var objectDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if (objectDictionary == null || objectDictionary.Count == 0)
			{
				deserializedObject = new Shared.GachaRoom.QueryHost.Response();
				return false;
			}
			return ParseJsonObject(objectDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true after replacing the out value with a new response. Both branches
		/// read the same thirteen fields and differ only in the keys they use.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.GachaRoom.QueryHost.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GachaRoom.QueryHost.Response();
			if (isShorten)
			{
				// The two error codes are read with ParseEnum instead of ParseValue, because they
				// are encoded below as enum names, not numbers.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GachaRoom.QueryHost.ErrorCode>( d, "ErrorCode");
				deserializedObject.Host = BaseJsonDeserializer.ParseValue<string>( d, "Host");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>( d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>( d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>( d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>( d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>( d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>( d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>( d, "A");
				// Each element of the mission list is parsed by the UserMissionInfo converter's
				// ParseJsonObject. The boolean argument is true here and false in the long-name
				// branch, matching the key form this branch reads.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>( d, "M", true, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GachaRoom.QueryHost.ErrorCode>( d, "ErrorCode");
				deserializedObject.Host = BaseJsonDeserializer.ParseValue<string>( d, "Host");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>( d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>( d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>( d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>( d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>( d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>( d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>( d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>( d, "UpdatedMissionInfos", false, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>( d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.GachaRoom.QueryHost.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null response encodes to an empty dictionary, which serializes to "{}".
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.GachaRoom.QueryHost.Response deserializedObject, bool isShorten = true)
		{
			var jsonDictionary = new System.Collections.Generic.Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return jsonDictionary;
			}
			
			// Numbers and bools become invariant-culture strings, and the enums become strings
			// through ToString. For example, ResponseTimeMs 250 becomes "R": "250" and
			// NeedUpdateAsset false becomes "U": "False". An enum value that matches a defined
			// member is written as that member's name; otherwise ToString gives its number. Host,
			// ServicePath, MessageKey and MessageArg are omitted when null.
			if (isShorten)
			{
				jsonDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.Host != null)
				{
					jsonDictionary.Add("Host", deserializedObject.Host);
				}
				if(deserializedObject.ServicePath != null)
				{
					jsonDictionary.Add("P", deserializedObject.ServicePath);
				}
				jsonDictionary.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					jsonDictionary.Add("K", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					jsonDictionary.Add("A", deserializedObject.MessageArg);
				}
				// The mission entry is always added, even when the list is null, and holds
				// whatever EncodeArray returns. isShorten is passed on so each nested mission
				// object is encoded in the same key form as this response.
				jsonDictionary.Add("M", BaseJsonDeserializer.EncodeArray( deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				jsonDictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.Host != null)
				{
					jsonDictionary.Add("Host", deserializedObject.Host);
				}
				if(deserializedObject.ServicePath != null)
				{
					jsonDictionary.Add("ServicePath", deserializedObject.ServicePath);
				}
				jsonDictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					jsonDictionary.Add("MessageKey", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					jsonDictionary.Add("MessageArg", deserializedObject.MessageArg);
				}
				// These keys must match the long-name branch of ParseJsonObject so that an encoded
				// response parses back with isShorten false.
				jsonDictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray( deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return jsonDictionary;
		}
	}

}
