/*
 * Converts a Shared.DataClass.GachaSubInfo to and from MiniJSON dictionaries and JSON text. The
 * type has five Int32 fields (Cash, Count, LeftCount, CountRole, LeftCountRole) and a
 * GachaRoleType enum. The string ParseJsonObject decodes the text and delegates to the IDictionary
 * overload, which reads each key through BaseJsonDeserializer. EncodeJsonString serializes the
 * dictionary EncodeJsonObject produces. The isShorten flag selects between identical branches, so
 * it does not change keys or values.
 */
namespace Shared
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using MiniJSON;
		
		public static class JsonDeserializer_Shared_DataClass_GachaSubInfo
		{
		public static string GetServiceName()
		{
			return string.Empty;
		}

        /// <summary>
        /// Creates and returns an empty map; isPropertyToShorten is not used.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();

			return convertDictionary;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.GachaSubInfo deserializedObject, bool isShorten = true)
		{
			IDictionary dict = Json.Deserialize(jsonString) as IDictionary;

			// A decode that is not a JSON object, or an empty object such as {}, leaves a default
			// GachaSubInfo in the out parameter and returns false.
			if (dict == null || dict.Count == 0)
			{
				deserializedObject = new Shared.DataClass.GachaSubInfo();
				return false;
			}

			return JsonDeserializer_Shared_DataClass_GachaSubInfo.ParseJsonObject((IDictionary)dict, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true, so the result does not show whether any given key was present.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.GachaSubInfo deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.GachaSubInfo();

			if (isShorten == true)
			{
				deserializedObject.Cash = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Cash");
				deserializedObject.Count = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Count");
				deserializedObject.LeftCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LeftCount");
				// RoleType uses ParseEnum because it is the GachaRoleType enum. The Int32 fields
				// on either side of it use ParseValue.
				deserializedObject.RoleType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.GachaRoleType>(d, "RoleType");
				deserializedObject.CountRole = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CountRole");
				deserializedObject.LeftCountRole = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LeftCountRole");
			}
			else
			{
				deserializedObject.Cash = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Cash");
				deserializedObject.Count = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Count");
				deserializedObject.LeftCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LeftCount");
				deserializedObject.RoleType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.GachaRoleType>(d, "RoleType");
				deserializedObject.CountRole = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CountRole");
				deserializedObject.LeftCountRole = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LeftCountRole");
			}

			return true;
		}

		public static string EncodeJsonString(Shared.DataClass.GachaSubInfo deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.GachaSubInfo deserializedObject, bool isShorten = true)
		{
			var dict = new Dictionary<string, object>();
			// Null input produces an empty dictionary rather than throwing.
			if (deserializedObject == null)
				return dict;
			
			if(isShorten == true) {

				// Int32 values are written as invariant-culture strings, so Cash 1500 becomes
				// "1500" with no group separator in any culture.
				dict.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
				dict.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
				dict.Add("LeftCount", deserializedObject.LeftCount.ToString(CultureInfo.InvariantCulture));
				// Enum.ToString writes the member name for a defined value and the number in
				// digits otherwise.
				dict.Add("RoleType", deserializedObject.RoleType.ToString());
				dict.Add("CountRole", deserializedObject.CountRole.ToString(CultureInfo.InvariantCulture));
				dict.Add("LeftCountRole", deserializedObject.LeftCountRole.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				dict.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
				dict.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
				dict.Add("LeftCount", deserializedObject.LeftCount.ToString(CultureInfo.InvariantCulture));
				dict.Add("RoleType", deserializedObject.RoleType.ToString());
				dict.Add("CountRole", deserializedObject.CountRole.ToString(CultureInfo.InvariantCulture));
				dict.Add("LeftCountRole", deserializedObject.LeftCountRole.ToString(CultureInfo.InvariantCulture));
			}

			return dict;
		}
    }
}
