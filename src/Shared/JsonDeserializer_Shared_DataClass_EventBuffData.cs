/*
 * Converts Shared.DataClass.EventBuffData to and from MiniJSON dictionaries. The object holds two
 * enum fields, a target id, an int value, an index, a name, and a start and an end time. Text
 * parsing rejects input that is not a non-empty JSON object; otherwise it hands the dictionary to
 * the IDictionary overload, which fills every field through BaseJsonDeserializer. Encoding mirrors
 * the same eight keys, and both values of isShorten produce the same keys.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;


namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_EventBuffData {
		public static string GetServiceName ()
		{
			return string.Empty;
		}

		public static Dictionary<string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			Dictionary<string, string> tDict = new Dictionary<string, string> ();

			if (isPropertyToShorten) {
			} else {
			}

			return tDict;
		}

		public static bool ParseJsonObject (string jsonString, out Shared.DataClass.EventBuffData deserializedObject, bool isShorten = true)
		{
		    System.Collections.IDictionary tDic = MiniJSON.Json.Deserialize (jsonString) as System.Collections.IDictionary;
			if (tDic == null || tDic.Count == 0) {
				deserializedObject = new Shared.DataClass.EventBuffData ();
				return false;
			}

			return ParseJsonObject (tDic, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject (System.Collections.IDictionary d, out Shared.DataClass.EventBuffData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.EventBuffData ();

			if (isShorten) {

				// Enum fields go through ParseEnum rather than ParseValue, which matches the
				// encoder writing them as their ToString() names.
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EventBuffType>(d, "Type");

				deserializedObject.TargetType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EventTargetType>(d, "TargetType");

				deserializedObject.TargetID = BaseJsonDeserializer.ParseValue<string>(d, "TargetID");

				deserializedObject.Value = BaseJsonDeserializer.ParseValue<int>(d, "Value");

				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");

				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");



				// StartTime and EndTime are read as long; the encoder writes them as
				// invariant-culture digit strings, so a value such as 86400000 goes out as
				// "86400000".
				deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<long>(d, "StartTime");

				deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<long>(d, "EndTime");


			} else {

				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EventBuffType>(d, "Type");

				deserializedObject.TargetType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.EventTargetType>(d, "TargetType");

				deserializedObject.TargetID = BaseJsonDeserializer.ParseValue<string>(d, "TargetID");

				deserializedObject.Value = BaseJsonDeserializer.ParseValue<int>(d, "Value");

				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");

				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");



				deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<long>(d, "StartTime");

				deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<long>(d, "EndTime");



			}

			return true;
		}

		public static string EncodeJsonString (Shared.DataClass.EventBuffData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject (Shared.DataClass.EventBuffData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> tDic = new Dictionary<string, object> ();
			if (deserializedObject == null)
				return tDic;

			if (isShorten) {

				// Enums are written by name via ToString(); a value that is not defined in the
				// enum is written as its number instead.
				tDic.Add ("Type", deserializedObject.Type.ToString ());

				tDic.Add ("TargetType", deserializedObject.TargetType.ToString ());

				// Null strings are left out of the dictionary rather than written as JSON null, so
				// an object with no TargetID encodes without a TargetID key.
				if (deserializedObject.TargetID != null)
					tDic.Add ("TargetID", deserializedObject.TargetID);

				// The invariant culture fixes the number format, so Value = -1500 is written as
				// "-1500" whatever the current culture's negative sign is.
				tDic.Add ("Value", deserializedObject.Value.ToString (CultureInfo.InvariantCulture));

				tDic.Add ("Index", deserializedObject.Index.ToString (CultureInfo.InvariantCulture));

				if (deserializedObject.Name != null)
					tDic.Add ("Name", deserializedObject.Name);


				tDic.Add ("StartTime", deserializedObject.StartTime.ToString (CultureInfo.InvariantCulture));

				tDic.Add ("EndTime", deserializedObject.EndTime.ToString (CultureInfo.InvariantCulture));


				return tDic;
			}

			// The non-shortened path repeats the same keys and conversions as the block above, so
			// a change must be made in both places.
			tDic.Add ("Type", deserializedObject.Type.ToString ());

			tDic.Add ("TargetType", deserializedObject.TargetType.ToString ());

			if (deserializedObject.TargetID != null)
				tDic.Add ("TargetID", deserializedObject.TargetID);

			tDic.Add ("Value", deserializedObject.Value.ToString (CultureInfo.InvariantCulture));

			tDic.Add ("Index", deserializedObject.Index.ToString (CultureInfo.InvariantCulture));

			if (deserializedObject.Name != null)
				tDic.Add ("Name", deserializedObject.Name);


			tDic.Add ("StartTime", deserializedObject.StartTime.ToString (CultureInfo.InvariantCulture));

			tDic.Add ("EndTime", deserializedObject.EndTime.ToString (CultureInfo.InvariantCulture));



			return tDic;
		}
	}
}
