/*
 * Converts storage-add responses to and from MiniJSON dictionaries and strings, with a flag that
 * picks either one-letter keys or full names for the shared response header fields. The string
 * parser hands off to the IDictionary parser, which fills a new Response. EncodeJsonObject builds
 * the dictionary that EncodeJsonString serializes. The two nested lists are handled by passing
 * each element type's own ParseJsonObject or EncodeJsonObject as a delegate into
 * BaseJsonDeserializer, along with the same isShorten value, so the chosen key mode also applies
 * inside those elements. Writer and reader must agree on isShorten.
 */
using System.Collections.Generic;
using System.Collections;


namespace Shared
{
	// logic 名前空間に逆参照があってはならない
	public static class JsonDeserializer_Shared_StorageAdd_Response
	{
		/// <summary>
		/// Unlike the request converter, this gives back an empty string and reads no ServiceName
		/// constant.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}


		/// <summary>
		/// These letters belong to the response alone: "L" means RequestLatency here but LoginId in
		/// the request map, and "R" means ResponseTimeMs instead of RequestTimeMs. Using the wrong
		/// map renames fields silently. ErrorCode, CurrentMoney, UserCardStorageInfos,
		/// CardStorageAddedCount and IsUserRegistered are not in the map and keep full names.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new System.Collections.Generic.Dictionary<string, string>();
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
		/// When the text is not a JSON object, or the object has no keys, this returns false and
		/// sets a default Response; otherwise it returns whatever the dictionary overload returns.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.StorageAdd.Response deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0)
			{ 
				deserializedObject = new Shared.StorageAdd.Response();
				return false;
			}
			var result = ParseJsonObject(d, out deserializedObject, isShorten);
			return result;
		}


		/// <summary>
		/// Returns true on every path that completes; the branches differ only in the keys used for
		/// the header fields.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.StorageAdd.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.StorageAdd.Response();
			if (isShorten)
			{
				// Fields specific to storage-add use their full names in both branches.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.StorageAdd.ErrorCode>(d, "ErrorCode");
				deserializedObject.CurrentMoney = BaseJsonDeserializer.ParseValue<long>(d, "CurrentMoney");
				// Each element is decoded by the card-storage converter, and isShorten is passed
				// through so nested keys follow the same mode as the outer object.
				deserializedObject.UserCardStorageInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardStorageInfo>(d, "UserCardStorageInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.ParseJsonObject);
				deserializedObject.CardStorageAddedCount = BaseJsonDeserializer.ParseValue<int>(d, "CardStorageAddedCount");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				// BaseErrorCode is read with ParseEnum, the same way as ErrorCode, but under its
				// short key "B".
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// Mission infos sit under "M" in this branch and under "UpdatedMissionInfos" in
				// the other, and each element goes through the mission converter.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.StorageAdd.ErrorCode>(d, "ErrorCode");
				deserializedObject.CurrentMoney = BaseJsonDeserializer.ParseValue<long>(d, "CurrentMoney");
				deserializedObject.UserCardStorageInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardStorageInfo>(d, "UserCardStorageInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.ParseJsonObject);
				deserializedObject.CardStorageAddedCount = BaseJsonDeserializer.ParseValue<int>(d, "CardStorageAddedCount");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}


		public static string EncodeJsonString(Shared.StorageAdd.Response deserializedObject, bool isShorten = true)
		{
			var encodedJsonObject = EncodeJsonObject(deserializedObject, isShorten);
			var encodedJsonString = MiniJSON.Json.Serialize(encodedJsonObject);
			return encodedJsonString;
		}


		/// <summary>
		/// A null response gives an empty dictionary, which serializes to an empty object that
		/// ParseJsonObject(string) then rejects.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.StorageAdd.Response deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
			{
				return d;
			}
			if (isShorten)
			{
				// Enum values are written as their ToString names, the text form that ParseEnum
				// reads back.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("CurrentMoney", deserializedObject.CurrentMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// The list is encoded with the element converter's EncodeJsonObject, using the
				// same isShorten value as the outer object.
				d.Add("UserCardStorageInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UserCardStorageInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.EncodeJsonObject));
				// Numbers and bools are written as invariant-culture strings; for example,
				// CardStorageAddedCount 3 becomes "3".
				d.Add("CardStorageAddedCount", deserializedObject.CardStorageAddedCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Null strings leave out their key ("P", "K", "A" here) instead of writing a JSON
				// null.
				if (deserializedObject.ServicePath != null)
				{
					d.Add("P", deserializedObject.ServicePath);
				}
				d.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					d.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					d.Add("A", deserializedObject.MessageArg);
				}
				// Mission infos are encoded through the mission converter under the short key "M".
				d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// Mirrors the shortened branch key for key, with full property names in place of
				// the letters.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				d.Add("CurrentMoney", deserializedObject.CurrentMoney.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("UserCardStorageInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UserCardStorageInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.EncodeJsonObject));
				d.Add("CardStorageAddedCount", deserializedObject.CardStorageAddedCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.ServicePath != null)
				{
					d.Add("ServicePath", deserializedObject.ServicePath);
				}
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					d.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					d.Add("MessageArg", deserializedObject.MessageArg);
				}
				// The nested mission elements are also encoded with full names, because isShorten
				// is false here.
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
