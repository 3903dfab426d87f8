/*
 * Converts TutorialClearData, which holds the two ints SeqGroupIndex and TutorialResult, to and
 * from MiniJSON dictionaries and JSON text. The string parser decodes the text and then delegates
 * to the dictionary parser. The string encoder serializes the output of the dictionary encoder.
 * The isShorten flag picks between two identical branches, so it has no effect on keys.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_TutorialClearData
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return convertDictionary;
		}

		/// <summary>
		/// Empty or non-object JSON gives false and a default-constructed result.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.TutorialClearData deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary = Json.Deserialize(jsonString) as IDictionary;
			if (dictionary == null || dictionary.Count == 0)
			{
				deserializedObject = new global::Shared.DataClass.TutorialClearData();
				return false;
			}
			return ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true whenever it finishes, even if neither key is present; a missing key leaves
		/// whatever ParseValue&lt;int&gt; yields for it.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.TutorialClearData deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.DataClass.TutorialClearData();
			if (isShorten)
			{
				deserializedObject.SeqGroupIndex = BaseJsonDeserializer.ParseValue<int>(d, "SeqGroupIndex");
				deserializedObject.TutorialResult = BaseJsonDeserializer.ParseValue<int>(d, "TutorialResult");
			}
			else
			{
				deserializedObject.SeqGroupIndex = BaseJsonDeserializer.ParseValue<int>(d, "SeqGroupIndex");
				deserializedObject.TutorialResult = BaseJsonDeserializer.ParseValue<int>(d, "TutorialResult");
			}
			return true;
		}

		public static string EncodeJsonString(global::Shared.DataClass.TutorialClearData deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Null input yields an empty dictionary. Otherwise both ints are always written as
		/// invariant-culture strings: SeqGroupIndex 3 and TutorialResult 0 serialize as
		/// {"SeqGroupIndex":"3","TutorialResult":"0"}.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(global::Shared.DataClass.TutorialClearData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return dictionary;
			}
			if (isShorten)
			{
				dictionary.Add("SeqGroupIndex", deserializedObject.SeqGroupIndex.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("TutorialResult", deserializedObject.TutorialResult.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				dictionary.Add("SeqGroupIndex", deserializedObject.SeqGroupIndex.ToString(CultureInfo.InvariantCulture));
				dictionary.Add("TutorialResult", deserializedObject.TutorialResult.ToString(CultureInfo.InvariantCulture));
			}
			return dictionary;
		}
	}
}
