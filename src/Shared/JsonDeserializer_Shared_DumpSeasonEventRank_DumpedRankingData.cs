/*
 * Converts a DumpSeasonEventRank.DumpedRankingData record between MiniJSON text, a parsed
 * IDictionary and a Dictionary ready for serialization. The string overload of ParseJsonObject
 * deserializes the text and hands the dictionary to the IDictionary overload, and EncodeJsonString
 * wraps EncodeJsonObject in the same way. The type has no short key names, so GetConvertDictionary
 * returns an empty map and both isShorten branches use the full names Rank, Score and LoginId.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
	public static class JsonDeserializer_Shared_DumpSeasonEventRank_DumpedRankingData
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if(isPropertyToShorten)
			{
			}	// if
			else
			{
			}	// if
			// The map is empty in either direction because no property of this record has a
			// shortened key.
			return convertDictionary;
		}

		/// <summary>
		/// Returns false with an empty entry for an object with no keys or a payload that is not an
		/// object.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out DumpSeasonEventRank.DumpedRankingData deserializedObject, bool isShorten = true)
		{
			IDictionary jsonDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if(jsonDictionary == null || jsonDictionary.Count == 0)
			{
				deserializedObject = new DumpSeasonEventRank.DumpedRankingData();
				return false;
			}	// if
			return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out DumpSeasonEventRank.DumpedRankingData deserializedObject, bool isShorten = true)
		{
			// The out value is created first and then filled one field at a time. Both branches
			// read identical keys, so the result does not depend on isShorten.
			deserializedObject = new DumpSeasonEventRank.DumpedRankingData();
			if(isShorten)
			{
				deserializedObject.Rank = BaseJsonDeserializer.ParseValue<int>(d, "Rank");	//A
				deserializedObject.Score = BaseJsonDeserializer.ParseValue<int>(d, "Score");	//A
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");	//A
			}	// if
			else
			{
				deserializedObject.Rank = BaseJsonDeserializer.ParseValue<int>(d, "Rank");	//A
				deserializedObject.Score = BaseJsonDeserializer.ParseValue<int>(d, "Score");	//A
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");	//A
			}	// if else
			return true;
		}

		public static string EncodeJsonString(DumpSeasonEventRank.DumpedRankingData deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(DumpSeasonEventRank.DumpedRankingData deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// A null record encodes to an empty dictionary, so EncodeJsonString returns "{}"
			// instead of throwing.
			if(deserializedObject == null)	return dictionary;
			if(isShorten)
			{
				// Numbers are written as invariant-culture strings so the text does not depend on
				// the current culture. For example, Rank 12 and Score 3400 become "12" and "3400"
				// and appear quoted in the JSON.
				dictionary.Add("Rank", deserializedObject.Rank.ToString(CultureInfo.InvariantCulture));	//A
				dictionary.Add("Score", deserializedObject.Score.ToString(CultureInfo.InvariantCulture));	//A
				// A null LoginId is left out of the output rather than written as a null value.
				if(deserializedObject.LoginId != null)	dictionary.Add("LoginId", deserializedObject.LoginId);	//A
			}	// if
			else
			{
				dictionary.Add("Rank", deserializedObject.Rank.ToString(CultureInfo.InvariantCulture));	//A
				dictionary.Add("Score", deserializedObject.Score.ToString(CultureInfo.InvariantCulture));	//A
				if(deserializedObject.LoginId != null)	dictionary.Add("LoginId", deserializedObject.LoginId);	//A
			}	// if else
			return dictionary;
		}
	}
}
