/*
 * Converts ZoneOpenInfo to and from MiniJSON data; it holds an int Level, a ZoneSubType ZoneType
 * and a string DisableMessage. Text must deserialize to a non-empty object before the three keys
 * are read into a fresh instance. Encoding writes Level as an invariant-culture string and
 * ZoneType by enum name, and writes DisableMessage only when it is not null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

using Shared;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_ZoneOpenInfo
	{
		/// <summary>
		/// Returns an empty string.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns a new empty dictionary for either flag value.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDict = new Dictionary<string, string>();
			if (isPropertyToShorten == true)
			{
			}

			return convertDict;
		}
		
		/// <summary>
		/// Non-object text or "{}" gives false with a default ZoneOpenInfo; anything else goes to
		/// the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out DataClass.ZoneOpenInfo deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (  d == null || d.Count == 0  )
			{
				deserializedObject = new DataClass.ZoneOpenInfo();
				return false;
			}

			return ParseJsonObject( d, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Always returns true; both branches read the same three keys in the same way.
		/// </summary>
		public static bool ParseJsonObject(IDictionary  d, out DataClass.ZoneOpenInfo deserializedObject, bool isShorten = true)
		{
			deserializedObject = new DataClass.ZoneOpenInfo();

			if (isShorten == true)
			{
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
				deserializedObject.ZoneType = BaseJsonDeserializer.ParseEnum<ZoneSubType>(d, "ZoneType");
				deserializedObject.DisableMessage = BaseJsonDeserializer.ParseValue<string>(d, "DisableMessage");
		
			}
			else
			{
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
				deserializedObject.ZoneType = BaseJsonDeserializer.ParseEnum<ZoneSubType>(d, "ZoneType");
				deserializedObject.DisableMessage = BaseJsonDeserializer.ParseValue<string>(d, "DisableMessage");
		
			}

			return true;
		}
		
		public static string EncodeJsonString(DataClass.ZoneOpenInfo deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Null input yields an empty dictionary, which serializes to "{}" and is then rejected by
		/// the string parser.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(DataClass.ZoneOpenInfo deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
				return d;

			if (isShorten == true)
			{
				d.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
				// ZoneType is stored by member name rather than number, so renaming a ZoneSubType
				// member changes the JSON.
				d.Add("ZoneType", deserializedObject.ZoneType.ToString());
				// A null DisableMessage leaves the key out entirely instead of writing JSON null.
				if (deserializedObject.DisableMessage != null)
				{
					d.Add("DisableMessage", deserializedObject.DisableMessage);
				}
	    	}
	    	else
	    	{
	 			// Same keys, order and null check as the branch above.
	 			d.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
	 			d.Add("ZoneType", deserializedObject.ZoneType.ToString());
				if (deserializedObject.DisableMessage != null)
				{
	 	 			d.Add("DisableMessage", deserializedObject.DisableMessage);
				}
	    	}


			return d;
		}
	}
}
