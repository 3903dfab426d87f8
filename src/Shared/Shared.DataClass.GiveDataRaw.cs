/*
 * Converts a GiveDataRaw, made of the three int fields Type, Number and Count, between JSON text,
 * a MiniJSON dictionary and the object. To parse, the text is deserialized and each key is read
 * through BaseJsonDeserializer.ParseValue<int>. To encode, each int is written as an
 * invariant-culture string, and EncodeJsonString serializes the result. The isShorten branches are
 * identical.
 */
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_GiveDataRaw
	{
		public static string GetServiceName ()
		{
			return string.Empty;
		}

		public static Dictionary <string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			var convertName = new Dictionary <string, string> ();
			if (isPropertyToShorten == true) {
			} else {
			}

			return convertName;
		}

		public static bool ParseJsonObject (string jsonString, out Shared.DataClass.GiveDataRaw deserializedObject, bool isShorten = true)
		{
			var dict_ = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
			// Returns false with a default object when the text does not deserialize to a
			// non-empty dictionary, for example "[]" or "{}".
			if (dict_ == null || dict_.Count == 0) {
				deserializedObject = new Shared.DataClass.GiveDataRaw ();
				return false;
			}
			return ParseJsonObject (dict_, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject (IDictionary d, out Shared.DataClass.GiveDataRaw deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.GiveDataRaw ();
			if (isShorten == true) {
				// Unlike in GiveData, Type here is read as a plain int, not an enum.
				deserializedObject.Type = BaseJsonDeserializer.ParseValue<int> (d, "Type");
				deserializedObject.Number = BaseJsonDeserializer.ParseValue<int> (d, "Number");
				deserializedObject.Count = BaseJsonDeserializer.ParseValue<int> (d, "Count");
			} else {
				deserializedObject.Type = BaseJsonDeserializer.ParseValue<int> (d, "Type");
				deserializedObject.Number = BaseJsonDeserializer.ParseValue<int> (d, "Number");
				deserializedObject.Count = BaseJsonDeserializer.ParseValue<int> (d, "Count");
			}

			// This overload reports success whenever it finishes; only the string overload can
			// return false.
			return true;
		}

		/// <summary>
		/// Produces text with the keys Type, Number and Count, each holding its number as a quoted
		/// string.
		/// </summary>
		public static string EncodeJsonString (Shared.DataClass.GiveDataRaw deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		public static Dictionary <string, object> EncodeJsonObject (Shared.DataClass.GiveDataRaw deserializedObject, bool isShorten = true)
		{
			var serializedObject = new Dictionary <string, object> ();
			// Null input gives an empty dictionary.
			if (deserializedObject == null) {
				return serializedObject;
			}
			if (isShorten == true) {
				// No field is conditional, so every non-null input yields exactly three keys. For
				// example, Count 5 is written as "5".
				serializedObject.Add ("Type", System.Convert.ToString (deserializedObject.Type, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("Number", System.Convert.ToString (deserializedObject.Number, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("Count", System.Convert.ToString (deserializedObject.Count, System.Globalization.CultureInfo.InvariantCulture));
			} else {
				serializedObject.Add ("Type", System.Convert.ToString (deserializedObject.Type, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("Number", System.Convert.ToString (deserializedObject.Number, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("Count", System.Convert.ToString (deserializedObject.Count, System.Globalization.CultureInfo.InvariantCulture));
			}

			return serializedObject;
		}
	}
}
