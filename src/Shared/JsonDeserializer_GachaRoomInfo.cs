/*
 * Converts GachaRoomInfo to and from MiniJSON data, including two arrays: ObserverIds as plain
 * strings and CardInfos as GachaRoomCardInfo records. Each card is handled through
 * JsonDeserializer_GachaRoomCardInfo. Text parsing first turns the JSON into a dictionary, and the
 * dictionary overload then fills a new GachaRoomInfo by key. Encoding builds a dictionary that
 * EncodeJsonString serializes. The isShorten flag reaches the card converter through the parser
 * and encoder delegates.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared.DataClass;
using Shared;

namespace Shared
{
	public static class JsonDeserializer_GachaRoomInfo
	{
		/// <summary>
		/// Returns an empty string; no service name is attached.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Always returns an empty map, because the isPropertyToShorten branch adds nothing.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return dictionary;
		}

		public static bool ParseJsonObject(string jsonString, out GachaRoomInfo deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary;
			// Rejects text that does not deserialize to a non-empty JSON object, returning false
			// with a default GachaRoomInfo.
			if ((dictionary = (Json.Deserialize(jsonString) as IDictionary)) == null || dictionary.Count == 0)
			{
				deserializedObject = new GachaRoomInfo();
				return false;
			}
			return JsonDeserializer_GachaRoomInfo.ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out GachaRoomInfo deserializedObject, bool isShorten = true)
		{
			// The out object exists before any key is read, and the method always returns true.
			deserializedObject = new GachaRoomInfo();
			if (isShorten)
			{
				deserializedObject.OwnerId = BaseJsonDeserializer.ParseValue<string>(d, "OwnerId");
				deserializedObject.ObserverIds = BaseJsonDeserializer.ParseArray<string>(d, "ObserverIds");
				deserializedObject.GachaRoleType = BaseJsonDeserializer.ParseEnum<GachaRoleType>(d, "GachaRoleType");
				// Each array element goes to the card converter's dictionary overload, supplied as
				// a ParserDelegate, with isShorten passed along.
				deserializedObject.CardInfos = BaseJsonDeserializer.ParseArray<GachaRoomCardInfo>(d, "CardInfos", isShorten, new BaseJsonDeserializer.ParserDelegate<GachaRoomCardInfo>(JsonDeserializer_GachaRoomCardInfo.ParseJsonObject));
				deserializedObject.MileageIndex = BaseJsonDeserializer.ParseValue<int>(d, "MileageIndex");
				deserializedObject.LastBonusIndex = BaseJsonDeserializer.ParseValue<int>(d, "LastBonusIndex");
			}
			else
			{
				deserializedObject.OwnerId = BaseJsonDeserializer.ParseValue<string>(d, "OwnerId");
				deserializedObject.ObserverIds = BaseJsonDeserializer.ParseArray<string>(d, "ObserverIds");
				deserializedObject.GachaRoleType = BaseJsonDeserializer.ParseEnum<GachaRoleType>(d, "GachaRoleType");
				deserializedObject.CardInfos = BaseJsonDeserializer.ParseArray<GachaRoomCardInfo>(d, "CardInfos", isShorten, new BaseJsonDeserializer.ParserDelegate<GachaRoomCardInfo>(JsonDeserializer_GachaRoomCardInfo.ParseJsonObject));
				deserializedObject.MileageIndex = BaseJsonDeserializer.ParseValue<int>(d, "MileageIndex");
				deserializedObject.LastBonusIndex = BaseJsonDeserializer.ParseValue<int>(d, "LastBonusIndex");
			}
			return true;
		}

		public static string EncodeJsonString(GachaRoomInfo deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(JsonDeserializer_GachaRoomInfo.EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(GachaRoomInfo deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// A null room encodes as an empty dictionary.
			if (deserializedObject == null)
			{
				return dictionary;
			}
			if (isShorten)
			{
				// OwnerId is left out when null rather than written as JSON null.
				if (deserializedObject.OwnerId != null)
				{
					dictionary.Add("OwnerId", deserializedObject.OwnerId);
				}
				// Unlike the string field, both arrays are added with no null check, so the output
				// for a null ObserverIds or CardInfos is decided by EncodeArray.
				dictionary.Add("ObserverIds", BaseJsonDeserializer.EncodeArray<string>(deserializedObject.ObserverIds));
				dictionary.Add("GachaRoleType", deserializedObject.GachaRoleType.ToString());
				// Each card becomes its own nested dictionary through the card converter's
				// EncodeJsonObject.
				dictionary.Add("CardInfos", BaseJsonDeserializer.EncodeArray<GachaRoomCardInfo>(deserializedObject.CardInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<GachaRoomCardInfo>(JsonDeserializer_GachaRoomCardInfo.EncodeJsonObject)));
				// Index values are always written as invariant-culture strings, so a MileageIndex
				// of 3 becomes "3".
				dictionary.Add("MileageIndex", deserializedObject.MileageIndex.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("LastBonusIndex", deserializedObject.LastBonusIndex.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				if (deserializedObject.OwnerId != null)
				{
					dictionary.Add("OwnerId", deserializedObject.OwnerId);
				}
				dictionary.Add("ObserverIds", BaseJsonDeserializer.EncodeArray<string>(deserializedObject.ObserverIds));
				dictionary.Add("GachaRoleType", deserializedObject.GachaRoleType.ToString());
				dictionary.Add("CardInfos", BaseJsonDeserializer.EncodeArray<GachaRoomCardInfo>(deserializedObject.CardInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<GachaRoomCardInfo>(JsonDeserializer_GachaRoomCardInfo.EncodeJsonObject)));
				dictionary.Add("MileageIndex", deserializedObject.MileageIndex.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("LastBonusIndex", deserializedObject.LastBonusIndex.ToString(CultureInfo.InvariantCulture));
			}
			return dictionary;
		}
	}
}
