/*
 * Converts a CutSceneFxInfoData between JSON text, a MiniJSON dictionary and the object. The
 * string overload of ParseJsonObject deserializes with MiniJSON and passes the dictionary to the
 * IDictionary overload. That overload fills Command, the FxPosition and FxPlayType enums, two flip
 * flags and two string arrays through BaseJsonDeserializer. EncodeJsonObject builds the reverse
 * dictionary, and EncodeJsonString serializes it. Both isShorten branches use identical keys.
 */
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_CutSceneFxInfoData
	{
		public static string GetServiceName ()
		{
			return string.Empty;
		}

		public static Dictionary <string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			// No entries are added in either branch, so the returned dictionary is always empty.
			var convertName = new Dictionary <string, string> ();
			if (isPropertyToShorten == true) {
			} else {
			}

			return convertName;
		}

		public static bool ParseJsonObject (string jsonString, out Shared.DataClass.CutSceneFxInfoData deserializedObject, bool isShorten = true)
		{
			var dict_ = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
			// A result that is not a dictionary, or an empty object, gives false and a
			// default-constructed object, so the out value is never null here.
			if (dict_ == null || dict_.Count == 0) {
				deserializedObject = new Shared.DataClass.CutSceneFxInfoData ();
				return false;
			}
			return ParseJsonObject (dict_, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject (IDictionary d, out Shared.DataClass.CutSceneFxInfoData deserializedObject, bool isShorten = true)
		{
			// Each call starts from a new instance, so any field the calls below do not set keeps
			// its constructor default. This overload returns true whenever it completes.
			deserializedObject = new Shared.DataClass.CutSceneFxInfoData ();
			if (isShorten == true) {
				deserializedObject.Command = BaseJsonDeserializer.ParseValue<string> (d, "Command");
				deserializedObject.Position = BaseJsonDeserializer.ParseEnum<Shared.DataClass.FxPosition> (d, "Position");
				deserializedObject.PlayType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.FxPlayType> (d, "PlayType");
				deserializedObject.FlipOnLeft = BaseJsonDeserializer.ParseValue<bool> (d, "FlipOnLeft");
				deserializedObject.FlipOnRight = BaseJsonDeserializer.ParseValue<bool> (d, "FlipOnRight");
				deserializedObject.FrontResource = BaseJsonDeserializer.ParseArray<string> (d, "FrontResource");
				deserializedObject.BehindResource = BaseJsonDeserializer.ParseArray<string> (d, "BehindResource");
			} else {
				deserializedObject.Command = BaseJsonDeserializer.ParseValue<string> (d, "Command");
				deserializedObject.Position = BaseJsonDeserializer.ParseEnum<Shared.DataClass.FxPosition> (d, "Position");
				deserializedObject.PlayType = BaseJsonDeserializer.ParseEnum<Shared.DataClass.FxPlayType> (d, "PlayType");
				deserializedObject.FlipOnLeft = BaseJsonDeserializer.ParseValue<bool> (d, "FlipOnLeft");
				deserializedObject.FlipOnRight = BaseJsonDeserializer.ParseValue<bool> (d, "FlipOnRight");
				deserializedObject.FrontResource = BaseJsonDeserializer.ParseArray<string> (d, "FrontResource");
				deserializedObject.BehindResource = BaseJsonDeserializer.ParseArray<string> (d, "BehindResource");
			}

			return true;
		}

		public static string EncodeJsonString (Shared.DataClass.CutSceneFxInfoData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		public static Dictionary <string, object> EncodeJsonObject (Shared.DataClass.CutSceneFxInfoData deserializedObject, bool isShorten = true)
		{
			var serializedObject = new Dictionary <string, object> ();
			// A null input yields an empty dictionary, which EncodeJsonString turns into an empty
			// JSON object.
			if (deserializedObject == null) {
				return serializedObject;
			}
			if (isShorten == true) {
				// Command is the only key left out when its value is null. Every other key is
				// written on every call.
				if (deserializedObject.Command != null) {
					serializedObject.Add ("Command", deserializedObject.Command);
				}
				// Enums are written as their member names through ToString. A value with no
				// defined member comes out as its number.
				serializedObject.Add ("Position", deserializedObject.Position.ToString ());
				serializedObject.Add ("PlayType", deserializedObject.PlayType.ToString ());
				// Booleans go through Convert.ToString, so they are stored as the strings "True"
				// or "False" rather than as JSON booleans.
				serializedObject.Add ("FlipOnLeft", System.Convert.ToString (deserializedObject.FlipOnLeft, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("FlipOnRight", System.Convert.ToString (deserializedObject.FlipOnRight, System.Globalization.CultureInfo.InvariantCulture));
				// Both arrays are always added under their keys, whatever EncodeArray returns for
				// them.
				serializedObject.Add ("FrontResource", BaseJsonDeserializer.EncodeArray<string> (deserializedObject.FrontResource));
				serializedObject.Add ("BehindResource", BaseJsonDeserializer.EncodeArray<string> (deserializedObject.BehindResource));
			} else {
				if (deserializedObject.Command != null) {
					serializedObject.Add ("Command", deserializedObject.Command);
				}
				serializedObject.Add ("Position", deserializedObject.Position.ToString ());
				serializedObject.Add ("PlayType", deserializedObject.PlayType.ToString ());
				serializedObject.Add ("FlipOnLeft", System.Convert.ToString (deserializedObject.FlipOnLeft, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("FlipOnRight", System.Convert.ToString (deserializedObject.FlipOnRight, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("FrontResource", BaseJsonDeserializer.EncodeArray<string> (deserializedObject.FrontResource));
				serializedObject.Add ("BehindResource", BaseJsonDeserializer.EncodeArray<string> (deserializedObject.BehindResource));
			}

			return serializedObject;
		}
	}
}
