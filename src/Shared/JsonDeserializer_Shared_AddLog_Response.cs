/*
 * Converts an AddLog response between its object form and a MiniJSON dictionary or string. Text is
 * deserialized into a dictionary and read field by field. An object is written into a dictionary,
 * and EncodeJsonString serializes that dictionary. Result and Description are both strings under
 * their full key names. The shortened and unshortened branches are identical, so isShorten never
 * alters the keys read or written.
 */
namespace Shared {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using MiniJSON;
	using UnityEngine;
	
	public static class JsonDeserializer_Shared_AddLog_Response {
		public static string GetServiceName() {
			return string.Empty;
		}
		
		/// <summary>
		/// Returns an empty map for either direction; this response declares no shortened property
		/// names.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			return dictionary;
		}
		
		/// <summary>
		/// A null or empty deserialization result, or JSON that is not an object, gives false plus
		/// a default Response. Only a non-empty object reaches the dictionary overload.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.AddLog.Response deserializedObject, bool isShorten = true) {
			IDictionary jsonDictionary = (Json.Deserialize(jsonString) as IDictionary);
			if (jsonDictionary == null || (jsonDictionary.Count == 0)) {
				deserializedObject = new Shared.AddLog.Response();
				return false;
			}
			return ParseJsonObject(jsonDictionary, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Has no failure path of its own: it returns true after filling both fields from whatever
		/// the dictionary holds.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.AddLog.Response deserializedObject, bool isShorten = true) {
			deserializedObject = new Shared.AddLog.Response();
			if (isShorten) {
				deserializedObject.Result = BaseJsonDeserializer.ParseValue<System.String>(d, "Result");
				deserializedObject.Description = BaseJsonDeserializer.ParseValue<System.String>(d, "Description");
			}
			else {
				deserializedObject.Result = BaseJsonDeserializer.ParseValue<System.String>(d, "Result");
				deserializedObject.Description = BaseJsonDeserializer.ParseValue<System.String>(d, "Description");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.AddLog.Response deserializedObject, bool isShorten = true) {
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// Returns an empty dictionary for a null response. Otherwise each non-null string is
		/// copied under its full name, and null fields are omitted instead of being emitted as JSON
		/// null.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.AddLog.Response deserializedObject, bool isShorten = true) {
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (deserializedObject == null) {
				return dictionary;
			}
			if (isShorten) {
				if (deserializedObject.Result != null) {
					dictionary.Add("Result", deserializedObject.Result);
				}
				if (deserializedObject.Description != null) {
					dictionary.Add("Description", deserializedObject.Description);
				}
			}
			else {
				if (deserializedObject.Result != null) {
					dictionary.Add("Result", deserializedObject.Result);
				}
				if (deserializedObject.Description != null) {
					dictionary.Add("Description", deserializedObject.Description);
				}
			}
			return dictionary;
		}
	}
}
