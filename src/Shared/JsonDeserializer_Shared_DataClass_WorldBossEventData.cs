/*
 * Converts WorldBossEventData objects to and from MiniJSON structures, covering Id, StartDate,
 * EndDate, Title and PrevId. Text parsing decodes first, and then the dictionary overload fills a
 * new instance. Encoding writes the numeric fields as invariant-culture strings and omits Title
 * when it is null. The isShorten flag is accepted everywhere, but both branches use the same keys
 * and there is no nested converter to receive it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_WorldBossEventData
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
		/// Returns false and a default instance unless the text decodes to a JSON object with at
		/// least one entry.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WorldBossEventData deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.DataClass.WorldBossEventData();
				return false;
			}
			else
			{
				return ParseJsonObject(d, out deserializedObject, isShorten);
			}
		}

		/// <summary>
		/// Returns true for any dictionary; how missing keys are handled is up to
		/// BaseJsonDeserializer.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WorldBossEventData deserializedObject, bool isShorten = true)
		{
			
			deserializedObject = new Shared.DataClass.WorldBossEventData();
			if (isShorten)
			{
				deserializedObject.Id = BaseJsonDeserializer.ParseValue<Int32>(d, "Id");
				// StartDate and EndDate are parsed as Int64 to match their type. Nothing here
				// relates the two, so an EndDate earlier than StartDate is accepted.
				deserializedObject.StartDate = BaseJsonDeserializer.ParseValue<Int64>(d, "StartDate");
				deserializedObject.EndDate = BaseJsonDeserializer.ParseValue<Int64>(d, "EndDate");
				deserializedObject.Title = BaseJsonDeserializer.ParseValue<string>(d, "Title");
				deserializedObject.PrevId = BaseJsonDeserializer.ParseValue<Int32>(d, "PrevId");
			}
			else
			{
				deserializedObject.Id = BaseJsonDeserializer.ParseValue<Int32>(d, "Id");
				deserializedObject.StartDate = BaseJsonDeserializer.ParseValue<Int64>(d, "StartDate");
				deserializedObject.EndDate = BaseJsonDeserializer.ParseValue<Int64>(d, "EndDate");
				deserializedObject.Title = BaseJsonDeserializer.ParseValue<string>(d, "Title");
				deserializedObject.PrevId = BaseJsonDeserializer.ParseValue<Int32>(d, "PrevId");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.DataClass.WorldBossEventData deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Null input gives an empty dictionary.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WorldBossEventData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null) return d;
			if (isShorten)
			{
				d.Add("Id", deserializedObject.Id.ToString(CultureInfo.InvariantCulture));
				// Dates are written as their raw Int64 values, not as formatted dates; for
				// example, 3600000 becomes "3600000".
				d.Add("StartDate", deserializedObject.StartDate.ToString(CultureInfo.InvariantCulture));
				d.Add("EndDate", deserializedObject.EndDate.ToString(CultureInfo.InvariantCulture));
				// When Title is null it is left out, so the encoded object has four keys instead
				// of five.
				if (deserializedObject.Title != null)
				{
					d.Add("Title", (string)deserializedObject.Title);
				}
				d.Add("PrevId", deserializedObject.PrevId.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				d.Add("Id", deserializedObject.Id.ToString(CultureInfo.InvariantCulture));
				d.Add("StartDate", deserializedObject.StartDate.ToString(CultureInfo.InvariantCulture));
				d.Add("EndDate", deserializedObject.EndDate.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Title != null)
				{
					d.Add("Title", (string)deserializedObject.Title);
				}
				d.Add("PrevId", deserializedObject.PrevId.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
