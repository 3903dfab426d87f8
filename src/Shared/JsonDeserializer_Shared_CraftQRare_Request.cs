/*
 * Converts a CraftQRare request to and from the dictionary form that MiniJSON reads and writes,
 * using the same four short keys (R, V, L, S) as the CraftBreak request converter. RecipeIndex,
 * CardSlot, ProcessTimeMs and IsUserRegistered are not renamed and keep their full names in both
 * schemes. When parsing, text passes through MiniJSON into the dictionary overload of
 * ParseJsonObject. When encoding, MiniJSON serializes the dictionary built by EncodeJsonObject.
 * Both directions must use the same isShorten, because nothing in the dictionary records which
 * scheme wrote it.
 */
namespace Shared
{
	public static class JsonDeserializer_Shared_CraftQRare_Request
	{
		public static string GetServiceName()
		{
			return Shared.CraftQRare.Request.ServiceName;
		}
	
		/// <summary>
		/// Builds a new map on each call. True maps full names to letters and false maps them back,
		/// e.g. "S" → "SessionId". Fields that are not listed use one key in both schemes.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			System.Collections.Generic.Dictionary<string, string> convertDictionary = new System.Collections.Generic.Dictionary<string, string>();
			if(isPropertyToShorten)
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
	
		public static bool ParseJsonObject(string jsonString, out Shared.CraftQRare.Request deserializedObject, bool isShorten = true)
		{
			// Input that is not a JSON object, or an object with no entries, stops here before any
			// field is read.
			System.Collections.IDictionary jsonDictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(jsonDictionary == null || jsonDictionary.Count == 0)
			{
				// A default request is still assigned to the out parameter, so the false return is
				// the only sign of failure.
				deserializedObject = new Shared.CraftQRare.Request();
				return false;
			}
	
			return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
		}
	
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.CraftQRare.Request deserializedObject, bool isShorten = true)
		{
			// Assigned first so that every path sets the out value. This overload returns true
			// however many of the keys are present.
			deserializedObject = new Shared.CraftQRare.Request();
			if(isShorten)
			{
				// RecipeIndex has one key in both schemes. Encoding writes it as a string such as
				// "3", so parsing encoded output depends on ParseValue<int> converting that
				// string.
				deserializedObject.RecipeIndex = BaseJsonDeserializer.ParseValue<int>(d, "RecipeIndex");
				deserializedObject.CardSlot = BaseJsonDeserializer.ParseArray<int>(d, "CardSlot");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.RecipeIndex = BaseJsonDeserializer.ParseValue<int>(d, "RecipeIndex");
				deserializedObject.CardSlot = BaseJsonDeserializer.ParseArray<int>(d, "CardSlot");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			return true;
		}
	
		public static string EncodeJsonString(Shared.CraftQRare.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
	
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.CraftQRare.Request deserializedObject, bool isShorten = true)
		{
			System.Collections.Generic.Dictionary<string, object> jsonDictionary = new System.Collections.Generic.Dictionary<string, object>();
			// A null request yields an empty dictionary. Serialized as "{}", it makes
			// ParseJsonObject(string) return false.
			if (deserializedObject == null)
			{
				return jsonDictionary;
			}
			if(isShorten)
			{
				// Numbers become invariant-culture strings, e.g. RequestTimeMs 1500 is written as
				// "1500" in every locale rather than as a JSON number.
				jsonDictionary.Add("RecipeIndex", deserializedObject.RecipeIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// The int array uses the EncodeArray overload that takes no flag or delegate,
				// since plain integers have no keys to shorten.
				jsonDictionary.Add("CardSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.CardSlot));
				jsonDictionary.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// A null LoginId or SessionId is left out instead of being written as null, so the
				// L and S keys exist only when a value was set.
				if(deserializedObject.LoginId != null)
				{
					jsonDictionary.Add("L", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					jsonDictionary.Add("S", deserializedObject.SessionId);
				}
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// Mirrors the short branch field for field, using full key names. A new field has
				// to be added to both branches and to GetConvertDictionary if it is shortened.
				jsonDictionary.Add("RecipeIndex", deserializedObject.RecipeIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("CardSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.CardSlot));
				jsonDictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				jsonDictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
				{
					jsonDictionary.Add("LoginId", deserializedObject.LoginId);
				}
				if(deserializedObject.SessionId != null)
				{
					jsonDictionary.Add("SessionId", deserializedObject.SessionId);
				}
				jsonDictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return jsonDictionary;
		}
	}
}
