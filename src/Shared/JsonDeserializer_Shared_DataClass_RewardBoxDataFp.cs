/*
 * Converts a RewardBoxDataFp, whose only field is the int Fp, to and from MiniJSON dictionaries
 * and strings. The string parser first checks for a non-empty object, and the dictionary overload
 * then copies the Fp key.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Shared.DataClass;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_RewardBoxDataFp
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns an empty dictionary for either flag value, since both branches are empty.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dicConvert = new Dictionary<string, string>();

			if(isPropertyToShorten){}
			else{}

			return dicConvert;
		}

		/// <summary>
		/// Returns false with a default instance unless the text is a non-empty JSON object, so
		/// "{}" fails while an object holding an Fp key goes on to the dictionary overload.
		/// </summary>
		static public bool ParseJsonObject(string jsonString, out RewardBoxDataFp deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;

			if(d == null || d.Count == 0)
			{
				deserializedObject = new RewardBoxDataFp();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Both branches read Fp as an int, and the result is always true.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out RewardBoxDataFp deserializedObject, bool isShorten = true)
		{
			deserializedObject = new RewardBoxDataFp();

			if(isShorten)
			{
				deserializedObject.Fp = BaseJsonDeserializer.ParseValue<int>(d, "Fp");
			}
			else
			{
				deserializedObject.Fp = BaseJsonDeserializer.ParseValue<int>(d, "Fp");
			}
			return true;
		}

		public static string EncodeJsonString(RewardBoxDataFp deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null object yields an empty dictionary. Otherwise Fp is stored as an invariant-culture
		/// string, so 250 becomes "250", and both branches add the same single key.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(RewardBoxDataFp deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null){ return d;}
			if (isShorten){
				d.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
			}
			else{
				d.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
