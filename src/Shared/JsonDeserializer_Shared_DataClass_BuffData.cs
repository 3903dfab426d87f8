/*
 * Converts BuffData records to and from MiniJSON values. The string overload of ParseJsonObject
 * turns text into an IDictionary and passes it to the dictionary overload, which fills a new
 * BuffData key by key through BaseJsonDeserializer. EncodeJsonString goes the other way: it builds
 * a dictionary with EncodeJsonObject and serializes it. Numbers are written as invariant-culture
 * strings and enums by name, and null strings are left out. The key names the encoder writes match
 * the ones the parser reads. The class holds no state, so its methods can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared.DataClass;

namespace Shared
{
	/// <summary>
		/// 서버 다운로드 시 사용되는 Parser 입니다.
		/// </summary>
		public static class JsonDeserializer_Shared_DataClass_BuffData
		{
			/// <summary>
			/// Returns an empty string, so no service name is attached to this type.
			/// </summary>
			public static string GetServiceName()
			{
				return string.Empty;
			}
	
			/// <summary>
			/// The flag is not read. Each call returns a new, empty dictionary, so no key renaming
			/// happens in either direction.
			/// </summary>
			public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
			{
				var convertDictionary = new Dictionary<string, string>();
	
				return convertDictionary;
			}
	
			/// <summary>
			/// Deserialize string object to typed object.
			/// </summary>
			/// <returns><c>true</c>, if json object was parsed, <c>false</c> otherwise.</returns>
			/// <param name="jsonString">Json string.</param>
			/// <param name="deserializedObject">Deserialized object.</param>
			/// <param name="isShorten">If set to <c>true</c> is shorten.</param>
			public static bool ParseJsonObject(string jsonString, out BuffData deserializedObject, bool isShorten = true)
			{
				// MiniJSON gives a dictionary only for a JSON object, so the as cast turns an
				// array or a bare value into null.
				var d = Json.Deserialize(jsonString) as IDictionary;
	
				// An empty object such as "{}" also counts as a failure. The caller gets false
				// plus a default BuffData in the out parameter, which C# requires to be assigned
				// before returning.
				if (d == null || d.Count == 0)
				{
					deserializedObject = new BuffData();
					return false;
				}
				else
					return ParseJsonObject(d, out deserializedObject, isShorten);
			}
	
			/// <summary>
			/// Deserialize IDictionary object to typed object.
			/// </summary>
			/// <returns><c>true</c>, if json object was parsed, <c>false</c> otherwise.</returns>
			/// <param name="d">IDictionary object.</param>
			/// <param name="deserializedObject">Deserialized object.</param>
			/// <param name="isShorten">If set to <c>true</c> is shorten.</param>
			public static bool ParseJsonObject(IDictionary d, out BuffData deserializedObject, bool isShorten = true)
			{
				// Each call builds a new BuffData, and the input dictionary is only read, never
				// changed.
				deserializedObject = new BuffData();
	
				// Both branches read the same thirteen keys in the same way, so the result is the
				// same for either value of isShorten. A key added to one branch has to be added to
				// the other to keep it that way.
				if (isShorten)
				{
					deserializedObject.BuffId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffId");
					deserializedObject.BuffType = BaseJsonDeserializer.ParseEnum<BuffActionType>(d, "BuffType");
					deserializedObject.NameKor = BaseJsonDeserializer.ParseValue<System.String>(d, "NameKor");
					deserializedObject.CategoryType = BaseJsonDeserializer.ParseEnum<BuffCategoryType>(d, "CategoryType");
					deserializedObject.BlockLevel = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BlockLevel");
					deserializedObject.Icon = BaseJsonDeserializer.ParseValue<System.String>(d, "Icon");
					deserializedObject.IconType = BaseJsonDeserializer.ParseEnum<BuffIconType>(d, "IconType");
					deserializedObject.IconVisible = BaseJsonDeserializer.ParseValue<System.Int32>(d, "IconVisible");
					deserializedObject.SoundType = BaseJsonDeserializer.ParseEnum<BuffSoundType>(d, "SoundType");
					deserializedObject.MaxStack = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxStack");
					deserializedObject.BuffGroupNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffGroupNumber");
					deserializedObject.StackGroupNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "StackGroupNumber");
					deserializedObject.DescriptionKor = BaseJsonDeserializer.ParseValue<System.String>(d, "DescriptionKor");
				}
				else
				{
					deserializedObject.BuffId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffId");
					deserializedObject.BuffType = BaseJsonDeserializer.ParseEnum<BuffActionType>(d, "BuffType");
					deserializedObject.NameKor = BaseJsonDeserializer.ParseValue<System.String>(d, "NameKor");
					deserializedObject.CategoryType = BaseJsonDeserializer.ParseEnum<BuffCategoryType>(d, "CategoryType");
					deserializedObject.BlockLevel = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BlockLevel");
					deserializedObject.Icon = BaseJsonDeserializer.ParseValue<System.String>(d, "Icon");
					deserializedObject.IconType = BaseJsonDeserializer.ParseEnum<BuffIconType>(d, "IconType");
					deserializedObject.IconVisible = BaseJsonDeserializer.ParseValue<System.Int32>(d, "IconVisible");
					deserializedObject.SoundType = BaseJsonDeserializer.ParseEnum<BuffSoundType>(d, "SoundType");
					deserializedObject.MaxStack = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MaxStack");
					deserializedObject.BuffGroupNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffGroupNumber");
					deserializedObject.StackGroupNumber = BaseJsonDeserializer.ParseValue<System.Int32>(d, "StackGroupNumber");
					deserializedObject.DescriptionKor = BaseJsonDeserializer.ParseValue<System.String>(d, "DescriptionKor");
				}
				// Returns true whenever no exception is thrown. Missing or odd keys are handled
				// inside BaseJsonDeserializer and do not change this return value.
				return true;
			}
	
			/// <summary>
			/// Encode typed object to string.
			/// </summary>
			/// <returns>The json string.</returns>
			/// <param name="deserializedObject">Deserialized object.</param>
			public static string EncodeJsonString(BuffData deserializedObject, bool isShorten = true)
			{
				// A null object gives an empty dictionary from EncodeJsonObject, which serializes
				// to "{}". Parsing that text back returns false with a default BuffData.
				return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
			}
	
			/// <summary>
			/// Encode typed object to IDictionary object.
			/// </summary>
			/// <returns>The json object.</returns>
			/// <param name="deserializedObject">Deserialized object.</param>
			public static Dictionary<string, object> EncodeJsonObject(BuffData deserializedObject, bool isShorten = true)
			{
				// Each key is added at most once per call. Dictionary.Add throws ArgumentException
				// on a repeated key, so writing a key twice would make encoding fail.
				var e = new Dictionary<string, object>();
	
				// A null input is not treated as an error; it simply yields an empty dictionary.
				if (deserializedObject == null)
					return e;
				if (isShorten)
				{
					// Numbers use the invariant culture, so the text does not depend on the
					// machine's locale. For example, BuffId 1500 becomes "1500" and -3 becomes
					// "-3".
					e.Add("BuffId", deserializedObject.BuffId.ToString(CultureInfo.InvariantCulture));
					// Enums are written by member name through ToString, so renaming an enum
					// member changes the text that gets written.
					e.Add("BuffType", deserializedObject.BuffType.ToString());
					// Null string fields are skipped rather than written as JSON null, so the
					// output can hold fewer than thirteen keys.
					if (deserializedObject.NameKor != null)
					 {
						e.Add("NameKor", deserializedObject.NameKor);
					 }
					e.Add("CategoryType", deserializedObject.CategoryType.ToString());
					e.Add("BlockLevel", deserializedObject.BlockLevel.ToString(CultureInfo.InvariantCulture));
					if (deserializedObject.Icon != null)
					 {
						e.Add("Icon", deserializedObject.Icon);
					 }
					e.Add("IconType", deserializedObject.IconType.ToString());
					e.Add("IconVisible", deserializedObject.IconVisible.ToString(CultureInfo.InvariantCulture));
					e.Add("SoundType", deserializedObject.SoundType.ToString());
					e.Add("MaxStack", deserializedObject.MaxStack.ToString(CultureInfo.InvariantCulture));
					e.Add("BuffGroupNumber", deserializedObject.BuffGroupNumber.ToString(CultureInfo.InvariantCulture));
					e.Add("StackGroupNumber", deserializedObject.StackGroupNumber.ToString(CultureInfo.InvariantCulture));
					if (deserializedObject.DescriptionKor != null)
					 {
						e.Add("DescriptionKor", deserializedObject.DescriptionKor);
					 }
				}
				else
				{
					// Writes the same keys, in the same order and format, as the branch above.
					e.Add("BuffId", deserializedObject.BuffId.ToString(CultureInfo.InvariantCulture));
					e.Add("BuffType", deserializedObject.BuffType.ToString());
					if (deserializedObject.NameKor != null)
					 {
						e.Add("NameKor", deserializedObject.NameKor);
					 }
					e.Add("CategoryType", deserializedObject.CategoryType.ToString());
					e.Add("BlockLevel", deserializedObject.BlockLevel.ToString(CultureInfo.InvariantCulture));
					if (deserializedObject.Icon != null)
					 {
						e.Add("Icon", deserializedObject.Icon);
					 }
					e.Add("IconType", deserializedObject.IconType.ToString());
					e.Add("IconVisible", deserializedObject.IconVisible.ToString(CultureInfo.InvariantCulture));
					e.Add("SoundType", deserializedObject.SoundType.ToString());
					e.Add("MaxStack", deserializedObject.MaxStack.ToString(CultureInfo.InvariantCulture));
					e.Add("BuffGroupNumber", deserializedObject.BuffGroupNumber.ToString(CultureInfo.InvariantCulture));
					e.Add("StackGroupNumber", deserializedObject.StackGroupNumber.ToString(CultureInfo.InvariantCulture));
					if (deserializedObject.DescriptionKor != null)
					 {
						e.Add("DescriptionKor", deserializedObject.DescriptionKor);
					 }
				}
				return e;
			}
	
		}
	}
