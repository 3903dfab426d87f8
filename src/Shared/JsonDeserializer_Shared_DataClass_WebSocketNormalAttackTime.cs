/*
 * Converts WebSocketNormalAttackTime objects between MiniJSON text, dictionaries and the data
 * object. This type carries only CoolTimeMs, EndTimeMs and the two login ids, with no HP fields.
 * Text is parsed and checked in the string overload, and fields are read in the dictionary
 * overload. EncodeJsonObject and EncodeJsonString reverse that path.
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
	public static class JsonDeserializer_Shared_DataClass_WebSocketNormalAttackTime
	{
		/// <summary>
		/// Yields an empty string; no member here calls it.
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
			// No entries are added, and the flag is not consulted.
			var dictionary = new Dictionary<string, string>();

			return dictionary;
		}

		/// <summary>
		/// JsonObject -> DataClassの変換メソッド
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out WebSocketNormalAttackTime deserializedObject, bool isShorten = true)
		{
			// A root that is an array or a scalar is not an IDictionary and becomes null here.
			var rootDict = Json.Deserialize(jsonString) as IDictionary;

			// A null or empty root returns false with a default-constructed, non-null object.
			if (rootDict == null || rootDict.Count == 0)
			{
				deserializedObject = new WebSocketNormalAttackTime();
				return false;
			}

			// Success here means only a non-empty object; the delegated parse returns true
			// regardless of which keys were present.
			return ParseJsonObject(rootDict, out deserializedObject, isShorten);
		}

		/// <summary>
		/// JsonObject -> DataClassの変換メソッド
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out WebSocketNormalAttackTime deserializedObject, bool isShorten = true)
		{
			// Always a new object, so the out value never aliases an earlier result.
			deserializedObject = new WebSocketNormalAttackTime();

			// The two branches match key for key: CoolTimeMs is read as Int32 and EndTimeMs as
			// Int64.
			if (isShorten)
			{
				//WebSocketNormalAttackTime
				//クールタイム
				deserializedObject.CoolTimeMs = BaseJsonDeserializer.ParseValue<Int32>(d, "CoolTimeMs");
				//終了時刻
				deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "EndTimeMs");
				//誰が動かしたか
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
				//誰に対して動かしたか
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<String>(d, "TargetLoginId");
			}
			else
			{
				//WebSocketNormalAttackTime
				//クールタイム
				deserializedObject.CoolTimeMs = BaseJsonDeserializer.ParseValue<Int32>(d, "CoolTimeMs");
				//終了時刻
				deserializedObject.EndTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "EndTimeMs");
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
		public static string EncodeJsonString(WebSocketNormalAttackTime deserializedObject, bool isShorten = true)
		{
			// Null input serializes as an empty JSON object via EncodeJsonObject.
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// DataClass -> JsonObjectの変換メソッド
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(WebSocketNormalAttackTime deserializedObject, bool isShorten = true)
		{

			// Add is used, so each key can appear only once; a repeated key would throw
			// ArgumentException.
			var rootDict = new Dictionary<string, object>();
			// Returns the empty dictionary for null input.
			if (deserializedObject == null)
			{
				return rootDict;
			}

			// The branches are identical. The two time values become invariant-culture strings, so
			// EndTimeMs = 90000 is written as "90000".
			if (isShorten)
			{
				//WebSocketNormalAttackTime
				//クールタイム
				rootDict.Add("CoolTimeMs", deserializedObject.CoolTimeMs.ToString(CultureInfo.InvariantCulture));// Int32
				//終了時刻
				rootDict.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));// Int64
				//誰が動かしたか
				if (deserializedObject.LoginId != null)
				{
					// Null ids are left out, so the output holds two, three or four keys.
					rootDict.Add("LoginId", deserializedObject.LoginId);// String
				}
				//誰に対して動かしたか
				if (deserializedObject.TargetLoginId != null)
				{
					rootDict.Add("TargetLoginId", deserializedObject.TargetLoginId);// String
				}
			}
			else
			{
				//WebSocketNormalAttackTime
				//クールタイム
				rootDict.Add("CoolTimeMs", deserializedObject.CoolTimeMs.ToString(CultureInfo.InvariantCulture));// Int32
				//終了時刻
				rootDict.Add("EndTimeMs", deserializedObject.EndTimeMs.ToString(CultureInfo.InvariantCulture));// Int64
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
