/*
 * Converts TutorialSequence objects to and from MiniJSON dictionaries and JSON text. If the
 * decoded text is a non-empty dictionary, each of the two ints and three strings is read under a
 * key equal to its property name. Encoding writes the same keys, turning the ints into
 * invariant-culture strings and dropping null strings. Both isShorten branches are identical and
 * GetConvertDictionary returns an empty map, so no key is ever shortened.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_TutorialSequence
	{
		public static string GetServiceName()
		{
			return string.Empty;
		}

		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return convertDictionary;
		}

		/// <summary>
		/// JSON that decodes to anything other than a non-empty object gives false and a new
		/// TutorialSequence.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out global::Shared.DataClass.TutorialSequence deserializedObject, bool isShorten = true)
		{
			IDictionary dictionary = Json.Deserialize(jsonString) as IDictionary;
			if (dictionary == null || dictionary.Count == 0)
			{
				deserializedObject = new global::Shared.DataClass.TutorialSequence();
				return false;
			}
			return ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Every key is read on its own, so their order does not matter; returns true whenever it
		/// finishes.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out global::Shared.DataClass.TutorialSequence deserializedObject, bool isShorten = true)
		{
			deserializedObject = new global::Shared.DataClass.TutorialSequence();
			if (isShorten)
			{
				deserializedObject.SeqGroupIndex = BaseJsonDeserializer.ParseValue<int>(d, "SeqGroupIndex");
				deserializedObject.SceneType = BaseJsonDeserializer.ParseValue<string>(d, "SceneType");
				deserializedObject.NoticeUI = BaseJsonDeserializer.ParseValue<string>(d, "NoticeUI");
				deserializedObject.OrderNumber = BaseJsonDeserializer.ParseValue<int>(d, "OrderNumber");
				deserializedObject.Dialog = BaseJsonDeserializer.ParseValue<string>(d, "Dialog");
			}
			else
			{
				deserializedObject.SeqGroupIndex = BaseJsonDeserializer.ParseValue<int>(d, "SeqGroupIndex");
				deserializedObject.SceneType = BaseJsonDeserializer.ParseValue<string>(d, "SceneType");
				deserializedObject.NoticeUI = BaseJsonDeserializer.ParseValue<string>(d, "NoticeUI");
				deserializedObject.OrderNumber = BaseJsonDeserializer.ParseValue<int>(d, "OrderNumber");
				deserializedObject.Dialog = BaseJsonDeserializer.ParseValue<string>(d, "Dialog");
			}
			return true;
		}

		public static string EncodeJsonString(global::Shared.DataClass.TutorialSequence deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Null input gives an empty dictionary. SeqGroupIndex and OrderNumber are always present,
		/// while SceneType, NoticeUI and Dialog appear only when non-null; an empty string is still
		/// written, since only null is checked. For example, SeqGroupIndex 2 and OrderNumber 5 with
		/// only Dialog set produce three keys.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(global::Shared.DataClass.TutorialSequence deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return dictionary;
			}
			if (isShorten)
			{
				dictionary.Add("SeqGroupIndex", deserializedObject.SeqGroupIndex.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.SceneType != null)
				{
					dictionary.Add("SceneType", deserializedObject.SceneType);
				}
				if (deserializedObject.NoticeUI != null)
				{
					dictionary.Add("NoticeUI", deserializedObject.NoticeUI);
				}
				dictionary.Add("OrderNumber", deserializedObject.OrderNumber.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Dialog != null)
				{
					dictionary.Add("Dialog", deserializedObject.Dialog);
				}
			}
			else
			{
				dictionary.Add("SeqGroupIndex", deserializedObject.SeqGroupIndex.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.SceneType != null)
				{
					dictionary.Add("SceneType", deserializedObject.SceneType);
				}
				if (deserializedObject.NoticeUI != null)
				{
					dictionary.Add("NoticeUI", deserializedObject.NoticeUI);
				}
				dictionary.Add("OrderNumber", deserializedObject.OrderNumber.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.Dialog != null)
				{
					dictionary.Add("Dialog", deserializedObject.Dialog);
				}
			}
			return dictionary;
		}
	}
}
