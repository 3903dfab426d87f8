/*
 * Converts the auction gacha check request to and from MiniJSON data, choosing between
 * single-letter and full property names as keys. Decoding goes from a JSON string through
 * MiniJSON.Json.Deserialize into an IDictionary, then field by field into a new Request. Encoding
 * runs the reverse path, building a Dictionary<string, object> that MiniJSON.Json.Serialize turns
 * into text. GetConvertDictionary exposes the same name mapping in either direction. The isShorten
 * flag must match on both sides of a round trip, because the two modes read and write different
 * keys.
 */
namespace Shared
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;

	public static class JsonDeserializer_Shared_CheckAuctionGacha_Request
	{
		public static string GetServiceName()
		{
			return Shared.CheckAuctionGacha.Request.ServiceName;
		}

		/// <summary>
		/// Returns full-to-short names when isPropertyToShorten is true and short-to-full
		/// otherwise. Only these four fields have short keys, so ProcessTimeMs and IsUserRegistered
		/// are absent from both maps; they are written under their full names in either mode.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				convertDictionary.Add("RequestTimeMs", "R");
				convertDictionary.Add("VersionTimeMs", "V");
				convertDictionary.Add("LoginId", "L");
				convertDictionary.Add("SessionId", "S");
			}
			else
			{
				convertDictionary.Add("R", "RequestTimeMs");
				convertDictionary.Add("V", "VersionTimeMs");
				convertDictionary.Add("L", "LoginId");
				convertDictionary.Add("S", "SessionId");
			}
			return convertDictionary;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.CheckAuctionGacha.Request deserializedObject, bool isShorten = true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// A string that does not decode to a JSON object, or decodes to an empty one such as
			// "{}", gives false with a default Request rather than null, so the caller still gets
			// a usable out value.
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.CheckAuctionGacha.Request();
				return false;
			}
			return JsonDeserializer_Shared_CheckAuctionGacha_Request.ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Unlike the string overload, this one returns true whenever it runs. Each field is read
		/// by key through BaseJsonDeserializer, and the two branches differ only in the keys R, V,
		/// L and S.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.CheckAuctionGacha.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.CheckAuctionGacha.Request();
			if (isShorten)
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.CheckAuctionGacha.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(JsonDeserializer_Shared_CheckAuctionGacha_Request.EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Numbers and the bool are stored as invariant-culture strings: a RequestTimeMs of 1500
		/// becomes "1500" and IsUserRegistered becomes "True". A null LoginId or SessionId is left
		/// out entirely. A null request gives an empty dictionary, which EncodeJsonString writes as
		/// "{}", and the string ParseJsonObject then turns into false.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.CheckAuctionGacha.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> emptys = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return emptys;
			}
			if (isShorten)
			{
				emptys.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				emptys.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				emptys.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					emptys.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					emptys.Add("S", deserializedObject.SessionId);
				}
				emptys.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				emptys.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				emptys.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				emptys.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					emptys.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					emptys.Add("SessionId", deserializedObject.SessionId);
				}
				emptys.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return emptys;
		}
	}
}
