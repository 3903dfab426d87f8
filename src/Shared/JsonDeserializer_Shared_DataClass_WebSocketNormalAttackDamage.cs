/*
 * Converts WebSocketNormalAttackDamage objects to and from MiniJSON form. ParseJsonObject(string)
 * rejects any root that is not a non-empty JSON object. ParseJsonObject(IDictionary) then reads
 * CoolTimeMs as Int32, reads EndTimeMs, Value, TargetHp and ShieldHp as Int64, and reads the two
 * login ids. EncodeJsonObject turns the object back into a dictionary, with numbers as
 * invariant-culture strings, and EncodeJsonString serializes it.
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
	public static class JsonDeserializer_Shared_DataClass_WebSocketNormalAttackDamage
	{
		/// <summary>
		/// Returns an empty string for this type.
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
			// Returns a new empty dictionary each time; the parameter is not used.
			var dictionary = new Dictionary<string, string>();

			return dictionary;
		}

		/// <summary>
		/// JsonObject -> DataClassの変換メソッド
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out WebSocketNormalAttackDamage deserializedObject, bool isShorten = true)
		{
			// Only a JSON object survives the 'as' cast; any other root type becomes null.
			var rootDict = Json.Deserialize(jsonString) as IDictionary;

			// Covers both rejection cases, a non-object root and an object with no keys. In either
			// case, false is returned with a new default instance.
			if (rootDict == null || rootDict.Count == 0)
			{
				deserializedObject = new WebSocketNormalAttackDamage();
				return false;
			}

			// The dictionary overload never reports failure, so the return value is true for any
			// non-empty object, even one lacking every expected key.
			return ParseJsonObject(rootDict, out deserializedObject, isShorten);
		}

		/// <summary>
		/// JsonObject -> DataClassの変換メソッド
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out WebSocketNormalAttackDamage deserializedObject, bool isShorten = true)
		{
			// Each call fills a new object.
			deserializedObject = new WebSocketNormalAttackDamage();

			// isShorten picks a branch, but both read CoolTimeMs as Int32 and the other fields
			// with the same keys and types, so the outcome is the same.
			if (isShorten)
			{
				//WebSocketNormalAttackDamage
				//クールタイム
				deserializedObject.CoolTimeMs = BaseJsonDeserializer.ParseValue<Int32>(d, "CoolTimeMs");
				//終了時刻
				deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "EndTimeMs");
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
				//WebSocketNormalAttackDamage
				//クールタイム
				deserializedObject.CoolTimeMs = BaseJsonDeserializer.ParseValue<Int32>(d, "CoolTimeMs");
				//終了時刻
				deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "EndTimeMs");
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
		public static string EncodeJsonString(WebSocketNormalAttackDamage deserializedObject, bool isShorten = true)
		{
			// Encodes through EncodeJsonObject, so the null-input and omitted-key rules there also
			// shape the text.
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// DataClass -> JsonObjectの変換メソッド
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(WebSocketNormalAttackDamage deserializedObject, bool isShorten = true)
		{

			// Entries are added with Add, so each key must stay unique within this method.
			var rootDict = new Dictionary<string, object>();
			// Null yields an empty dictionary instead of throwing.
			if (deserializedObject == null)
			{
				return rootDict;
			}

			// Both branches are the same. CoolTimeMs and EndTimeMs are written as
			// invariant-culture strings, so CoolTimeMs = 1500 becomes "1500" and the JSON holds
			// quoted text, not numbers.
			if (isShorten)
			{
				//WebSocketNormalAttackDamage
				//クールタイム
				rootDict.Add("CoolTimeMs", deserializedObject.CoolTimeMs.ToString(CultureInfo.InvariantCulture));// Int32
				//終了時刻
				rootDict.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));// Int64
				//変化量
				rootDict.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));// Int64
				//変化後HP
				rootDict.Add("TargetHp", deserializedObject.TargetHp.ToString(CultureInfo.InvariantCulture));// Int64
				//変化後シールドHP
				rootDict.Add("ShieldHp", deserializedObject.ShieldHp.ToString(CultureInfo.InvariantCulture));// Int64
				//誰が動かしたか
				if (deserializedObject.LoginId != null)
				{
					// LoginId is written only when non-null; a null leaves no key at all.
					rootDict.Add("LoginId", deserializedObject.LoginId);// String
				}
				//誰に対して動かしたか
				if (deserializedObject.TargetLoginId != null)
				{
					// The same rule applies to TargetLoginId.
					rootDict.Add("TargetLoginId", deserializedObject.TargetLoginId);// String
				}
			}
			else
			{
				//WebSocketNormalAttackDamage
				//クールタイム
				rootDict.Add("CoolTimeMs", deserializedObject.CoolTimeMs.ToString(CultureInfo.InvariantCulture));// Int32
				//終了時刻
				rootDict.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));// Int64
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

			// The dictionary is returned unserialized, so it can be nested or passed to
			// EncodeJsonString.
			return rootDict;
		}
	}
}
