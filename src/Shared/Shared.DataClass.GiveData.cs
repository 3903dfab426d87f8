/*
 * Converts a GiveData record between JSON text, a MiniJSON dictionary and the object. It covers
 * nineteen fields: four int values, five strings, the nested GiveType and GiveStatus enums, two
 * flags, four long values ending in Ms, a string list and an int list. To parse,
 * MiniJSON.Json.Deserialize feeds the IDictionary overload of ParseJsonObject, which reads every
 * key through BaseJsonDeserializer. To encode, EncodeJsonObject builds a string-keyed dictionary
 * that EncodeJsonString serializes. The isShorten and isPropertyToShorten flags choose between
 * branches that behave the same, so the key names are always the field names.
 */
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_GiveData
	{
		public static string GetServiceName ()
		{
			return string.Empty;
		}

		public static Dictionary <string, string> GetConvertDictionary (bool isPropertyToShorten = true)
		{
			// Returns an empty dictionary for either flag value, so no key mapping is defined for
			// GiveData.
			var convertName = new Dictionary <string, string> ();
			if (isPropertyToShorten == true) {
			} else {
			}

			return convertName;
		}

		public static bool ParseJsonObject (string jsonString, out Shared.DataClass.GiveData deserializedObject, bool isShorten = true)
		{
			var dict_ = MiniJSON.Json.Deserialize (jsonString) as IDictionary;
			// Both a non-object result and {} count as failure. The caller gets false plus a
			// default GiveData, never a null out value.
			if (dict_ == null || dict_.Count == 0) {
				deserializedObject = new Shared.DataClass.GiveData ();
				return false;
			}
			return ParseJsonObject (dict_, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject (IDictionary d, out Shared.DataClass.GiveData deserializedObject, bool isShorten = true)
		{
			// A new instance per call means no values carry over from an earlier parse.
			deserializedObject = new Shared.DataClass.GiveData ();
			if (isShorten == true) {
				deserializedObject.Seq = BaseJsonDeserializer.ParseValue<int> (d, "Seq");
				deserializedObject.Title = BaseJsonDeserializer.ParseValue<string> (d, "Title");
				// Type and Status are the nested enums of GiveData, so they go through ParseEnum
				// rather than ParseValue.
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.GiveData.GiveType> (d, "Type");
				deserializedObject.AdminLogin = BaseJsonDeserializer.ParseValue<string> (d, "AdminLogin");
				deserializedObject.Status = BaseJsonDeserializer.ParseEnum<Shared.DataClass.GiveData.GiveStatus> (d, "Status");
				deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<int> (d, "ItemNumber");
				deserializedObject.Amount = BaseJsonDeserializer.ParseValue<int> (d, "Amount");
				deserializedObject.TargetType = BaseJsonDeserializer.ParseValue<string> (d, "TargetType");
				deserializedObject.TargetValue = BaseJsonDeserializer.ParseValue<string> (d, "TargetValue");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string> (d, "LoginId");
				deserializedObject.IsToAll = BaseJsonDeserializer.ParseValue<bool> (d, "IsToAll");
				deserializedObject.IsEvent = BaseJsonDeserializer.ParseValue<bool> (d, "IsEvent");
				// The four ...Ms fields are read as long. A value such as 3000000000 is larger
				// than the int maximum of 2147483647 and would not fit.
				deserializedObject.FromMs = BaseJsonDeserializer.ParseValue<long> (d, "FromMs");
				deserializedObject.ToMs = BaseJsonDeserializer.ParseValue<long> (d, "ToMs");
				deserializedObject.GivenMs = BaseJsonDeserializer.ParseValue<long> (d, "GivenMs");
				deserializedObject.CreatedMs = BaseJsonDeserializer.ParseValue<long> (d, "CreatedMs");
				deserializedObject.CardLevel = BaseJsonDeserializer.ParseValue<int> (d, "CardLevel");
				deserializedObject.StoreList = BaseJsonDeserializer.ParseArray<string> (d, "StoreList");
				// GiveSubSeqs is the only array read with an int element type; StoreList holds
				// strings.
				deserializedObject.GiveSubSeqs = BaseJsonDeserializer.ParseArray<int> (d, "GiveSubSeqs");
			} else {
				// This branch repeats the same keys and types in the same order. Data written
				// under either flag value therefore parses under the other.
				deserializedObject.Seq = BaseJsonDeserializer.ParseValue<int> (d, "Seq");
				deserializedObject.Title = BaseJsonDeserializer.ParseValue<string> (d, "Title");
				deserializedObject.Type = BaseJsonDeserializer.ParseEnum<Shared.DataClass.GiveData.GiveType> (d, "Type");
				deserializedObject.AdminLogin = BaseJsonDeserializer.ParseValue<string> (d, "AdminLogin");
				deserializedObject.Status = BaseJsonDeserializer.ParseEnum<Shared.DataClass.GiveData.GiveStatus> (d, "Status");
				deserializedObject.ItemNumber = BaseJsonDeserializer.ParseValue<int> (d, "ItemNumber");
				deserializedObject.Amount = BaseJsonDeserializer.ParseValue<int> (d, "Amount");
				deserializedObject.TargetType = BaseJsonDeserializer.ParseValue<string> (d, "TargetType");
				deserializedObject.TargetValue = BaseJsonDeserializer.ParseValue<string> (d, "TargetValue");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string> (d, "LoginId");
				deserializedObject.IsToAll = BaseJsonDeserializer.ParseValue<bool> (d, "IsToAll");
				deserializedObject.IsEvent = BaseJsonDeserializer.ParseValue<bool> (d, "IsEvent");
				deserializedObject.FromMs = BaseJsonDeserializer.ParseValue<long> (d, "FromMs");
				deserializedObject.ToMs = BaseJsonDeserializer.ParseValue<long> (d, "ToMs");
				deserializedObject.GivenMs = BaseJsonDeserializer.ParseValue<long> (d, "GivenMs");
				deserializedObject.CreatedMs = BaseJsonDeserializer.ParseValue<long> (d, "CreatedMs");
				deserializedObject.CardLevel = BaseJsonDeserializer.ParseValue<int> (d, "CardLevel");
				deserializedObject.StoreList = BaseJsonDeserializer.ParseArray<string> (d, "StoreList");
				deserializedObject.GiveSubSeqs = BaseJsonDeserializer.ParseArray<int> (d, "GiveSubSeqs");
			}

			return true;
		}

		/// <summary>
		/// Serializes whatever EncodeJsonObject builds, so the same null and omission rules carry
		/// over to the text.
		/// </summary>
		public static string EncodeJsonString (Shared.DataClass.GiveData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
		}

		/// <summary>
		/// Each value in the dictionary is either a string or an encoded array, and null strings
		/// are left out entirely. Dictionary.Add throws on a repeated key, so each key may be added
		/// only once.
		/// </summary>
		public static Dictionary <string, object> EncodeJsonObject (Shared.DataClass.GiveData deserializedObject, bool isShorten = true)
		{
			var serializedObject = new Dictionary <string, object> ();
			// Null input returns an empty dictionary instead of throwing, so EncodeJsonString
			// yields an empty JSON object.
			if (deserializedObject == null) {
				return serializedObject;
			}
			if (isShorten == true) {
				// Numbers are written as invariant-culture strings. Seq 1234 therefore becomes
				// "1234", with no group separator under any thread culture.
				serializedObject.Add ("Seq", System.Convert.ToString (deserializedObject.Seq, System.Globalization.CultureInfo.InvariantCulture));
				// Each of the five string fields is added only when it is non-null, so a record
				// with a null Title has no Title key. The other fourteen keys are always present.
				if (deserializedObject.Title != null) {
					serializedObject.Add ("Title", deserializedObject.Title);
				}
				// Enum values are written by member name through ToString.
				serializedObject.Add ("Type", deserializedObject.Type.ToString ());
				if (deserializedObject.AdminLogin != null) {
					serializedObject.Add ("AdminLogin", deserializedObject.AdminLogin);
				}
				serializedObject.Add ("Status", deserializedObject.Status.ToString ());
				serializedObject.Add ("ItemNumber", System.Convert.ToString (deserializedObject.ItemNumber, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("Amount", System.Convert.ToString (deserializedObject.Amount, System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.TargetType != null) {
					serializedObject.Add ("TargetType", deserializedObject.TargetType);
				}
				if (deserializedObject.TargetValue != null) {
					serializedObject.Add ("TargetValue", deserializedObject.TargetValue);
				}
				if (deserializedObject.LoginId != null) {
					serializedObject.Add ("LoginId", deserializedObject.LoginId);
				}
				// Flags are written as the strings "True" or "False" from Convert.ToString, not as
				// JSON booleans.
				serializedObject.Add ("IsToAll", System.Convert.ToString (deserializedObject.IsToAll, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("IsEvent", System.Convert.ToString (deserializedObject.IsEvent, System.Globalization.CultureInfo.InvariantCulture));
				// A long such as 1500000000000 is written as "1500000000000", keeping every digit
				// as text.
				serializedObject.Add ("FromMs", System.Convert.ToString (deserializedObject.FromMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("ToMs", System.Convert.ToString (deserializedObject.ToMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("GivenMs", System.Convert.ToString (deserializedObject.GivenMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("CreatedMs", System.Convert.ToString (deserializedObject.CreatedMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("CardLevel", System.Convert.ToString (deserializedObject.CardLevel, System.Globalization.CultureInfo.InvariantCulture));
				// Both lists are added under their keys on every call. What EncodeArray produces
				// for a null list is left to BaseJsonDeserializer.
				serializedObject.Add ("StoreList", BaseJsonDeserializer.EncodeArray<string> (deserializedObject.StoreList));
				serializedObject.Add ("GiveSubSeqs", BaseJsonDeserializer.EncodeArray<int> (deserializedObject.GiveSubSeqs));
			} else {
				// This branch mirrors the first one key for key. A change to one branch needs the
				// same change here so that both flag values keep producing identical output.
				serializedObject.Add ("Seq", System.Convert.ToString (deserializedObject.Seq, System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.Title != null) {
					serializedObject.Add ("Title", deserializedObject.Title);
				}
				serializedObject.Add ("Type", deserializedObject.Type.ToString ());
				if (deserializedObject.AdminLogin != null) {
					serializedObject.Add ("AdminLogin", deserializedObject.AdminLogin);
				}
				serializedObject.Add ("Status", deserializedObject.Status.ToString ());
				serializedObject.Add ("ItemNumber", System.Convert.ToString (deserializedObject.ItemNumber, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("Amount", System.Convert.ToString (deserializedObject.Amount, System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.TargetType != null) {
					serializedObject.Add ("TargetType", deserializedObject.TargetType);
				}
				if (deserializedObject.TargetValue != null) {
					serializedObject.Add ("TargetValue", deserializedObject.TargetValue);
				}
				if (deserializedObject.LoginId != null) {
					serializedObject.Add ("LoginId", deserializedObject.LoginId);
				}
				serializedObject.Add ("IsToAll", System.Convert.ToString (deserializedObject.IsToAll, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("IsEvent", System.Convert.ToString (deserializedObject.IsEvent, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("FromMs", System.Convert.ToString (deserializedObject.FromMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("ToMs", System.Convert.ToString (deserializedObject.ToMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("GivenMs", System.Convert.ToString (deserializedObject.GivenMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("CreatedMs", System.Convert.ToString (deserializedObject.CreatedMs, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("CardLevel", System.Convert.ToString (deserializedObject.CardLevel, System.Globalization.CultureInfo.InvariantCulture));
				serializedObject.Add ("StoreList", BaseJsonDeserializer.EncodeArray<string> (deserializedObject.StoreList));
				serializedObject.Add ("GiveSubSeqs", BaseJsonDeserializer.EncodeArray<int> (deserializedObject.GiveSubSeqs));
			}

			return serializedObject;
		}
	}
}
