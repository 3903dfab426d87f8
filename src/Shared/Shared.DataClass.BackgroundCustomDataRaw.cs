/*
 * Converts a BackgroundCustomDataRaw between JSON text, a MiniJSON dictionary and the object. To
 * parse, the text goes through MiniJSON.Json.Deserialize into an IDictionary, and the Group and
 * FileName keys are then read through BaseJsonDeserializer. To encode, EncodeJsonObject builds a
 * Dictionary<string, object> and EncodeJsonString hands it to MiniJSON.Json.Serialize. The
 * isShorten flag picks between two branches that read and write the same key names, so the result
 * does not depend on it.
 */
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_BackgroundCustomDataRaw
	{
		public static string GetServiceName ()
		{
			return string.Empty;
		}

		public static Dictionary <string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			// No entries are added in either branch, so callers get no name mappings for either
			// flag value.
			var convertName = new Dictionary <string, string> ();
			if (isPropertyToShorten == true) {
			} else {
			}

			return convertName;
		}

		public static bool ParseJsonObject (string jsonString, out Shared.DataClass.BackgroundCustomDataRaw deserializedObject, bool isShorten = true)
		{
			var dict_ = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
			// Text that deserializes to something other than an object, or to {}, returns false.
			// The out value is then a fresh default object, not null.
			if (dict_ == null || dict_.Count == 0) {
				deserializedObject = new Shared.DataClass.BackgroundCustomDataRaw ();
				return false;
			}
			return ParseJsonObject (dict_, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject (IDictionary d, out Shared.DataClass.BackgroundCustomDataRaw deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.BackgroundCustomDataRaw ();
			if (isShorten == true) {
				deserializedObject.Group = BaseJsonDeserializer.ParseValue<int> (d, "Group");
				deserializedObject.FileName = BaseJsonDeserializer.ParseValue<string> (d, "FileName");
			} else {
				deserializedObject.Group = BaseJsonDeserializer.ParseValue<int> (d, "Group");
				deserializedObject.FileName = BaseJsonDeserializer.ParseValue<string> (d, "FileName");
			}

			return true;
		}

		public static string EncodeJsonString (Shared.DataClass.BackgroundCustomDataRaw deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		public static Dictionary <string, object> EncodeJsonObject (Shared.DataClass.BackgroundCustomDataRaw deserializedObject, bool isShorten = true)
		{
			var serializedObject = new Dictionary <string, object> ();
			if (deserializedObject == null) {
				return serializedObject;
			}
			if (isShorten == true) {
				// Group is stored as an invariant-culture string, so 12 is written as "12".
				// FileName is left out when it is null.
				serializedObject.Add ("Group", System.Convert.ToString (deserializedObject.Group, System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.FileName != null) {
					serializedObject.Add ("FileName", deserializedObject.FileName);
				}
			} else {
				serializedObject.Add ("Group", System.Convert.ToString (deserializedObject.Group, System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.FileName != null) {
					serializedObject.Add ("FileName", deserializedObject.FileName);
				}
			}

			return serializedObject;
		}
	}
}
