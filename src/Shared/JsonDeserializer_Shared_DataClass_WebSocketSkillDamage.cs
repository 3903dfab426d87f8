/*
 * Converts WebSocketSkillDamage objects between MiniJSON text, dictionaries and the data object.
 * Its fields are the Durational flag (read as Boolean), the Int64 values Value, TargetHp and
 * ShieldHp, and the two login ids. Parsing goes string → IDictionary → object through the two
 * ParseJsonObject overloads. EncodeJsonObject and EncodeJsonString go back the other way, writing
 * every non-string value as text.
 */
using System;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using MiniJSON;
using Shared.DataClass;
using UnityEngine;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_WebSocketSkillDamage
	{
		/// <summary>
		/// Yields string.Empty, which is unused within this class.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}
		
		/// <summary>
		/// 短いキー名からパラメータ名に変換したい場合はここでメンバを追加して下さい。
		/// 和名を入れると別プロパティ名として扱われるのでご注意下さい。
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// Returns a new, empty dictionary without looking at its argument.
			var dictionary = new Dictionary<string, string>();

			return dictionary;
		}

		/// <summary>
		/// JsonObject -> DataClassの変換メソッド
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out WebSocketSkillDamage deserializedObject, bool isShorten = true)
		{
			// Any root that is not a JSON object, such as [] or true, becomes null after the cast.
			var rootDict = Json.Deserialize(jsonString) as IDictionary;

			// Rejects a null or key-less root, returning false with a default, non-null instance.
			if (rootDict == null || rootDict.Count == 0)
			{
				deserializedObject = new WebSocketSkillDamage();
				return false;
			}

			// The dictionary overload always returns true, so true here means only that the root
			// was a non-empty object.
			return ParseJsonObject(rootDict, out deserializedObject, isShorten);
		}

		/// <summary>
		/// JsonObject -> DataClassの変換メソッド
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out WebSocketSkillDamage deserializedObject, bool isShorten = true)
		{
			// Each call fills a newly created object.
			deserializedObject = new WebSocketSkillDamage();

			// Both branches read the same keys and types, so the isShorten value does not change
			// the result.
			if (isShorten)
			{
				//WebSocketSkillDamage
				//持続ダメージかどうか
				deserializedObject.Durational = BaseJsonDeserializer.ParseValue<Boolean>(d, "Durational");
				//変化量
				deserializedObject.Value = BaseJsonDeserializer.ParseValue<Int64>(d, "Value");
				//変化後HP
				deserializedObject.TargetHp = BaseJsonDeserializer.ParseValue<Int64>(d, "TargetHp");
				//変化後シールドHP
				deserializedObject.ShieldHp = BaseJsonDeserializer.ParseValue<Int64>(d, "ShieldHp");
				//誰が動かしたか
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
				//誰に対して動かしたか
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<String>(d, "TargetLoginId");
			}
			else
			{
				//WebSocketSkillDamage
				//持続ダメージかどうか
				deserializedObject.Durational = BaseJsonDeserializer.ParseValue<Boolean>(d, "Durational");
				//変化量
				deserializedObject.Value = BaseJsonDeserializer.ParseValue<Int64>(d, "Value");
				//変化後HP
				deserializedObject.TargetHp = BaseJsonDeserializer.ParseValue<Int64>(d, "TargetHp");
				//変化後シールドHP
				deserializedObject.ShieldHp = BaseJsonDeserializer.ParseValue<Int64>(d, "ShieldHp");
				//誰が動かしたか
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
				//誰に対して動かしたか
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<String>(d, "TargetLoginId");
			}

			return true;
		}

		/// <summary>
		/// DataClass -> JsonStringの変換メソッド
		/// </summary>
		public static string EncodeJsonString(WebSocketSkillDamage deserializedObject, bool isShorten = true)
		{
			// The text follows EncodeJsonObject's rules: numbers and booleans are written as
			// strings, and null ids produce no key.
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// DataClass -> JsonObjectの変換メソッド
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(WebSocketSkillDamage deserializedObject, bool isShorten = true)
		{

			// Add throws ArgumentException on a repeated key, so each key must be written once.
			var rootDict = new Dictionary<string, object>();
			// Null input gives an empty dictionary rather than an exception.
			if (deserializedObject == null)
			{
				return rootDict;
			}

			// Durational goes in via Boolean.ToString, giving the strings "True" or "False" rather
			// than JSON true/false. Int64 fields become invariant-culture strings such as "-40".
			// Both branches match.
			if (isShorten)
			{
				//WebSocketSkillDamage
				//持続ダメージかどうか
				rootDict.Add("Durational", deserializedObject.Durational.ToString(CultureInfo.InvariantCulture));// Boolean
				//変化量
				rootDict.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));// Int64
				//変化後HP
				rootDict.Add("TargetHp", deserializedObject.TargetHp.ToString(CultureInfo.InvariantCulture));// Int64
				//変化後シールドHP
				rootDict.Add("ShieldHp", deserializedObject.ShieldHp.ToString(CultureInfo.InvariantCulture));// Int64
				//誰が動かしたか
				if (deserializedObject.LoginId != null)
				{
					// LoginId is omitted when null.
					rootDict.Add("LoginId", deserializedObject.LoginId);// String
				}
				//誰に対して動かしたか
				if (deserializedObject.TargetLoginId != null)
				{
					// TargetLoginId is also omitted when null, so the output has four to six keys.
					rootDict.Add("TargetLoginId", deserializedObject.TargetLoginId);// String
				}
			}
			else
			{
				//WebSocketSkillDamage
				//持続ダメージかどうか
				rootDict.Add("Durational", deserializedObject.Durational.ToString(CultureInfo.InvariantCulture));// Boolean
				//変化量
				rootDict.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));// Int64
				//変化後HP
				rootDict.Add("TargetHp", deserializedObject.TargetHp.ToString(CultureInfo.InvariantCulture));// Int64
				//変化後シールドHP
				rootDict.Add("ShieldHp", deserializedObject.ShieldHp.ToString(CultureInfo.InvariantCulture));// Int64
				//誰が動かしたか
				if (deserializedObject.LoginId != null)
				{
					rootDict.Add("LoginId", deserializedObject.LoginId);// String
				}
				//誰に対して動かしたか
				if (deserializedObject.TargetLoginId != null)
				{
					rootDict.Add("TargetLoginId", deserializedObject.TargetLoginId);// String
				}
			}

			// Handed back unserialized, for EncodeJsonString or for nesting.
			return rootDict;
		}
	}
}
