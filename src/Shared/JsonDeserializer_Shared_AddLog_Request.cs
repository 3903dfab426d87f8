/*
 * Converts an AddLog request between its object form and a MiniJSON dictionary or string. The
 * string parser deserializes the text and hands the dictionary to the dictionary parser. Encoding
 * runs the other way: it builds a dictionary and then serializes it. Both fields are strings
 * stored under their full names. Both values of isShorten produce the same keys, so the flag does
 * not change the output in either direction.
 */
namespace Shared {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using MiniJSON;
	using UnityEngine;
	
	public static class JsonDeserializer_Shared_AddLog_Request {
		public static string GetServiceName() {
			return string.Empty;
		}
		
		/// <summary>
		/// Always returns an empty map whatever the flag, because no key of this message has a
		/// short alias.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			return dictionary;
		}
		
		/// <summary>
		/// Returns false with a fresh default Request when the text does not yield a non-empty JSON
		/// object. A JSON array or scalar fails the `as IDictionary` cast and also lands here.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.AddLog.Request deserializedObject, bool isShorten = true) {
			IDictionary jsonDictionary = (Json.Deserialize(jsonString) as IDictionary);
			if (jsonDictionary == null || (jsonDictionary.Count == 0)) {
				deserializedObject = new Shared.AddLog.Request();
				return false;
			}
			return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Always returns true and always assigns a new Request. Whether missing keys leave fields
		/// null depends on BaseJsonDeserializer.ParseValue.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.AddLog.Request deserializedObject, bool isShorten = true) {
			deserializedObject = new Shared.AddLog.Request();
			if (isShorten) {
				deserializedObject.LogType = BaseJsonDeserializer.ParseValue<System.String>(d, "LogType");
				deserializedObject.Message = BaseJsonDeserializer.ParseValue<System.String>(d, "Message");
			}
			else {
				deserializedObject.LogType = BaseJsonDeserializer.ParseValue<System.String>(d, "LogType");
				deserializedObject.Message = BaseJsonDeserializer.ParseValue<System.String>(d, "Message");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.AddLog.Request deserializedObject, bool isShorten = true) {
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// A null request encodes to an empty dictionary, which serializes as {}. Null string
		/// fields are left out rather than written as JSON null, so the result can have zero, one
		/// or two keys.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.AddLog.Request deserializedObject, bool isShorten = true) {
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return dictionary;
			}
			if (isShorten) {
				if (deserializedObject.LogType != null) {
					dictionary.Add("LogType", deserializedObject.LogType);
				}
				if (deserializedObject.Message != null) {
					dictionary.Add("Message", deserializedObject.Message);
				}
			}
			else {
				if (deserializedObject.LogType != null) {
					dictionary.Add("LogType", deserializedObject.LogType);
				}
				if (deserializedObject.Message != null) {
					dictionary.Add("Message", deserializedObject.Message);
				}
			}
			return dictionary;
		}
	}
}
