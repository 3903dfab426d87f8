/*
 * Converts AnnounceContent between its object form and MiniJSON text. No short names are defined
 * for its fields, so both isShorten branches read and write the same full keys: Index, Type,
 * Content, FontSize and FontSpacingY. For this type the flag therefore changes nothing in the
 * output. The string parser turns text into a dictionary and passes it to the dictionary parser.
 * Encoding builds a dictionary first and then serializes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;


namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_AnnounceContent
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
		/// Returns false when the text is not a JSON object or is {}. Even then the out value is a
		/// default AnnounceContent, never null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out AnnounceContent deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (deserializedDictionary == null || deserializedDictionary.Count == 0) {
				deserializedObject = new AnnounceContent();
				return false;
			}
			return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true. Each int or string is fetched by BaseJsonDeserializer under its
		/// full property name, so keys stay the same whatever isShorten is.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out AnnounceContent deserializedObject, bool isShorten = true)
		{
			deserializedObject = new AnnounceContent();
			if (isShorten == true) {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
				deserializedObject.Type = BaseJsonDeserializer.ParseValue<int>(d, "Type");
				deserializedObject.Content = BaseJsonDeserializer.ParseValue<string>(d, "Content");
				deserializedObject.FontSize = BaseJsonDeserializer.ParseValue<int>(d, "FontSize");
				deserializedObject.FontSpacingY = BaseJsonDeserializer.ParseValue<int>(d, "FontSpacingY");
			} else {
				deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
				deserializedObject.Type = BaseJsonDeserializer.ParseValue<int>(d, "Type");
				deserializedObject.Content = BaseJsonDeserializer.ParseValue<string>(d, "Content");
				deserializedObject.FontSize = BaseJsonDeserializer.ParseValue<int>(d, "FontSize");
				deserializedObject.FontSpacingY = BaseJsonDeserializer.ParseValue<int>(d, "FontSpacingY");
			}
			return true;
		}

		public static string EncodeJsonString(AnnounceContent deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}


		/// <summary>
		/// A null input yields an empty dictionary. Int fields are written as invariant-culture
		/// strings, so FontSize 24 gives "FontSize":"24". Content is left out entirely when it is
		/// null.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(AnnounceContent deserializedObject, bool isShorten = true)
		{
			var deserializedDictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return deserializedDictionary;
			}

			if (isShorten == true) {
				deserializedDictionary.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("Type", deserializedObject.Type.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Content != null) {
					deserializedDictionary.Add("Content", deserializedObject.Content);
				}
				deserializedDictionary.Add("FontSize", deserializedObject.FontSize.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("FontSpacingY", deserializedObject.FontSpacingY.ToString(CultureInfo.InvariantCulture));
			} else {
				deserializedDictionary.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("Type", deserializedObject.Type.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Content != null) {
					deserializedDictionary.Add("Content", deserializedObject.Content);
				}
				deserializedDictionary.Add("FontSize", deserializedObject.FontSize.ToString(CultureInfo.InvariantCulture));
				deserializedDictionary.Add("FontSpacingY", deserializedObject.FontSpacingY.ToString(CultureInfo.InvariantCulture));
			}
			return deserializedDictionary;
		}
	}
}
