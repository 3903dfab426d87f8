/*
 * Converts BattleHostInfo to and from MiniJSON data; it holds a BattleType, a string BattleHashId,
 * a long BattleId and a string Host. Parsing requires text that deserializes to a non-empty
 * object, then reads the four keys through BaseJsonDeserializer. Encoding writes Type by enum name
 * and BattleId as an invariant-culture string, and writes the two strings only when they are not
 * null. Both isShorten branches use the same key names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

using Shared;
using Shared.DataClass;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_BattleHostInfo
	{
		/// <summary>
		/// Returns an empty string.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns a new empty dictionary regardless of the flag; no short names are mapped.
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
		/// Returns false and a default BattleHostInfo for non-object text or an object with no
		/// keys; otherwise returns the dictionary overload's result.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out DataClass.BattleHostInfo deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (  d == null || d.Count == 0  )
			{
				deserializedObject = new DataClass.BattleHostInfo();
				return false;
			}

			return ParseJsonObject( d, out deserializedObject, isShorten );
		}
		
		/// <summary>
		/// Always returns true, since per-field presence is not checked; both branches read the
		/// same four keys.
		/// </summary>
		public static bool ParseJsonObject(IDictionary  d, out DataClass.BattleHostInfo deserializedObject, bool isShorten = true)
		{
			deserializedObject = new DataClass.BattleHostInfo();

			if (isShorten == true)
			{
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<BattleType>(d, "Type");
				deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
				deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
				deserializedObject.Host = BaseJsonDeserializer.ParseValue<string>(d, "Host");
		
			}
			else
			{
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<BattleType>(d, "Type");
				deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<string>(d, "BattleHashId");
				deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<long>(d, "BattleId");
				deserializedObject.Host = BaseJsonDeserializer.ParseValue<string>(d, "Host");
		
			}

			return true;
		}
		
		public static string EncodeJsonString(DataClass.BattleHostInfo deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		public static Dictionary<string, object> EncodeJsonObject(DataClass.BattleHostInfo deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
				return d;

			if (isShorten == true)
			{
				// Type is written by member name, so renaming a BattleType member changes the
				// JSON.
				d.Add("Type", deserializedObject.Type.ToString());
				// BattleHashId and Host are omitted when null rather than written as JSON null.
				if (deserializedObject.BattleHashId != null)
				{
					d.Add("BattleHashId", deserializedObject.BattleHashId);
				}
				// BattleId 42 becomes the string "42", independent of the current culture.
				d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Host != null)
				{
					d.Add("Host", deserializedObject.Host);
				}
	    	}
	    	else
	    	{
	 			// Mirrors the branch above key for key, including the null checks.
	 			d.Add("Type", deserializedObject.Type.ToString());
				if (deserializedObject.BattleHashId != null)
				{
	 	 			d.Add("BattleHashId", deserializedObject.BattleHashId);
				}
	 			d.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Host != null)
				{
	 	 			d.Add("Host", deserializedObject.Host);
				}
	    	}


			return d;
		}
	}
}
