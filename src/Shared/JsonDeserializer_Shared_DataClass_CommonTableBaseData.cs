/*
 * Gives CommonTableBaseData the same converter shape as the message types, but every branch is
 * empty. No keys are read or written, and the convert map is always empty. Encoding a non-null
 * instance yields an empty dictionary, which MiniJSON serializes as {}.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	/// <summary>
	/// Converts Shared.DataClass.CommonTableBaseData, which has no fields, to and from MiniJSON dictionaries.
	/// </summary>
	public static class JsonDeserializer_Shared_DataClass_CommonTableBaseData
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var returnDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten == true) {
			} else {
			}
			return returnDictionary;
		}

		/// <summary>
		/// Because encoding always yields {}, feeding that text back here returns false. The
		/// empty-object check fires before the dictionary overload is reached, although the out
		/// value is still a new instance.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.CommonTableBaseData deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (deserializedDictionary == null || deserializedDictionary.Count == 0) {
				deserializedObject = new Shared.DataClass.CommonTableBaseData();
				return false;
			}
			return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true for any dictionary, including an empty one, since nothing is read from it.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.CommonTableBaseData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.DataClass.CommonTableBaseData();
			if (isShorten == true) {
			} else {
			}
			return true;
		}

		public static string EncodeJsonString(Shared.DataClass.CommonTableBaseData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.CommonTableBaseData deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return deserializedDictionary;
			}

			if (isShorten == true) {
			} else {
			}
			return deserializedDictionary;
		}
	}
}
