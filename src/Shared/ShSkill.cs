/*
 * Converts SkillBuffInfo and SkillDescData records to and from MiniJSON values, using one static
 * class per record type with the same pattern. The string overload of ParseJsonObject parses text
 * into an IDictionary and hands it to the dictionary overload, which fills a new record field by
 * field through BaseJsonDeserializer. EncodeJsonString calls EncodeJsonObject to build a
 * dictionary and then serializes it. Scalars become invariant-culture strings and enums are
 * written by name. The two int arrays go through BaseJsonDeserializer.EncodeArray, and null
 * strings are left out. Neither class keeps state, so their methods can be called in any order.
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
		public static class JsonDeserializer_Shared_DataClass_SkillBuffInfo
		{
			/// <summary>
			/// No service name is given; an empty string is returned.
			/// </summary>
			public static string GetServiceName()
			{
				return string.Empty;
			}
	
			/// <summary>
			/// The flag is ignored and a new empty dictionary is returned, so key names are used
			/// exactly as written below.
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
			public static bool ParseJsonObject(string jsonString, out SkillBuffInfo deserializedObject, bool isShorten = true)
			{
				// The as cast gives null when the JSON text is an array or a bare value instead of
				// an object.
				var d = Json.Deserialize(jsonString) as IDictionary;
	
				// An empty object fails as well. The out parameter still gets a default
				// SkillBuffInfo, since C# requires it to be set before returning false.
				if (d == null || d.Count == 0)
				{
					deserializedObject = new SkillBuffInfo();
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
			public static bool ParseJsonObject(IDictionary d, out SkillBuffInfo deserializedObject, bool isShorten = true)
			{
				// A new record is built on every call, and the input dictionary is only read.
				deserializedObject = new SkillBuffInfo();
	
				// Both branches read the same eight keys in the same way, so isShorten does not
				// change the result. An edit to one branch must be copied to the other.
				if (isShorten)
				{
					deserializedObject.BuffId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffId");
					// BuffValue and SubValue hold lists of ints, so they are read with ParseArray
					// instead of ParseValue.
					deserializedObject.BuffValue = BaseJsonDeserializer.ParseArray<System.Int32>(d, "BuffValue");
					deserializedObject.SubValue = BaseJsonDeserializer.ParseArray<System.Int32>(d, "SubValue");
					// OnlyOneProc is a bool read through ParseValue. The encoder writes it back as
					// the text "True" or "False".
					deserializedObject.OnlyOneProc = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "OnlyOneProc");
					// Duration and interval are stored as plain ints, with no unit conversion done
					// here.
					deserializedObject.BuffDurationMs = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffDurationMs");
					deserializedObject.BuffIntervalMs = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffIntervalMs");
					deserializedObject.BuffStack = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffStack");
					deserializedObject.BuffStackType = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffStackType");
				}
				else
				{
					deserializedObject.BuffId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffId");
					deserializedObject.BuffValue = BaseJsonDeserializer.ParseArray<System.Int32>(d, "BuffValue");
					deserializedObject.SubValue = BaseJsonDeserializer.ParseArray<System.Int32>(d, "SubValue");
					deserializedObject.OnlyOneProc = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "OnlyOneProc");
					deserializedObject.BuffDurationMs = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffDurationMs");
					deserializedObject.BuffIntervalMs = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffIntervalMs");
					deserializedObject.BuffStack = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffStack");
					deserializedObject.BuffStackType = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffStackType");
				}
				// True is returned whenever no exception occurs; this overload does not report
				// missing keys.
				return true;
			}
	
			/// <summary>
			/// Encode typed object to string.
			/// </summary>
			/// <returns>The json string.</returns>
			/// <param name="deserializedObject">Deserialized object.</param>
			public static string EncodeJsonString(SkillBuffInfo deserializedObject, bool isShorten = true)
			{
				// A null record becomes "{}", which ParseJsonObject would read back as a failure.
				return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
			}
	
			/// <summary>
			/// Encode typed object to IDictionary object.
			/// </summary>
			/// <returns>The json object.</returns>
			/// <param name="deserializedObject">Deserialized object.</param>
			public static Dictionary<string, object> EncodeJsonObject(SkillBuffInfo deserializedObject, bool isShorten = true)
			{
				// Each key is added once. Dictionary.Add throws on a duplicate key, so a repeated
				// key would break encoding.
				var e = new Dictionary<string, object>();
	
				if (deserializedObject == null)
					return e;
				if (isShorten)
				{
					// Ints are formatted with the invariant culture, so 2500 is written as "2500"
					// on any locale.
					e.Add("BuffId", deserializedObject.BuffId.ToString(CultureInfo.InvariantCulture));
					// The two arrays are passed to EncodeArray and its return value is stored as
					// is. The scalars, by contrast, are turned into strings here.
					e.Add("BuffValue", BaseJsonDeserializer.EncodeArray(deserializedObject.BuffValue));
					e.Add("SubValue", BaseJsonDeserializer.EncodeArray(deserializedObject.SubValue));
					// bool.ToString ignores the provider argument and returns "True" or "False".
					e.Add("OnlyOneProc", deserializedObject.OnlyOneProc.ToString(CultureInfo.InvariantCulture));
					e.Add("BuffDurationMs", deserializedObject.BuffDurationMs.ToString(CultureInfo.InvariantCulture));
					e.Add("BuffIntervalMs", deserializedObject.BuffIntervalMs.ToString(CultureInfo.InvariantCulture));
					e.Add("BuffStack", deserializedObject.BuffStack.ToString(CultureInfo.InvariantCulture));
					e.Add("BuffStackType", deserializedObject.BuffStackType.ToString(CultureInfo.InvariantCulture));
				}
				else
				{
					// Produces the same output as the branch above.
					e.Add("BuffId", deserializedObject.BuffId.ToString(CultureInfo.InvariantCulture));
					e.Add("BuffValue", BaseJsonDeserializer.EncodeArray(deserializedObject.BuffValue));
					e.Add("SubValue", BaseJsonDeserializer.EncodeArray(deserializedObject.SubValue));
					e.Add("OnlyOneProc", deserializedObject.OnlyOneProc.ToString(CultureInfo.InvariantCulture));
					e.Add("BuffDurationMs", deserializedObject.BuffDurationMs.ToString(CultureInfo.InvariantCulture));
					e.Add("BuffIntervalMs", deserializedObject.BuffIntervalMs.ToString(CultureInfo.InvariantCulture));
					e.Add("BuffStack", deserializedObject.BuffStack.ToString(CultureInfo.InvariantCulture));
					e.Add("BuffStackType", deserializedObject.BuffStackType.ToString(CultureInfo.InvariantCulture));
				}
				return e;
			}
	
		}
	
	/// <summary>
		/// 서버 다운로드 시 사용되는 Parser 입니다.
		/// </summary>
		public static class JsonDeserializer_Shared_DataClass_SkillDescData
		{
			/// <summary>
			/// No service name is given; an empty string is returned.
			/// </summary>
			public static string GetServiceName()
			{
				return string.Empty;
			}
	
			/// <summary>
			/// The flag is unused, and the dictionary returned is always new and empty.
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
			public static bool ParseJsonObject(string jsonString, out SkillDescData deserializedObject, bool isShorten = true)
			{
				// Only a JSON object produces a non-null IDictionary here.
				var d = Json.Deserialize(jsonString) as IDictionary;
	
				// An empty object also fails, with a default SkillDescData placed in the out
				// parameter.
				if (d == null || d.Count == 0)
				{
					deserializedObject = new SkillDescData();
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
			public static bool ParseJsonObject(IDictionary d, out SkillDescData deserializedObject, bool isShorten = true)
			{
				deserializedObject = new SkillDescData();
	
				// The two branches read the same six keys, so the result is the same for either
				// isShorten value. Keep them in step when editing.
				if (isShorten)
				{
					// Index is a string rather than an int, so it is read with ParseValue<string>
					// and written back only when it is not null.
					deserializedObject.Index = BaseJsonDeserializer.ParseValue<System.String>(d, "Index");
					deserializedObject.BuffValueIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffValueIndex");
					deserializedObject.SubValueIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SubValueIndex");
					// StatType is an enum and goes through ParseEnum; the encoder writes back its
					// member name.
					deserializedObject.StatType = BaseJsonDeserializer.ParseEnum<SkillDescStatType>(d, "StatType");
					deserializedObject.ApplyRoleBonusIfExist = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "ApplyRoleBonusIfExist");
					deserializedObject.Text = BaseJsonDeserializer.ParseValue<System.String>(d, "Text");
				}
				else
				{
					deserializedObject.Index = BaseJsonDeserializer.ParseValue<System.String>(d, "Index");
					deserializedObject.BuffValueIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "BuffValueIndex");
					deserializedObject.SubValueIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SubValueIndex");
					deserializedObject.StatType = BaseJsonDeserializer.ParseEnum<SkillDescStatType>(d, "StatType");
					deserializedObject.ApplyRoleBonusIfExist = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "ApplyRoleBonusIfExist");
					deserializedObject.Text = BaseJsonDeserializer.ParseValue<System.String>(d, "Text");
				}
				// Returns true once every field has been read without an exception.
				return true;
			}
	
			/// <summary>
			/// Encode typed object to string.
			/// </summary>
			/// <returns>The json string.</returns>
			/// <param name="deserializedObject">Deserialized object.</param>
			public static string EncodeJsonString(SkillDescData deserializedObject, bool isShorten = true)
			{
				// A null record encodes to "{}", which the string parser treats as a failure.
				return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
			}
	
			/// <summary>
			/// Encode typed object to IDictionary object.
			/// </summary>
			/// <returns>The json object.</returns>
			/// <param name="deserializedObject">Deserialized object.</param>
			public static Dictionary<string, object> EncodeJsonObject(SkillDescData deserializedObject, bool isShorten = true)
			{
				var e = new Dictionary<string, object>();
	
				// A null record gives an empty dictionary rather than an exception.
				if (deserializedObject == null)
					return e;
				if (isShorten)
				{
					// Index and Text are left out when null, so a record with both null yields
					// only four keys.
					if (deserializedObject.Index != null)
					 {
						e.Add("Index", deserializedObject.Index);
					 }
					// The two index fields are written as invariant-culture strings; for example,
					// 0 becomes "0".
					e.Add("BuffValueIndex", deserializedObject.BuffValueIndex.ToString(CultureInfo.InvariantCulture));
					e.Add("SubValueIndex", deserializedObject.SubValueIndex.ToString(CultureInfo.InvariantCulture));
					e.Add("StatType", deserializedObject.StatType.ToString());
					// The bool is written as "True" or "False"; the provider argument has no
					// effect on it.
					e.Add("ApplyRoleBonusIfExist", deserializedObject.ApplyRoleBonusIfExist.ToString(CultureInfo.InvariantCulture));
					if (deserializedObject.Text != null)
					 {
						e.Add("Text", deserializedObject.Text);
					 }
				}
				else
				{
					// Writes the same keys and formatting as the branch above.
					if (deserializedObject.Index != null)
					 {
						e.Add("Index", deserializedObject.Index);
					 }
					e.Add("BuffValueIndex", deserializedObject.BuffValueIndex.ToString(CultureInfo.InvariantCulture));
					e.Add("SubValueIndex", deserializedObject.SubValueIndex.ToString(CultureInfo.InvariantCulture));
					e.Add("StatType", deserializedObject.StatType.ToString());
					e.Add("ApplyRoleBonusIfExist", deserializedObject.ApplyRoleBonusIfExist.ToString(CultureInfo.InvariantCulture));
					if (deserializedObject.Text != null)
					 {
						e.Add("Text", deserializedObject.Text);
					 }
				}
				return e;
			}
	
		}
	}
