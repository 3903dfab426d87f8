/*
 * Converts WebSocketMaxHpChange objects between MiniJSON text, a key/value dictionary and the data
 * object. The string overload of ParseJsonObject deserializes the text and checks the root. The
 * dictionary overload then fills MaxHp, Value, TargetHp, ShieldHp and the two login ids from keys
 * of the same names. EncodeJsonObject writes those fields back into a dictionary, which
 * EncodeJsonString serializes, and nothing is cached between calls.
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
	public static class JsonDeserializer_Shared_DataClass_WebSocketMaxHpChange
	{
		/// <summary>
		/// Returns string.Empty; nothing here depends on it.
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
			// Whatever flag is passed, the result is a new dictionary with no entries.
			var dictionary = new Dictionary<string, string>();

			return dictionary;
		}

		/// <summary>
		/// JsonObject -> DataClassの変換メソッド
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out WebSocketMaxHpChange deserializedObject, bool isShorten = true)
		{
			// Text whose root is an array or a scalar ends up as null after the 'as' cast.
			var rootDict = Json.Deserialize(jsonString) as IDictionary;

			// On null or {}, the method returns false with an empty, non-null
			// WebSocketMaxHpChange, so callers should check the return value before trusting its
			// fields.
			if (rootDict == null || rootDict.Count == 0)
			{
				deserializedObject = new WebSocketMaxHpChange();
				return false;
			}

			// The delegated call always returns true, so success here means only that the root was
			// a non-empty object.
			return ParseJsonObject(rootDict, out deserializedObject, isShorten);
		}

		/// <summary>
		/// JsonObject -> DataClassの変換メソッド
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out WebSocketMaxHpChange deserializedObject, bool isShorten = true)
		{
			// The out object is assigned first, so it is set on every path.
			deserializedObject = new WebSocketMaxHpChange();

			// The two branches are identical, MaxHp included, so the isShorten flag does not
			// change which keys are read.
			if (isShorten)
			{
				//WebSocketMaxHpChange
				//最大HP
				deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue<Int64>(d, "MaxHp");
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
				//WebSocketMaxHpChange
				//最大HP
				deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue<Int64>(d, "MaxHp");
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
		public static string EncodeJsonString(WebSocketMaxHpChange deserializedObject, bool isShorten = true)
		{
			// Serializes whatever EncodeJsonObject built; for null input, that is an empty object.
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// DataClass -> JsonObjectの変換メソッド
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(WebSocketMaxHpChange deserializedObject, bool isShorten = true)
		{

			// A fresh dictionary is built for each call. Because Add is used, a duplicated key
			// would throw ArgumentException.
			var rootDict = new Dictionary<string, object>();
			// Null input is not an error: an empty dictionary comes back.
			if (deserializedObject == null)
			{
				return rootDict;
			}

			// MaxHp and the other Int64 fields are stored as invariant-culture strings, so MaxHp =
			// 12000 is written as "12000" with no group separators. Both branches use the same
			// keys.
			if (isShorten)
			{
				//WebSocketMaxHpChange
				//最大HP
				rootDict.Add("MaxHp", deserializedObject.MaxHp.ToString(CultureInfo.InvariantCulture));// Int64
				//変化量
				rootDict.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));// Int64
				//変化後HP
				rootDict.Add("TargetHp", deserializedObject.TargetHp.ToString(CultureInfo.InvariantCulture));// Int64
				//変化後シールドHP
				rootDict.Add("ShieldHp", deserializedObject.ShieldHp.ToString(CultureInfo.InvariantCulture));// Int64
				//誰が動かしたか
				if (deserializedObject.LoginId != null)
				{
					// Only a non-null LoginId produces a key; otherwise the key is absent from the
					// output.
					rootDict.Add("LoginId", deserializedObject.LoginId);// String
				}
				//誰に対して動かしたか
				if (deserializedObject.TargetLoginId != null)
				{
					// TargetLoginId follows the same rule: null means no key.
					rootDict.Add("TargetLoginId", deserializedObject.TargetLoginId);// String
				}
			}
			else
			{
				//WebSocketMaxHpChange
				//最大HP
				rootDict.Add("MaxHp", deserializedObject.MaxHp.ToString(CultureInfo.InvariantCulture));// Int64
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

			return rootDict;
		}
	}
}
