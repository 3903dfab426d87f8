/*
 * Converts a NoticeData between JSON text, a MiniJSON dictionary and the object. The string
 * overload of ParseJsonObject deserializes with MiniJSON and passes the dictionary on. The
 * IDictionary overload then reads twelve keys: an int Seq, three strings, the nested NoticeType
 * and NoticeStatus enums, four long ...Ms values, and the ints RepeatTimes and Interval.
 * EncodeJsonObject builds the reverse dictionary, which EncodeJsonString serializes. Both
 * isShorten branches use the field names as keys.
 */
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_NoticeData
	{
		public static string GetServiceName ()
		{
			return string.Empty;
		}

		public static Dictionary <string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			// Nothing is added in either branch, so the result is always an empty dictionary.
			var convertName = new Dictionary <string, string> ();
			if (isPropertyToShorten == true) {
			} else {
			}

			return convertName;
		}

		public static bool ParseJsonObject (string jsonString, out Shared.DataClass.NoticeData deserializedObject, bool isShorten = true)
		{
			var dict_ = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
			// Input that is not a JSON object, or is {}, returns false along with a default
			// NoticeData, so the out value is set on every path.
			if (dict_ == null || dict_.Count == 0) {
				deserializedObject = new Shared.DataClass.NoticeData ();
				return false;
			}
			return ParseJsonObject (dict_, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject (IDictionary d, out Shared.DataClass.NoticeData deserializedObject, bool isShorten = true)
		{
			// A new instance per call keeps earlier parses from leaking values into this one. The
			// method returns true whenever it completes.
			deserializedObject = new Shared.DataClass.NoticeData ();
			if (isShorten == true) {
				deserializedObject.Seq = BaseJsonDeserializer.ParseValue<int> (d, "Seq");
				deserializedObject.Title = BaseJsonDeserializer.ParseValue<string> (d, "Title");
				deserializedObject.Content = BaseJsonDeserializer.ParseValue<string> (d, "Content");
				// Type and Status are nested enums of NoticeData, so they go through ParseEnum.
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.NoticeData.NoticeType> (d, "Type");
				deserializedObject.WriterLogin = BaseJsonDeserializer.ParseValue<string> (d, "WriterLogin");
				deserializedObject.Status = BaseJsonDeserializer.ParseEnum<Shared.DataClass.NoticeData.NoticeStatus> (d, "Status");
				// The ...Ms fields are read as long, because a value such as 3000000000 would
				// overflow int, whose maximum is 2147483647.
				deserializedObject.FromMs = BaseJsonDeserializer.ParseValue<long> (d, "FromMs");
				deserializedObject.ToMs = BaseJsonDeserializer.ParseValue<long> (d, "ToMs");
				deserializedObject.CreatedMs = BaseJsonDeserializer.ParseValue<long> (d, "CreatedMs");
				deserializedObject.NoticeMs = BaseJsonDeserializer.ParseValue<long> (d, "NoticeMs");
				// RepeatTimes and Interval are plain ints and are read and written the same way as
				// Seq.
				deserializedObject.RepeatTimes = BaseJsonDeserializer.ParseValue<int> (d, "RepeatTimes");
				deserializedObject.Interval = BaseJsonDeserializer.ParseValue<int> (d, "Interval");
			} else {
				// Uses the same keys, types and order as the first branch, so the flag does not
				// change what is read.
				deserializedObject.Seq = BaseJsonDeserializer.ParseValue<int> (d, "Seq");
				deserializedObject.Title = BaseJsonDeserializer.ParseValue<string> (d, "Title");
				deserializedObject.Content = BaseJsonDeserializer.ParseValue<string> (d, "Content");
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.NoticeData.NoticeType> (d, "Type");
				deserializedObject.WriterLogin = BaseJsonDeserializer.ParseValue<string> (d, "WriterLogin");
				deserializedObject.Status = BaseJsonDeserializer.ParseEnum<Shared.DataClass.NoticeData.NoticeStatus> (d, "Status");
				deserializedObject.FromMs = BaseJsonDeserializer.ParseValue<long> (d, "FromMs");
				deserializedObject.ToMs = BaseJsonDeserializer.ParseValue<long> (d, "ToMs");
				deserializedObject.CreatedMs = BaseJsonDeserializer.ParseValue<long> (d, "CreatedMs");
				deserializedObject.NoticeMs = BaseJsonDeserializer.ParseValue<long> (d, "NoticeMs");
				deserializedObject.RepeatTimes = BaseJsonDeserializer.ParseValue<int> (d, "RepeatTimes");
				deserializedObject.Interval = BaseJsonDeserializer.ParseValue<int> (d, "Interval");
			}

			return true;
		}

		/// <summary>
		/// Serializes the result of EncodeJsonObject, so null strings never appear as keys in the
		/// text.
		/// </summary>
		public static string EncodeJsonString (Shared.DataClass.NoticeData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		public static Dictionary <string, object> EncodeJsonObject (Shared.DataClass.NoticeData deserializedObject, bool isShorten = true)
		{
			var serializedObject = new Dictionary <string, object> ();
			// Null input returns an empty dictionary, which serializes to an empty JSON object.
			if (deserializedObject == null) {
				return serializedObject;
			}
			if (isShorten == true) {
				// Seq is written through Convert.ToString with the invariant culture, so 42
				// becomes "42" regardless of the current culture.
				serializedObject.Add ("Seq", System.Convert.ToString (deserializedObject.Seq, System.Globalization.CultureInfo.InvariantCulture));
				// Title, Content and WriterLogin are added only when they are non-null. The
				// remaining nine keys appear for every non-null input.
				if (deserializedObject.Title != null) {
					serializedObject.Add ("Title", deserializedObject.Title);
				}
				if (deserializedObject.Content != null) {
					serializedObject.Add ("Content", deserializedObject.Content);
				}
				// Enum values go out as member names from ToString. A value with no defined member
				// is written as its number.
				serializedObject.Add ("Type", deserializedObject.Type.ToString ());
				if (deserializedObject.WriterLogin != null) {
					serializedObject.Add ("WriterLogin", deserializedObject.WriterLogin);
				}
				serializedObject.Add ("Status", deserializedObject.Status.ToString ());
				// Longs are written as digit strings, so a FromMs of 1500000000000 becomes
				// "1500000000000".
				serializedObject.Add ("FromMs", System.Convert.ToString (deserializedObject.FromMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("ToMs", System.Convert.ToString (deserializedObject.ToMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("CreatedMs", System.Convert.ToString (deserializedObject.CreatedMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("NoticeMs", System.Convert.ToString (deserializedObject.NoticeMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("RepeatTimes", System.Convert.ToString (deserializedObject.RepeatTimes, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("Interval", System.Convert.ToString (deserializedObject.Interval, System.Globalization.CultureInfo.InvariantCulture));
			} else {
				// This branch mirrors the first one key for key. Keep the two in step so that both
				// flag values produce the same dictionary.
				serializedObject.Add ("Seq", System.Convert.ToString (deserializedObject.Seq, System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.Title != null) {
					serializedObject.Add ("Title", deserializedObject.Title);
				}
				if (deserializedObject.Content != null) {
					serializedObject.Add ("Content", deserializedObject.Content);
				}
				serializedObject.Add ("Type", deserializedObject.Type.ToString ());
				if (deserializedObject.WriterLogin != null) {
					serializedObject.Add ("WriterLogin", deserializedObject.WriterLogin);
				}
				serializedObject.Add ("Status", deserializedObject.Status.ToString ());
				serializedObject.Add ("FromMs", System.Convert.ToString (deserializedObject.FromMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("ToMs", System.Convert.ToString (deserializedObject.ToMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("CreatedMs", System.Convert.ToString (deserializedObject.CreatedMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("NoticeMs", System.Convert.ToString (deserializedObject.NoticeMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("RepeatTimes", System.Convert.ToString (deserializedObject.RepeatTimes, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("Interval", System.Convert.ToString (deserializedObject.Interval, System.Globalization.CultureInfo.InvariantCulture));
			}

			return serializedObject;
		}
	}
}
