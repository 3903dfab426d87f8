/*
 * Converts a CardUniqueEmpower request between its object form and the MiniJSON dictionary or JSON
 * text form, in a shortened or full key layout chosen by isShorten. Parsing reads each field from
 * the dictionary through BaseJsonDeserializer, and encoding writes the fields into a new
 * Dictionary<string, object>, so both must use the same keys for each mode. Short keys exist only
 * for RequestTimeMs, VersionTimeMs, LoginId and SessionId. The card fields, ProcessTimeMs and
 * IsUserRegistered keep their full names in both layouts.
 */
namespace Shared
{
	/// <summary>
	/// "Shared.CardUniqueEmpower.Request"クラスをJsonデコードするためのクラス
	/// </summary>
	public static class JsonDeserializer_Shared_CardUniqueEmpower_Request
	{
		/// <summary>
		/// Unlike the two response converters, this returns the request type's ServiceName rather
		/// than an empty string.
		/// </summary>
		public static string GetServiceName() { return Shared.CardUniqueEmpower.Request.ServiceName; }
		/// <summary>
		/// With true it maps full names to one-letter keys (LoginId → "L"); with false the same
		/// four pairs are inverted. The response converters reuse these letters with other meanings
		/// ("L" is RequestLatency and "R" is ResponseTimeMs there), so each map is valid only for
		/// its own type.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> convertDic = new System.Collections.Generic.Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				convertDic.Add("RequestTimeMs", "R");
				convertDic.Add("VersionTimeMs", "V");
				convertDic.Add("LoginId", "L");
				convertDic.Add("SessionId", "S");
			}
			else
			{
				convertDic.Add("R", "RequestTimeMs");
				convertDic.Add("V", "VersionTimeMs");
				convertDic.Add("L", "LoginId");
				convertDic.Add("S", "SessionId");
			}
			return convertDic;
		}
		public static bool ParseJsonObject(string jsonString, out Shared.CardUniqueEmpower.Request deserializedObject, bool isShorten = true)
		{
			// Text that is not a JSON object casts to null and is treated the same way as an empty
			// object.
			System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			// Returns false with a default Request, because the out parameter must be set on every
			// path.
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.CardUniqueEmpower.Request();
				return false;
			}
			return JsonDeserializer_Shared_CardUniqueEmpower_Request.ParseJsonObject(d, out deserializedObject, isShorten);
		}
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.CardUniqueEmpower.Request deserializedObject, bool isShorten = true)
		{
			// Returns true for any non-null d; keys that are absent are left for
			// BaseJsonDeserializer to handle.
			deserializedObject = new Shared.CardUniqueEmpower.Request();
			if (isShorten)
			{
				deserializedObject.BaseCardSlot = BaseJsonDeserializer.ParseValue<int>(d, "BaseCardSlot");
				deserializedObject.BaseCardKey = BaseJsonDeserializer.ParseValue<string>(d, "BaseCardKey");
				deserializedObject.BurnCardSlot = BaseJsonDeserializer.ParseArray<int>(d, "BurnCardSlot");
				deserializedObject.BurnCardKey = BaseJsonDeserializer.ParseArray<string>(d, "BurnCardKey");
				// RequestTimeMs and VersionTimeMs are read from short keys here. ProcessTimeMs has
				// no entry in GetConvertDictionary and keeps its full name.
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				// Full-name branch with the same fields in the same order as the shortened branch.
				deserializedObject.BaseCardSlot = BaseJsonDeserializer.ParseValue<int>(d, "BaseCardSlot");
				deserializedObject.BaseCardKey = BaseJsonDeserializer.ParseValue<string>(d, "BaseCardKey");
				deserializedObject.BurnCardSlot = BaseJsonDeserializer.ParseArray<int>(d, "BurnCardSlot");
				deserializedObject.BurnCardKey = BaseJsonDeserializer.ParseArray<string>(d, "BurnCardKey");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}
		public static string EncodeJsonString(Shared.CardUniqueEmpower.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(JsonDeserializer_Shared_CardUniqueEmpower_Request.EncodeJsonObject(deserializedObject, isShorten));
		}
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.CardUniqueEmpower.Request deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> d = new System.Collections.Generic.Dictionary<string, object>();
			// A null request gives an empty dictionary, so EncodeJsonString returns an empty JSON
			// object.
			if (deserializedObject == null) { return d; }
			if (isShorten)
			{
				// Integers, longs and booleans are written as invariant-culture strings; for
				// example, a BaseCardSlot of 3 becomes "3". A null BaseCardKey, LoginId or
				// SessionId is left out, but both Burn arrays are always added.
				d.Add("BaseCardSlot", deserializedObject.BaseCardSlot.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.BaseCardKey != null)
				{
					d.Add("BaseCardKey", deserializedObject.BaseCardKey);
				}
				d.Add("BurnCardSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.BurnCardSlot));
				// Each key within a branch must be unique, because Dictionary.Add throws on a
				// duplicate.
				d.Add("BurnCardKey", BaseJsonDeserializer.EncodeArray(deserializedObject.BurnCardKey));
				d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					d.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("S", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// The same values as the shortened branch, written under their full names.
				d.Add("BaseCardSlot", deserializedObject.BaseCardSlot.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.BaseCardKey != null)
				{
					d.Add("BaseCardKey", deserializedObject.BaseCardKey);
				}
				d.Add("BurnCardSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.BurnCardSlot));
				d.Add("BurnCardKey", BaseJsonDeserializer.EncodeArray(deserializedObject.BurnCardKey));
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("SessionId", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
