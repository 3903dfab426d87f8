/*
 * Converts a record of two strings and a WorldBossContributeType enum between the object and
 * MiniJSON dictionaries. Text is parsed into a dictionary and then mapped property by property.
 * Encoding builds a dictionary that MiniJSON serializes. Both isShorten branches use the same
 * keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_RankKeyData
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

		/// <summary>
		/// Input that is not a dictionary, or is an empty one, gives false and a default instance;
		/// anything else is delegated to the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.RankKeyData deserializedObject, bool isShorten = true)
		{
			var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new global::Shared.DataClass.RankKeyData();
				return false;
			}
		
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.RankKeyData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.DataClass.RankKeyData();
		
			if(isShorten)
			{
				deserializedObject.EventName = BaseJsonDeserializer.ParseValue<string>(d, "EventName");
				// Type is parsed with ParseEnum against WorldBossContributeType; the two strings
				// are read with ParseValue.
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<global::Shared.DataClass.WorldBossContributeType>(d, "Type");
				deserializedObject.RankKey = BaseJsonDeserializer.ParseValue<string>(d, "RankKey");
			}
			else
			{
				deserializedObject.EventName = BaseJsonDeserializer.ParseValue<string>(d, "EventName");
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<global::Shared.DataClass.WorldBossContributeType>(d, "Type");
				deserializedObject.RankKey = BaseJsonDeserializer.ParseValue<string>(d, "RankKey");
			}
		
			return true;
		}

		public static string EncodeJsonString(global::Shared.DataClass.RankKeyData deserializedObject, bool isShorten = true)
		{
			var d = EncodeJsonObject(deserializedObject, isShorten);
			return MiniJSON.Json.Serialize(d);
		}

		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(global::Shared.DataClass.RankKeyData deserializedObject, bool isShorten = true)
		{
			var d = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null)
				return d;
		
			if(isShorten)
			{
				// Null strings are left out, but the enum is always written in its ToString form.
				// An object whose two strings are null therefore encodes to just the "Type" entry.
				if(deserializedObject.EventName != null)
				{
					d.Add("EventName", deserializedObject.EventName);
				}
				d.Add("Type", deserializedObject.Type.ToString());
				if(deserializedObject.RankKey != null)
				{
					d.Add("RankKey", deserializedObject.RankKey);
				}
			}
			else
			{
				if(deserializedObject.EventName != null)
				{
					d.Add("EventName", deserializedObject.EventName);
				}
				d.Add("Type", deserializedObject.Type.ToString());
				if(deserializedObject.RankKey != null)
				{
					d.Add("RankKey", deserializedObject.RankKey);
				}
			}
		
			return d;
		}
	}
}
