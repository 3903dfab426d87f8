/*
 * Reads and writes the three fields of UserEmblemRankData (Index, IndexForImage and Group) between
 * MiniJSON text or dictionaries and objects. The string parser decodes with Json.Deserialize and
 * hands off to the dictionary parser; EncodeJsonString serialises what EncodeJsonObject builds.
 * There are no nested objects or optional keys, so a non-null input always encodes to exactly
 * three entries.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_UserEmblemRankData
	{
		public static string GetServiceName() { return string.Empty; }
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
            Dictionary<string, string> dic = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return dic;
		}
		
		/// <summary>
		/// Returns false with a fresh object when the text is not a non-empty JSON object.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.UserEmblemRankData deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.DataClass.UserEmblemRankData();
				return false;
			}
			else
			{
				return ParseJsonObject(d, out deserializedObject, isShorten);
			}
		}

		/// <summary>
		/// Returns true with a new instance, whatever keys the dictionary holds.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.UserEmblemRankData deserializedObject, bool isShorten = true)
		{
			
			deserializedObject = new Shared.DataClass.UserEmblemRankData();
			if (isShorten)
			{
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<Int32>(d, "Index");
				deserializedObject.IndexForImage = BaseJsonDeserializer.ParseValue<Int32>(d, "IndexForImage");
				// Group has the EmblemGroupType enum type, so it is parsed with ParseEnum rather
				// than ParseValue.
				deserializedObject.Group = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EmblemGroupType>(d, "Group");
			}
			else
			{
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<Int32>(d, "Index");
				deserializedObject.IndexForImage = BaseJsonDeserializer.ParseValue<Int32>(d, "IndexForImage");
				deserializedObject.Group = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EmblemGroupType>(d, "Group");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.DataClass.UserEmblemRankData deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Null input returns an empty dictionary; otherwise all three keys are present.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.UserEmblemRankData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null) return d;
			if (isShorten)
			{
				d.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				d.Add("IndexForImage", deserializedObject.IndexForImage.ToString(CultureInfo.InvariantCulture));
				// Written as the enum member name, or as its number in text if the value is not a
				// defined member.
				d.Add("Group", (string)deserializedObject.Group.ToString());
			}
			else
			{
				d.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				d.Add("IndexForImage", deserializedObject.IndexForImage.ToString(CultureInfo.InvariantCulture));
				d.Add("Group", (string)deserializedObject.Group.ToString());
			}
			return d;
		}
	}
}
