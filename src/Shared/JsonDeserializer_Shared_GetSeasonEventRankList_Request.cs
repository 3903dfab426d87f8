/*
 * Converts a season-event rank-list request to and from MiniJSON dictionaries and strings. Four
 * fields (RequestTimeMs, VersionTimeMs, LoginId, SessionId) switch between full and one-letter
 * keys with isShorten; RankType, From, ProcessTimeMs and IsUserRegistered keep their full names in
 * both modes. Encoding builds a string-valued dictionary and then serializes it. Parsing
 * deserializes the string into an IDictionary and then reads each field back. A payload must be
 * parsed with the same isShorten value it was encoded with, or the shortened fields are looked up
 * under the wrong keys.
 */
using MiniJSON;
using Shared;
using Shared.DataClass;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_GetSeasonEventRankList_Request
	{
		/// <summary>
		/// The name comes from the request type itself, so this class stores no service name of its
		/// own.
		/// </summary>
		public static string GetServiceName()
		{
			return GetSeasonEventRankList.Request.ServiceName;
		}

		/// <summary>
		/// The two branches build inverse maps of the same four pairs, for example "LoginId" to "L"
		/// when shortening and "L" to "LoginId" otherwise. Fields absent from this map, such as
		/// From or IsUserRegistered, are written under their full names in both encode modes.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> tempConvertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				tempConvertDictionary.Add("RequestTimeMs", "R");
				tempConvertDictionary.Add("VersionTimeMs", "V");
				tempConvertDictionary.Add("LoginId", "L");
				tempConvertDictionary.Add("SessionId", "S");
			}
			else
			{
				tempConvertDictionary.Add("R", "RequestTimeMs");
				tempConvertDictionary.Add("V", "VersionTimeMs");
				tempConvertDictionary.Add("L", "LoginId");
				tempConvertDictionary.Add("S", "SessionId");
			}
			return tempConvertDictionary;
		}

		/// <summary>
		/// Returns false when the text does not deserialize to a JSON object, since the as-cast
		/// yields null for any other result. It also returns false for an empty object such as
		/// "{}". In both cases the out parameter still receives a fresh default request, so callers
		/// always get a non-null object.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out GetSeasonEventRankList.Request deserializedObject, bool isShorten = true)
		{
			IDictionary tempDictionary = Json.Deserialize(jsonString) as IDictionary;
			if (tempDictionary == null || tempDictionary.Count == 0)
			{
				deserializedObject = new GetSeasonEventRankList.Request();
				return false;
			}
			return JsonDeserializer_Shared_GetSeasonEventRankList_Request.ParseJsonObject(tempDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// This overload never returns false and does not check d for null. The key set it reads is
		/// chosen only by isShorten.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out GetSeasonEventRankList.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new GetSeasonEventRankList.Request();
			if (isShorten)
			{
				// RankType and From are read under the same key in both branches, because they
				// have no short form.
				deserializedObject.RankType = BaseJsonDeserializer.ParseEnum<RankUserType>(d, "RankType");
				deserializedObject.From = BaseJsonDeserializer.ParseValue<int>(d, "From");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.RankType = BaseJsonDeserializer.ParseEnum<RankUserType>(d, "RankType");
				deserializedObject.From = BaseJsonDeserializer.ParseValue<int>(d, "From");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		/// <summary>
		/// The isShorten value passed here must match the one later given to ParseJsonObject for
		/// the keys to line up.
		/// </summary>
		public static string EncodeJsonString(GetSeasonEventRankList.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(JsonDeserializer_Shared_GetSeasonEventRankList_Request.EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Numbers and bools are stored as invariant-culture strings, so From = 1000 becomes "1000"
		/// and never "1,000" or "1.000". A bool becomes "True" or "False", and the enum becomes its
		/// ToString text. A null request yields an empty dictionary, which serializes to "{}" and
		/// is then rejected by the string parser.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(GetSeasonEventRankList.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> tempDictionary = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return tempDictionary;
			}
			if (isShorten)
			{
				tempDictionary.Add("RankType", deserializedObject.RankType.ToString());
				tempDictionary.Add("From", deserializedObject.From.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// Null strings are left out rather than written as null, so a round trip leaves
				// their keys absent from the dictionary.
				if (deserializedObject.LoginId != null)
				{
					tempDictionary.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					tempDictionary.Add("S", deserializedObject.SessionId);
				}
				tempDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				tempDictionary.Add("RankType", deserializedObject.RankType.ToString());
				tempDictionary.Add("From", deserializedObject.From.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				tempDictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					tempDictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					tempDictionary.Add("SessionId", deserializedObject.SessionId);
				}
				tempDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return tempDictionary;
		}
	}
}
