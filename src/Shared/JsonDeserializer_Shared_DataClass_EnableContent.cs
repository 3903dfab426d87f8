/*
 * Maps the five boolean flags of Shared.DataClass.EnableContent to and from MiniJSON dictionaries
 * keyed by the property names. ParseJsonObject(string) deserializes the text, rejects anything
 * that is not a non-empty JSON object, and delegates to the IDictionary overload, which reads each
 * flag with BaseJsonDeserializer.ParseValue<bool>. EncodeJsonObject writes each flag back as a
 * string, and EncodeJsonString serializes that dictionary. The isShorten flag selects between two
 * branches that use identical keys, so it does not change the output.
 */
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;


namespace Shared {
	public static class JsonDeserializer_Shared_DataClass_EnableContent {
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

		public static bool ParseJsonObject (string jsonString, out Shared.DataClass.EnableContent deserializedObject, bool isShorten = true)
		{
		    // The as-cast turns any non-object JSON root, such as an array or a bare value, into
		    // null, and the next check reports that as a failure.
		    System.Collections.IDictionary tDic = MiniJSON.Json.Deserialize (jsonString) as System.Collections.IDictionary;
			if (tDic == null || tDic.Count == 0) {
				deserializedObject = new Shared.DataClass.EnableContent ();
				return false;
			}

			return ParseJsonObject (tDic, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject (System.Collections.IDictionary d, out Shared.DataClass.EnableContent deserializedObject, bool isShorten = true)
		{
			// The result is created first and every flag is then overwritten from d; this overload
			// has no false return path, so only the string overload reports a failed parse.
			deserializedObject = new Shared.DataClass.EnableContent ();

			if (isShorten) {

				// Each flag is read by its property name; ParseValue<bool> decides the value when
				// a key is missing or holds another type.
				deserializedObject.Craft = BaseJsonDeserializer.ParseValue<bool>(d, "Craft");

				deserializedObject.QR = BaseJsonDeserializer.ParseValue<bool>(d, "QR");

				deserializedObject.EggAccel = BaseJsonDeserializer.ParseValue<bool>(d, "EggAccel");

				deserializedObject.GoldTicket = BaseJsonDeserializer.ParseValue<bool>(d, "GoldTicket");

				deserializedObject.PositionTicket = BaseJsonDeserializer.ParseValue<bool>(d, "PositionTicket");


			} else {

				// This branch is identical to the shortened one, so the isShorten argument has no
				// effect on which keys are read.
				deserializedObject.Craft = BaseJsonDeserializer.ParseValue<bool>(d, "Craft");

				deserializedObject.QR = BaseJsonDeserializer.ParseValue<bool>(d, "QR");

				deserializedObject.EggAccel = BaseJsonDeserializer.ParseValue<bool>(d, "EggAccel");

				deserializedObject.GoldTicket = BaseJsonDeserializer.ParseValue<bool>(d, "GoldTicket");

				deserializedObject.PositionTicket = BaseJsonDeserializer.ParseValue<bool>(d, "PositionTicket");



			}

			return true;
		}

		public static string EncodeJsonString (Shared.DataClass.EnableContent deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject (Shared.DataClass.EnableContent deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> tDic = new Dictionary<string, object> ();
			if (deserializedObject == null)
				return tDic;

			if (isShorten) {

				// Flags are stored as strings, not JSON booleans: true becomes "True" and false
				// becomes "False", so MiniJSON emits, for example, "Craft":"True". Add throws on a
				// repeated key, so each new field needs a distinct key.
				tDic.Add ("Craft", deserializedObject.Craft.ToString (CultureInfo.InvariantCulture));

				tDic.Add ("QR", deserializedObject.QR.ToString (CultureInfo.InvariantCulture));

				tDic.Add ("EggAccel", deserializedObject.EggAccel.ToString (CultureInfo.InvariantCulture));

				tDic.Add ("GoldTicket", deserializedObject.GoldTicket.ToString (CultureInfo.InvariantCulture));

				tDic.Add ("PositionTicket", deserializedObject.PositionTicket.ToString (CultureInfo.InvariantCulture));


				return tDic;
			}

			tDic.Add ("Craft", deserializedObject.Craft.ToString (CultureInfo.InvariantCulture));

			tDic.Add ("QR", deserializedObject.QR.ToString (CultureInfo.InvariantCulture));

			tDic.Add ("EggAccel", deserializedObject.EggAccel.ToString (CultureInfo.InvariantCulture));

			tDic.Add ("GoldTicket", deserializedObject.GoldTicket.ToString (CultureInfo.InvariantCulture));

			tDic.Add ("PositionTicket", deserializedObject.PositionTicket.ToString (CultureInfo.InvariantCulture));



			return tDic;
		}
	}
}
