/*
 * Converts WebSocketHpChange objects to and from MiniJSON data. Parsing goes from text through
 * Json.Deserialize to an IDictionary. The dictionary overload of ParseJsonObject then reads Value,
 * TargetHp, ShieldHp, LoginId and TargetLoginId with BaseJsonDeserializer.ParseValue. Encoding
 * reverses this: EncodeJsonObject builds a Dictionary<string, object> and EncodeJsonString passes
 * it to Json.Serialize. The class is static and keeps no state, so its methods can be called in
 * any order.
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
	public static class JsonDeserializer_Shared_DataClass_WebSocketHpChange
	{
		/// <summary>
		/// Always returns an empty string; no method in this class calls it.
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
			// The isPropertyToShorten flag is never read, and each call returns a new, empty
			// dictionary, so no key is mapped.
			var dictionary = new Dictionary<string, string>();

			return dictionary;
		}

		/// <summary>
		/// JsonObject -> DataClassの変換メソッド
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out WebSocketHpChange deserializedObject, bool isShorten = true)
		{
			// The 'as' cast gives null whenever the parsed value is not a JSON object, for example
			// the array [1,2] or the number 5.
			var rootDict = Json.Deserialize(jsonString) as IDictionary;

			// A non-object root and an empty object {} both fail. The out value is still a fresh,
			// non-null instance, but false tells the caller nothing was read.
			if (rootDict == null || rootDict.Count == 0)
			{
				deserializedObject = new WebSocketHpChange();
				return false;
			}

			// Any non-empty object is passed on, and that overload's result, which is always true,
			// becomes this method's result.
			return ParseJsonObject(rootDict, out deserializedObject, isShorten);
		}

		/// <summary>
		/// JsonObject -> DataClassの変換メソッド
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out WebSocketHpChange deserializedObject, bool isShorten = true)
		{
			// A new instance is made on each call, so no earlier object is reused or changed.
			deserializedObject = new WebSocketHpChange();

			// Both branches read the same keys, so isShorten has no effect on the result. A key
			// renamed in one branch must also be renamed in the other.
			if (isShorten)
			{
				//WebSocketHpChange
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
				//WebSocketHpChange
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
		public static string EncodeJsonString(WebSocketHpChange deserializedObject, bool isShorten = true)
		{
			// A null argument yields an empty dictionary, which serializes to an empty JSON object
			// rather than null.
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// DataClass -> JsonObjectの変換メソッド
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(WebSocketHpChange deserializedObject, bool isShorten = true)
		{

			// Keys are added with Add, so writing the same key twice would throw
			// ArgumentException.
			var rootDict = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return rootDict;
			}

			// Both branches write identical keys. Int64 values go in as strings built with
			// InvariantCulture, so Value = -250 becomes the JSON string "-250", not a number, and
			// the device locale cannot change the digits.
			if (isShorten)
			{
				//WebSocketHpChange
				//変化量
				rootDict.Add("Value", deserializedObject.Value.ToString(CultureInfo.InvariantCulture));// Int64
				//変化後HP
				rootDict.Add("TargetHp", deserializedObject.TargetHp.ToString(CultureInfo.InvariantCulture));// Int64
				//変化後シールドHP
				rootDict.Add("ShieldHp", deserializedObject.ShieldHp.ToString(CultureInfo.InvariantCulture));// Int64
				//誰が動かしたか
				if (deserializedObject.LoginId != null)
				{
					// A null LoginId leaves the key out rather than writing JSON null.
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
				//WebSocketHpChange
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
