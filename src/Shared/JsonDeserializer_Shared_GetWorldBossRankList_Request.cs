/*
 * Converts world-boss rank list requests to and from MiniJSON dictionaries and strings, with short
 * or full key names chosen by isShorten. The string parser forwards a non-empty MiniJSON
 * dictionary to the dictionary parser, which fills a new request. EncodeJsonObject builds the
 * matching dictionary and EncodeJsonString serializes it. On top of the common request fields it
 * carries RankType, Rate, Type and RankKey. These four always use their full names.
 */
namespace Shared
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using ServerConstants = Shared.BaseSocketItem;

	public static class JsonDeserializer_Shared_GetWorldBossRankList_Request
	{
		public static string GetServiceName()
		{
			return Shared.GetWorldBossRankList.Request.ServiceName;
		}

		/// <summary>
		/// Lists only the four common request fields that have short letters. RankType, Rate, Type,
		/// RankKey, ProcessTimeMs and IsUserRegistered are not renamed in either style and so do
		/// not appear.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				dic.Add("RequestTimeMs", "R");
				dic.Add("VersionTimeMs", "V");
				dic.Add("LoginId", "L");
				dic.Add("SessionId", "S");
			}
			else
			{
				dic.Add("R", "RequestTimeMs");
				dic.Add("V", "VersionTimeMs");
				dic.Add("L", "LoginId");
				dic.Add("S", "SessionId");
			}

			return dic;
		}

		/// <summary>
		/// Returns false with a default request when the JSON is not a non-empty object, such as
		/// "{}" or a JSON array.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.GetWorldBossRankList.Request deserializedObject, bool isShorten = true)
		{
			System.Collections.IDictionary dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if (dic != null && dic.Count != 0)
			{
				bool ret = ParseJsonObject(dic, out deserializedObject, isShorten);
				return ret;
			}

			deserializedObject = new Shared.GetWorldBossRankList.Request();
			return false;
		}

		/// <summary>
		/// The two branches read RankType, Rate, Type and RankKey under identical keys. They differ
		/// only in the four common fields that have letters, so a change to these four must be made
		/// in both branches.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.GetWorldBossRankList.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.GetWorldBossRankList.Request();
			if(isShorten)
			{
				deserializedObject.RankType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.RankUserType>(d, "RankType");
				// Rate is read as a single-precision float. ParseValue handles the conversion from
				// whatever type MiniJSON produced.
				deserializedObject.Rate = BaseJsonDeserializer.ParseValue<System.Single>(d, "Rate");
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.WorldBossContributeType>(d, "Type");
				deserializedObject.RankKey = BaseJsonDeserializer.ParseValue<System.String>(d, "RankKey");
				// From here on the fields match the rank-key list request exactly, including the
				// full-name keys ProcessTimeMs and IsUserRegistered in the short style.
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.RankType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.RankUserType>(d, "RankType");
				deserializedObject.Rate = BaseJsonDeserializer.ParseValue<System.Single>(d, "Rate");
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.WorldBossContributeType>(d, "Type");
				deserializedObject.RankKey = BaseJsonDeserializer.ParseValue<System.String>(d, "RankKey");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}

			return true;
		}

		public static string EncodeJsonString(Shared.GetWorldBossRankList.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null request yields an empty dictionary. Otherwise the keys written in each branch
		/// match the same branch of the dictionary parser, so encoder and parser must be called
		/// with the same isShorten value.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.GetWorldBossRankList.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return d;
			}

			if(isShorten)
			{
				// RankType and Type are written as enum names via ToString, for example the member
				// name rather than its numeric value.
				d.Add("RankType", deserializedObject.RankType.ToString());
				// Invariant culture keeps the decimal point fixed: a Rate of 0.5 is written as
				// "0.5" on every machine, never "0,5".
				d.Add("Rate", deserializedObject.Rate.ToString(CultureInfo.InvariantCulture));
				d.Add("Type", deserializedObject.Type.ToString());
				// A null RankKey is omitted entirely instead of being sent as JSON null.
				if (deserializedObject.RankKey != null)
				{
					d.Add("RankKey", deserializedObject.RankKey);
				}
				// The common request fields follow with the same keys and null rules as the
				// rank-key list request encoder.
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					d.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("S", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// The full-name branch repeats the short branch field for field, with
				// RequestTimeMs, VersionTimeMs, LoginId and SessionId spelled out.
				d.Add("RankType", deserializedObject.RankType.ToString());
				d.Add("Rate", deserializedObject.Rate.ToString(CultureInfo.InvariantCulture));
				d.Add("Type", deserializedObject.Type.ToString());
				if (deserializedObject.RankKey != null)
				{
					d.Add("RankKey", deserializedObject.RankKey);
				}
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("SessionId", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return d;
		}
	}
}
