/*
 * Converts Shared.DataClass.EventZoneActiveData to and from MiniJSON dictionaries. The object
 * holds an int array, a bool array, an Index, a Name, and a start and an end time. The string
 * ParseJsonObject rejects text that is not a non-empty JSON object and delegates to the
 * IDictionary overload, which reads the arrays through BaseJsonDeserializer.ParseArray and the
 * scalars through ParseValue. Encoding uses BaseJsonDeserializer.EncodeArray for the arrays and
 * invariant-culture strings for the numbers, and both isShorten branches read and write the same
 * keys.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;


namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_EventZoneActiveData {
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

		public static bool ParseJsonObject (string jsonString, out Shared.DataClass.EventZoneActiveData deserializedObject, bool isShorten = true)
		{
		    System.Collections.IDictionary tDic = MiniJSON.Json.Deserialize (jsonString) as System.Collections.IDictionary;
			if (tDic == null || tDic.Count == 0) {
				deserializedObject = new Shared.DataClass.EventZoneActiveData ();
				return false;
			}

			return ParseJsonObject (tDic, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject (System.Collections.IDictionary d, out Shared.DataClass.EventZoneActiveData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.EventZoneActiveData ();

			if (isShorten) {

				// The two arrays are read independently, and nothing here checks that
				// InactiveSmallZones and EnableInactiveSmallZones have the same length.
				deserializedObject.InactiveSmallZones = BaseJsonDeserializer.ParseArray<int>(d, "InactiveSmallZones");

				deserializedObject.EnableInactiveSmallZones = BaseJsonDeserializer.ParseArray<bool>(d, "EnableInactiveSmallZones");

				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");

				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");



				// Times are read as long, so values beyond the int range, such as 3000000000,
				// still fit.
				deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<long>(d, "StartTime");

				deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<long>(d, "EndTime");


			} else {

				deserializedObject.InactiveSmallZones = BaseJsonDeserializer.ParseArray<int>(d, "InactiveSmallZones");

				deserializedObject.EnableInactiveSmallZones = BaseJsonDeserializer.ParseArray<bool>(d, "EnableInactiveSmallZones");

				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");

				deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");



				deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<long>(d, "StartTime");

				deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<long>(d, "EndTime");



			}

			return true;
		}

		public static string EncodeJsonString (Shared.DataClass.EventZoneActiveData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject (Shared.DataClass.EventZoneActiveData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> tDic = new Dictionary<string, object> ();
			if (deserializedObject == null)
				return tDic;

			if (isShorten) {

				// Unlike Name, the arrays are added without a null check, so whatever EncodeArray
				// returns for a null array is stored under the key.
				tDic.Add ("InactiveSmallZones", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.InactiveSmallZones));

				tDic.Add ("EnableInactiveSmallZones", BaseJsonDeserializer.EncodeArray<bool>(deserializedObject.EnableInactiveSmallZones));

				// An Index of 7 is stored as "7"; the invariant culture keeps the text independent
				// of the machine's locale.
				tDic.Add ("Index", deserializedObject.Index.ToString (CultureInfo.InvariantCulture));

				// A null Name leaves its key out, so the dictionary then holds five entries
				// instead of six.
				if (deserializedObject.Name != null)
					tDic.Add ("Name", deserializedObject.Name);


				tDic.Add ("StartTime", deserializedObject.StartTime.ToString (CultureInfo.InvariantCulture));

				tDic.Add ("EndTime", deserializedObject.EndTime.ToString (CultureInfo.InvariantCulture));


				// Returning here stops the shared keys below from being added again, which
				// Dictionary.Add would reject as duplicates.
				return tDic;
			}

			// This path uses the same keys, order and conversions as the shortened branch above.
			tDic.Add ("InactiveSmallZones", BaseJsonDeserializer.EncodeArray<int>(deserializedObject.InactiveSmallZones));

			tDic.Add ("EnableInactiveSmallZones", BaseJsonDeserializer.EncodeArray<bool>(deserializedObject.EnableInactiveSmallZones));

			tDic.Add ("Index", deserializedObject.Index.ToString (CultureInfo.InvariantCulture));

			if (deserializedObject.Name != null)
				tDic.Add ("Name", deserializedObject.Name);


			tDic.Add ("StartTime", deserializedObject.StartTime.ToString (CultureInfo.InvariantCulture));

			tDic.Add ("EndTime", deserializedObject.EndTime.ToString (CultureInfo.InvariantCulture));



			return tDic;
		}
	}
}
