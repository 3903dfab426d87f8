/*
 * Converts WebSocketPassiveSkill objects, including a nested ShowCardInfo, between MiniJSON text,
 * dictionaries and the data object. The dictionary overload of ParseJsonObject reads SkillId,
 * Level and the login ids directly. It hands the CardInfo entry to
 * BaseJsonDeserializer.ParseClass, with
 * JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject as the parser. EncodeJsonObject
 * mirrors this by nesting the dictionary from the ShowCardInfo encoder, and EncodeJsonString
 * serializes the whole tree.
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
	public static class JsonDeserializer_Shared_DataClass_WebSocketPassiveSkill
	{
		/// <summary>
		/// Nothing in this class reads the empty string returned here.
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
			// The flag goes unused, and the returned dictionary is always empty.
			var dictionary = new Dictionary<string, string>();

			return dictionary;
		}

		/// <summary>
		/// JsonObject -> DataClassの変換メソッド
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out WebSocketPassiveSkill deserializedObject, bool isShorten = true)
		{
			// The 'as' cast turns any non-object root into null.
			var rootDict = Json.Deserialize(jsonString) as IDictionary;

			// Null and {} are both treated as no data: the method returns false with a new default
			// instance.
			if (rootDict == null || rootDict.Count == 0)
			{
				deserializedObject = new WebSocketPassiveSkill();
				return false;
			}

			// Delegates to the dictionary overload, which returns true for any dictionary it
			// receives.
			return ParseJsonObject(rootDict, out deserializedObject, isShorten);
		}

		/// <summary>
		/// JsonObject -> DataClassの変換メソッド
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out WebSocketPassiveSkill deserializedObject, bool isShorten = true)
		{
			// A new object is created for each call; its nested CardInfo is set from a separate
			// parse below.
			deserializedObject = new WebSocketPassiveSkill();

			// Both branches are the same. isShorten is forwarded to ParseClass, so the nested
			// ShowCardInfo parse receives the same flag.
			if (isShorten)
			{
				//WebSocketPassiveSkill
				//パッシブスキル
				deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<Int32>(d, "SkillId");
				//パッシブスキルレベル
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<Int32>(d, "Level");
				//対象のカードの表示情報
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
				//誰が動かしたか
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
				//誰に対して動かしたか
				deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<String>(d, "TargetLoginId");
			}
			else
			{
				//WebSocketPassiveSkill
				//パッシブスキル
				deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<Int32>(d, "SkillId");
				//パッシブスキルレベル
				deserializedObject.Level = BaseJsonDeserializer.ParseValue<Int32>(d, "Level");
				//対象のカードの表示情報
				deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass<ShowCardInfo>(d, "CardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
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
		public static string EncodeJsonString(WebSocketPassiveSkill deserializedObject, bool isShorten = true)
		{
			// The nested CardInfo dictionary is serialized as a JSON object inside the result.
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// DataClass -> JsonObjectの変換メソッド
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(WebSocketPassiveSkill deserializedObject, bool isShorten = true)
		{

			// Built fresh for each call; Add rejects duplicate keys with ArgumentException.
			var rootDict = new Dictionary<string, object>();
			// A null skill yields an empty dictionary.
			if (deserializedObject == null)
			{
				return rootDict;
			}

			// SkillId and Level are written as invariant-culture strings, so Level = 3 becomes
			// "3". Both branches write the same keys.
			if (isShorten)
			{
				//WebSocketPassiveSkill
				//パッシブスキル
				rootDict.Add("SkillId", deserializedObject.SkillId.ToString(CultureInfo.InvariantCulture));// Int32
				//パッシブスキルレベル
				rootDict.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));// Int32
				//対象のカードの表示情報
				if (deserializedObject.CardInfo != null)
				{
					// CardInfo is encoded by the ShowCardInfo encoder with the same isShorten flag
					// and stored as a nested dictionary. A null CardInfo leaves the key out.
					rootDict.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
				//誰が動かしたか
				if (deserializedObject.LoginId != null)
				{
					// A null LoginId means no key, not JSON null.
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
				//WebSocketPassiveSkill
				//パッシブスキル
				rootDict.Add("SkillId", deserializedObject.SkillId.ToString(CultureInfo.InvariantCulture));// Int32
				//パッシブスキルレベル
				rootDict.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));// Int32
				//対象のカードの表示情報
				if (deserializedObject.CardInfo != null)
				{
					rootDict.Add("CardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.CardInfo, isShorten));
				}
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

			// Returned unserialized, so another encoder can nest it in turn.
			return rootDict;
		}
	}
}
