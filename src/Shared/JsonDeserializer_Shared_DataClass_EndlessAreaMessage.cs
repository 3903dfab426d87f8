/*
 * Maps EndlessAreaMessage objects to and from MiniJSON data. Four scalar fields are read and
 * written here, while ShowCardInfo is handed to JsonDeserializer_Shared_DataClass_ShowCardInfo, so
 * the nested object follows that class's rules. Parsing text runs Json.Deserialize first and then
 * the dictionary overload; encoding builds a dictionary that EncodeJsonString serialises. The
 * caller's isShorten value is passed on to the nested ShowCardInfo parse and encode.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_DataClass_EndlessAreaMessage
	{
		public static string GetServiceName() { return string.Empty; }
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
            Dictionary<string, string> dic = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
			}
			return dic;
		}
		
		/// <summary>
		/// If the decoded value is not a dictionary, or is an empty one, this returns false along
		/// with a new EndlessAreaMessage, so the out value is not null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.DataClass.EndlessAreaMessage deserializedObject, bool isShorten = true)
		{
			IDictionary d = Json.Deserialize(jsonString) as IDictionary;
			if (d == null || d.Count == 0)
			{
				deserializedObject = new Shared.DataClass.EndlessAreaMessage();
				return false;
			}
			else
			{
				return ParseJsonObject(d, out deserializedObject, isShorten);
			}
		}

		/// <summary>
		/// Returns true for any dictionary, even one with none of the expected keys.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.EndlessAreaMessage deserializedObject, bool isShorten = true)
		{
			
			deserializedObject = new Shared.DataClass.EndlessAreaMessage();
			if (isShorten)
			{
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
				deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
				// CreatedTimeMs is read as Int64. An Int32 tops out at 2,147,483,647, which is
				// only about 24.8 days in milliseconds.
				deserializedObject.CreatedTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "CreatedTimeMs");
				// ParseClass receives the nested parser as a delegate together with isShorten, so
				// the ShowCardInfo sub-object is built by the same dictionary-to-object step.
				deserializedObject.ShowCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.ShowCardInfo>(d, "ShowCardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
			}
			else
			{
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
				deserializedObject.Message = BaseJsonDeserializer.ParseValue<string>(d, "Message");
				deserializedObject.CreatedTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "CreatedTimeMs");
				deserializedObject.ShowCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.ShowCardInfo>(d, "ShowCardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.DataClass.EndlessAreaMessage deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Null input gives an empty dictionary. String fields that are null are omitted rather
		/// than written as JSON null.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.EndlessAreaMessage deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null) return d;
			if (isShorten)
			{
				if (deserializedObject.LoginId != null)
				{
					d.Add("LoginId", (string)deserializedObject.LoginId);
				}
				if (deserializedObject.NickName != null)
				{
					d.Add("NickName", (string)deserializedObject.NickName);
				}
				if (deserializedObject.Message != null)
				{
					d.Add("Message", (string)deserializedObject.Message);
				}
				// The value is written with invariant formatting, so 86400000 becomes the string
				// "86400000".
				d.Add("CreatedTimeMs", deserializedObject.CreatedTimeMs.ToString(CultureInfo.InvariantCulture));
				// The nested value is stored as a Dictionary<string, object>, not as text. That
				// way the single Json.Serialize call in EncodeJsonString emits it as a nested JSON
				// object rather than an escaped string. A null ShowCardInfo leaves the key out.
				if (deserializedObject.ShowCardInfo != null) {
					d.Add("ShowCardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.ShowCardInfo, isShorten));
				}
			}
			else
			{
				if (deserializedObject.LoginId != null)
				{
					d.Add("LoginId", (string)deserializedObject.LoginId);
				}
				if (deserializedObject.NickName != null)
				{
					d.Add("NickName", (string)deserializedObject.NickName);
				}
				if (deserializedObject.Message != null)
				{
					d.Add("Message", (string)deserializedObject.Message);
				}
				d.Add("CreatedTimeMs", deserializedObject.CreatedTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.ShowCardInfo != null) {
					d.Add("ShowCardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.ShowCardInfo, isShorten));
				}
			}
			return d;
		}
	}
}
