/*
 * Converts Shared.DataClass.MiddleZoneData to and from JSON through MiniJSON. The string overload
 * of ParseJsonObject turns text into a dictionary and hands it to the dictionary overload. That
 * overload fills a new object field by field through BaseJsonDeserializer.ParseValue.
 * EncodeJsonObject builds the reverse dictionary and EncodeJsonString serializes it. The class
 * keeps no state, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_MiddleZoneData
	{
		public static string GetServiceName()
		{
			return String.Empty;
		}
		
		/// <summary>
		/// The isPropertyToShorten flag is not read, and each call returns a new, empty dictionary,
		/// so this type has no key renaming.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convert_dics = new Dictionary<string, string>();
			
			return convert_dics;
		}
		
		/// <summary>
		/// Returns false when the text does not deserialize to a dictionary, as with "[1]", or
		/// gives one with no entries, as with "{}". The out parameter then still holds a new
		/// default object, so callers never receive null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.MiddleZoneData deserializedObject, bool isShorten = true)
		{
			System.Collections.IDictionary dictionary = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
			
			if(dictionary == null || dictionary.Count == 0)
			{
				deserializedObject = new Shared.DataClass.MiddleZoneData();
				return false;
			}

			return ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true. The new object is created first so the out parameter is assigned
		/// before any key is read, and each field is then filled from the key of the same name.
		/// Both branches of the isShorten test read the same full key names, so the flag gives the
		/// same result here.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.MiddleZoneData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.MiddleZoneData();

			if(isShorten == true)
			{
				deserializedObject.ZoneNumber = BaseJsonDeserializer.ParseValue<int>(d, "ZoneNumber"); //Int32
				deserializedObject.ZoneName = BaseJsonDeserializer.ParseValue<string>(d, "ZoneName"); //String
				deserializedObject.Chapter = BaseJsonDeserializer.ParseValue<string>(d, "Chapter"); //String
				deserializedObject.ZoneSubType = BaseJsonDeserializer.ParseValue<int>(d, "ZoneSubType"); //Int32
				deserializedObject.SmallZoneOpened = BaseJsonDeserializer.ParseValue<int>(d, "SmallZoneOpened"); //Int32
				deserializedObject.SmallzoneStartNumber = BaseJsonDeserializer.ParseValue<int>(d, "SmallzoneStartNumber"); //Int32
				deserializedObject.SmallzoneCount = BaseJsonDeserializer.ParseValue<int>(d, "SmallzoneCount"); //Int32
				deserializedObject.NextMiddleZone = BaseJsonDeserializer.ParseValue<int>(d, "NextMiddleZone"); //Int32
			}
			else
			{
				deserializedObject.ZoneNumber = BaseJsonDeserializer.ParseValue<int>(d, "ZoneNumber"); //Int32
				deserializedObject.ZoneName = BaseJsonDeserializer.ParseValue<string>(d, "ZoneName"); //String
				deserializedObject.Chapter = BaseJsonDeserializer.ParseValue<string>(d, "Chapter"); //String
				deserializedObject.ZoneSubType = BaseJsonDeserializer.ParseValue<int>(d, "ZoneSubType"); //Int32
				deserializedObject.SmallZoneOpened = BaseJsonDeserializer.ParseValue<int>(d, "SmallZoneOpened"); //Int32
				deserializedObject.SmallzoneStartNumber = BaseJsonDeserializer.ParseValue<int>(d, "SmallzoneStartNumber"); //Int32
				deserializedObject.SmallzoneCount = BaseJsonDeserializer.ParseValue<int>(d, "SmallzoneCount"); //Int32
				deserializedObject.NextMiddleZone = BaseJsonDeserializer.ParseValue<int>(d, "NextMiddleZone"); //Int32
			}

			return true;
		}
		
		public static string EncodeJsonString(Shared.DataClass.MiddleZoneData deserializedObject, bool isShorten = true)
		{
			// Serializes whatever EncodeJsonObject builds, and the isShorten flag only passes
			// through to it.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// A null input gives an empty dictionary, which EncodeJsonString turns into "{}". Each key
		/// is added at most once, since Dictionary.Add would throw on a repeated key.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.MiddleZoneData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			
			if (deserializedObject == null)
			{
				return d;
			}

			if(isShorten == true)
			{
				// Integers are stored as strings in the invariant culture, so ZoneNumber 12
				// becomes "12" and a negative value keeps a plain '-' whatever the current culture
				// is. The JSON output therefore holds these numbers as quoted text.
				d.Add("ZoneNumber", deserializedObject.ZoneNumber.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
				// A null ZoneName or Chapter is skipped rather than written as a null entry, so
				// the key is absent from the output.
				if(deserializedObject.ZoneName != null) { d.Add("ZoneName", deserializedObject.ZoneName); } //String
				if(deserializedObject.Chapter != null) { d.Add("Chapter", deserializedObject.Chapter); } //String
				d.Add("ZoneSubType", deserializedObject.ZoneSubType.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
				d.Add("SmallZoneOpened", deserializedObject.SmallZoneOpened.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
				d.Add("SmallzoneStartNumber", deserializedObject.SmallzoneStartNumber.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
				d.Add("SmallzoneCount", deserializedObject.SmallzoneCount.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
				d.Add("NextMiddleZone", deserializedObject.NextMiddleZone.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
			}
			else
			{
				d.Add("ZoneNumber", deserializedObject.ZoneNumber.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
				if(deserializedObject.ZoneName != null) { d.Add("ZoneName", deserializedObject.ZoneName); } //String
				if(deserializedObject.Chapter != null) { d.Add("Chapter", deserializedObject.Chapter); } //String
				d.Add("ZoneSubType", deserializedObject.ZoneSubType.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
				d.Add("SmallZoneOpened", deserializedObject.SmallZoneOpened.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
				d.Add("SmallzoneStartNumber", deserializedObject.SmallzoneStartNumber.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
				d.Add("SmallzoneCount", deserializedObject.SmallzoneCount.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
				d.Add("NextMiddleZone", deserializedObject.NextMiddleZone.ToString(System.Globalization.CultureInfo.InvariantCulture)); //Int32
			}
			
			return d;
		}
	}
}
