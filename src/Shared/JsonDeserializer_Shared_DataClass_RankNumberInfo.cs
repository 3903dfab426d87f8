/*
 * Maps a long value plus a RankNumberType enum to and from MiniJSON dictionaries. String input
 * goes through MiniJSON and then the dictionary overload; encoding builds a two-entry dictionary
 * for MiniJSON to serialize. Both isShorten branches are the same.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_RankNumberInfo
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var dic = new System.Collections.Generic.Dictionary<string, string>();
			return dic;
		}

		public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.RankNumberInfo deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new global::Shared.DataClass.RankNumberInfo();
				return false;
			}
		
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Besides direct calls, RankData's deserializer hands this parser to ParseClass for its
		/// "RankInfo" entry. Returns true for any dictionary.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.RankNumberInfo deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.DataClass.RankNumberInfo();
		
			if(isShorten)
			{
				deserializedObject.Value = BaseJsonDeserializer.ParseValue<long>(d, "Value");
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<global::Shared.DataClass.RankNumberType>(d, "Type");
			}
			else
			{
				deserializedObject.Value = BaseJsonDeserializer.ParseValue<long>(d, "Value");
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<global::Shared.DataClass.RankNumberType>(d, "Type");
			}
		
			return true;
		}

		public static string EncodeJsonString(global::Shared.DataClass.RankNumberInfo deserializedObject, bool isShorten = true)
		{
			var d = EncodeJsonObject(deserializedObject, isShorten);
			return MiniJSON.Json.Serialize(d);
		}

		/// <summary>
		/// A non-null object always gets both entries, so the output has exactly two keys; a null
		/// object gives an empty dictionary.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(global::Shared.DataClass.RankNumberInfo deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
				return d;
		
			if(isShorten)
			{
				// Value is written as an invariant-culture string, so 1234567 becomes "1234567"
				// with no group separators in any culture.
				d.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));
				d.Add("Type", deserializedObject.Type.ToString());
			}
			else
			{
				d.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));
				d.Add("Type", deserializedObject.Type.ToString());
			}
		
			return d;
		}
	}
}
