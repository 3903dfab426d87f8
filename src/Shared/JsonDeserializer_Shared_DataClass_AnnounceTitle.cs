/*
 * Converts AnnounceTitle between its object form and MiniJSON text. Its fields have no short
 * names, so both isShorten branches use the same full keys: Index, Type, PostTime, Title and
 * BannerImageURL. Text is first turned into a dictionary and then read field by field. Encoding
 * builds a dictionary and hands it to Json.Serialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;


namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_AnnounceTitle
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		//! dictionary(key:原名 , value:短縮名)
		//! isPropertyToShorten: プロパティ圧縮ならtrue, 非圧縮ならfalseを指定
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var returnDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten == true) {
			} else {
			}
			return returnDictionary;
		}

		/// <summary>
		/// Returns false when the text does not become a non-empty dictionary. Even then the out
		/// value is a default AnnounceTitle, so callers must check the return value rather than
		/// test for null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out AnnounceTitle deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (deserializedDictionary == null || deserializedDictionary.Count == 0) {
				deserializedObject = new AnnounceTitle();
				return false;
			}
			return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true. PostTime is read as an int, like Index and Type, and both strings
		/// come through ParseValue under their full names.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out AnnounceTitle deserializedObject, bool isShorten = true)
		{
			deserializedObject = new AnnounceTitle();
			if (isShorten == true) {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
				deserializedObject.Type = BaseJsonDeserializer.ParseValue<int>(d, "Type");
				deserializedObject.PostTime = BaseJsonDeserializer.ParseValue<int>(d, "PostTime");
				deserializedObject.Title = BaseJsonDeserializer.ParseValue<string>(d, "Title");
				deserializedObject.BannerImageURL = BaseJsonDeserializer.ParseValue<string>(d, "BannerImageURL");
			} else {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
				deserializedObject.Type = BaseJsonDeserializer.ParseValue<int>(d, "Type");
				deserializedObject.PostTime = BaseJsonDeserializer.ParseValue<int>(d, "PostTime");
				deserializedObject.Title = BaseJsonDeserializer.ParseValue<string>(d, "Title");
				deserializedObject.BannerImageURL = BaseJsonDeserializer.ParseValue<string>(d, "BannerImageURL");
			}
			return true;
		}

		public static string EncodeJsonString(AnnounceTitle deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}


		/// <summary>
		/// A null title yields an empty dictionary. The three ints are written as invariant-culture
		/// strings, so PostTime 120 gives "PostTime":"120".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(AnnounceTitle deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return deserializedDictionary;
			}

			if (isShorten == true) {
				deserializedDictionary.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("Type", deserializedObject.Type.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("PostTime", deserializedObject.PostTime.ToString(CultureInfo.InvariantCulture));
				// Title and BannerImageURL are added only when non-null, so readers must allow for
				// either key being absent.
				if (deserializedObject.Title != null) {
					deserializedDictionary.Add("Title", deserializedObject.Title);
				}
				if (deserializedObject.BannerImageURL != null) {
					deserializedDictionary.Add("BannerImageURL", deserializedObject.BannerImageURL);
				}
			} else {
				deserializedDictionary.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("Type", deserializedObject.Type.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("PostTime", deserializedObject.PostTime.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Title != null) {
					deserializedDictionary.Add("Title", deserializedObject.Title);
				}
				if (deserializedObject.BannerImageURL != null) {
					deserializedDictionary.Add("BannerImageURL", deserializedObject.BannerImageURL);
				}
			}
			return deserializedDictionary;
		}
	}
}
