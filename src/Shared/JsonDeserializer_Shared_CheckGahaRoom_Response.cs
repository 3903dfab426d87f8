/*
 * Converts the gacha room check response to and from MiniJSON data, like the request converter but
 * with nested objects. The IDictionary parse overload fills a new Response field by field. It
 * hands arrays and sub-objects to the per-type converters for GachaRoomData,
 * AuctionGachaProgressData, GachaSubInfo and UserMissionInfo through BaseJsonDeserializer
 * delegates, and encoding calls the matching EncodeJsonObject methods of the same classes. The
 * isShorten flag is passed down into every nested converter, so one key mode covers the whole
 * tree. Only the common response fields have single-letter keys; the type-specific fields keep
 * their full names in both modes.
 */
namespace Shared
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using Shared.DataClass;

	public static class JsonDeserializer_Shared_CheckGahaRoom_Response
	{
		/// <summary>
		/// Returns an empty name, unlike the request converter, which returns the request type's
		/// ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Maps the ten shared response fields between full and single-letter names, in the
		/// direction the flag chooses. The letters are unique only within this type: here L is
		/// RequestLatency and R is ResponseTimeMs, while the request converter uses L for LoginId
		/// and R for RequestTimeMs. Applying one type's map to another type's keys therefore
		/// renames the wrong fields.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				convertDictionary.Add("ServicePath", "P");
				convertDictionary.Add("RequestLatency", "L");
				convertDictionary.Add("ProcessDelayMs", "D");
				convertDictionary.Add("ProcessTimeMs", "T");
				convertDictionary.Add("ResponseTimeMs", "R");
				convertDictionary.Add("NeedUpdateAsset", "U");
				convertDictionary.Add("BaseErrorCode", "B");
				convertDictionary.Add("MessageKey", "K");
				convertDictionary.Add("MessageArg", "A");
				convertDictionary.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				// Each entry here reverses a pair in the branch above, so a field added to one
				// branch needs its mirror here, or converting back through this map drops it.
				convertDictionary.Add("P", "ServicePath");
				convertDictionary.Add("L", "RequestLatency");
				convertDictionary.Add("D", "ProcessDelayMs");
				convertDictionary.Add("T", "ProcessTimeMs");
				convertDictionary.Add("R", "ResponseTimeMs");
				convertDictionary.Add("U", "NeedUpdateAsset");
				convertDictionary.Add("B", "BaseErrorCode");
				convertDictionary.Add("K", "MessageKey");
				convertDictionary.Add("A", "MessageArg");
				convertDictionary.Add("M", "UpdatedMissionInfos");
			}
			return convertDictionary;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.CheckGahaRoom.Response deserializedObject, bool isShorten = true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Non-object or empty JSON gives false with a default Response, so from this path the
			// IDictionary overload only receives a non-empty dictionary.
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.CheckGahaRoom.Response();
				return false;
			}
			return JsonDeserializer_Shared_CheckGahaRoom_Response.ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true whenever it runs; BaseJsonDeserializer decides what a missing or mistyped
		/// key yields for each field.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.CheckGahaRoom.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.CheckGahaRoom.Response();
			if (isShorten)
			{
				// ErrorCode, the room list, the three prices and the two nested sub-objects are
				// read under the same keys in both branches.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheckGahaRoom.ErrorCode>(d, "ErrorCode");
				// Each element of GachaRoomDatas is parsed by the GachaRoomData converter's
				// IDictionary overload, with isShorten forwarded so the nested keys follow the
				// outer mode.
				deserializedObject.GachaRoomDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.GachaRoomData>(d, "GachaRoomDatas", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.GachaRoomData>(JsonDeserializer_Shared_DataClass_GachaRoomData.ParseJsonObject));
				deserializedObject.AuctionGachaData = BaseJsonDeserializer.ParseClass<Shared.DataClass.AuctionGachaProgressData>(d, "AuctionGachaData", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.AuctionGachaProgressData>(JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.ParseJsonObject));
				deserializedObject.PremiumGachaPrice = BaseJsonDeserializer.ParseValue<int>(d, "PremiumGachaPrice");
				deserializedObject.Premium11GachaPrice = BaseJsonDeserializer.ParseValue<int>(d, "Premium11GachaPrice");
				deserializedObject.PremiumRole11GachaPrice = BaseJsonDeserializer.ParseValue<int>(d, "PremiumRole11GachaPrice");
				deserializedObject.GachaSubInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.GachaSubInfo>(d, "GachaSubInfo", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.GachaSubInfo>(JsonDeserializer_Shared_DataClass_GachaSubInfo.ParseJsonObject));
				// From here down, the shared response fields use the single letters from
				// GetConvertDictionary, P through M.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				// BaseErrorCode is an enum from BaseSocketItem, separate from this service's own
				// ErrorCode. It is read from B here but from BaseErrorCode in the full-name
				// branch.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				// IsUserRegistered has no short key, so it is read by its full name in both modes.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheckGahaRoom.ErrorCode>(d, "ErrorCode");
				deserializedObject.GachaRoomDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.GachaRoomData>(d, "GachaRoomDatas", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.GachaRoomData>(JsonDeserializer_Shared_DataClass_GachaRoomData.ParseJsonObject));
				deserializedObject.AuctionGachaData = BaseJsonDeserializer.ParseClass<Shared.DataClass.AuctionGachaProgressData>(d, "AuctionGachaData", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.AuctionGachaProgressData>(JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.ParseJsonObject));
				deserializedObject.PremiumGachaPrice = BaseJsonDeserializer.ParseValue<int>(d, "PremiumGachaPrice");
				deserializedObject.Premium11GachaPrice = BaseJsonDeserializer.ParseValue<int>(d, "Premium11GachaPrice");
				deserializedObject.PremiumRole11GachaPrice = BaseJsonDeserializer.ParseValue<int>(d, "PremiumRole11GachaPrice");
				deserializedObject.GachaSubInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.GachaSubInfo>(d, "GachaSubInfo", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.GachaSubInfo>(JsonDeserializer_Shared_DataClass_GachaSubInfo.ParseJsonObject));
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.CheckGahaRoom.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(JsonDeserializer_Shared_CheckGahaRoom_Response.EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Builds the object that EncodeJsonString serializes; a null response gives an empty
		/// dictionary. Numbers and bools are written as invariant-culture strings: a
		/// PremiumGachaPrice of 300 becomes "300", and a NeedUpdateAsset of false becomes "False".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.CheckGahaRoom.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> emptys = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return emptys;
			}
			if (isShorten)
			{
				emptys.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Both arrays are added unconditionally through EncodeArray, so its handling of a
				// null list decides what appears under the key. AuctionGachaData and GachaSubInfo,
				// by contrast, are skipped entirely when null.
				emptys.Add("GachaRoomDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.GachaRoomData>(deserializedObject.GachaRoomDatas, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.GachaRoomData>(JsonDeserializer_Shared_DataClass_GachaRoomData.EncodeJsonObject)));
				if (deserializedObject.AuctionGachaData != null)
				{
					emptys.Add("AuctionGachaData", JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.EncodeJsonObject(deserializedObject.AuctionGachaData, isShorten));
				}
				emptys.Add("PremiumGachaPrice", deserializedObject.PremiumGachaPrice.ToString(CultureInfo.InvariantCulture));
				emptys.Add("Premium11GachaPrice", deserializedObject.Premium11GachaPrice.ToString(CultureInfo.InvariantCulture));
				emptys.Add("PremiumRole11GachaPrice", deserializedObject.PremiumRole11GachaPrice.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.GachaSubInfo != null)
				{
					emptys.Add("GachaSubInfo", JsonDeserializer_Shared_DataClass_GachaSubInfo.EncodeJsonObject(deserializedObject.GachaSubInfo, isShorten));
				}
				// Null strings are omitted rather than written as JSON null, so a decoder sees no
				// key at all for ServicePath, MessageKey or MessageArg.
				if (deserializedObject.ServicePath != null)
				{
					emptys.Add("P", deserializedObject.ServicePath);
				}
				emptys.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				emptys.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				emptys.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				emptys.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				emptys.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				// Enum.ToString gives the member name, or the number for an undefined value, and
				// that text is what ParseEnum later reads back from B.
				emptys.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					emptys.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					emptys.Add("A", deserializedObject.MessageArg);
				}
				// Under short keys the mission list goes under M. Each UserMissionInfo is encoded
				// by its own converter with the same isShorten value.
				emptys.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				emptys.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// The full-name branch writes the same values in the same order; only the keys of
				// the shared response fields differ from the short branch above.
				emptys.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				emptys.Add("GachaRoomDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.GachaRoomData>(deserializedObject.GachaRoomDatas, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.GachaRoomData>(JsonDeserializer_Shared_DataClass_GachaRoomData.EncodeJsonObject)));
				if (deserializedObject.AuctionGachaData != null)
				{
					emptys.Add("AuctionGachaData", JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.EncodeJsonObject(deserializedObject.AuctionGachaData, isShorten));
				}
				emptys.Add("PremiumGachaPrice", deserializedObject.PremiumGachaPrice.ToString(CultureInfo.InvariantCulture));
				emptys.Add("Premium11GachaPrice", deserializedObject.Premium11GachaPrice.ToString(CultureInfo.InvariantCulture));
				emptys.Add("PremiumRole11GachaPrice", deserializedObject.PremiumRole11GachaPrice.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.GachaSubInfo != null)
				{
					emptys.Add("GachaSubInfo", JsonDeserializer_Shared_DataClass_GachaSubInfo.EncodeJsonObject(deserializedObject.GachaSubInfo, isShorten));
				}
				if (deserializedObject.ServicePath != null)
				{
					emptys.Add("ServicePath", deserializedObject.ServicePath);
				}
				emptys.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				emptys.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				emptys.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				emptys.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				emptys.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				emptys.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					emptys.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					emptys.Add("MessageArg", deserializedObject.MessageArg);
				}
				// Each field written here has a matching read in the parse overload's full-name
				// branch, which is what lets a response encoded in one mode decode through
				// ParseJsonObject in the same mode.
				emptys.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				emptys.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return emptys;
		}
	}
}
