/*
 * Converts the EndlessAreaAddMessage request between its object form and MiniJSON dictionaries or
 * JSON text, using one of two key spellings. In shortened mode four properties use one-letter
 * keys: RequestTimeMs as R, VersionTimeMs as V, LoginId as L and SessionId as S. Message,
 * ProcessTimeMs and IsUserRegistered keep their full names in both modes. The string parser passes
 * a non-empty dictionary to the dictionary parser, and the string encoder serializes what the
 * dictionary encoder builds, so each direction keeps one field list per mode. Both sides must use
 * the same isShorten value, or the keys will not match.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;

namespace Shared  {
	public static class JsonDeserializer_Shared_EndlessAreaAddMessage_Request  {

		/// <summary>
		/// Returns the request type's own ServiceName, unlike the two response converters here,
		/// which return an empty string.
		/// </summary>
		public static string GetServiceName() {
			return Shared.EndlessAreaAddMessage.Request.ServiceName;
		}

		/// <summary>
		/// Builds a new map on every call. With true it maps full property names to short keys, so
		/// "LoginId" gives "L"; with false it maps them back, so "L" gives "LoginId". Only the four
		/// shortened properties have entries, because the rest are spelled the same in both modes.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true) {
			Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
			if(isPropertyToShorten == true) {
				dic.Add("RequestTimeMs", "R");
				dic.Add("VersionTimeMs", "V");
				dic.Add("LoginId", "L");
				dic.Add("SessionId", "S");
				
			}
			else {
				dic.Add("R", "RequestTimeMs");
				dic.Add("V", "VersionTimeMs");
				dic.Add("L", "LoginId");
				dic.Add("S", "SessionId");
			}
			return dic;
		}


		/// <summary>
		/// Returns false and a new, empty Request when the text does not deserialize to a
		/// dictionary (a JSON array such as "[1]" fails the cast) or deserializes to one with no
		/// entries, such as "{}". Otherwise it returns whatever the dictionary overload returns.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.EndlessAreaAddMessage.Request deserializedObject, bool isShorten = true) {
			System.Collections.IDictionary dictionaryObject = (MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary);
			if(dictionaryObject == null || dictionaryObject.Count == 0) {
				deserializedObject = new Shared.EndlessAreaAddMessage.Request();
				return false;
			}
			else {
				return ParseJsonObject(dictionaryObject, out deserializedObject, isShorten);
      }
		}


		/// <summary>
		/// Returns true whenever it runs. The Request is created before any field is read, so the
		/// out value is assigned on every path. Each field is looked up by its key for the chosen
		/// mode, and BaseJsonDeserializer.ParseValue decides what an absent or mistyped value
		/// becomes.
		/// </summary>
		public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.EndlessAreaAddMessage.Request deserializedObject, bool isShorten = true) {
			deserializedObject = new Shared.EndlessAreaAddMessage.Request();
			if(isShorten == true) {
				/* [[API Request/Response : Shared.EndlessAreaAddMessage.Request]] */
				deserializedObject.Message = BaseJsonDeserializer.ParseValue<System.String>(d, "Message");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else {
				/* [[API Request/Response : Shared.EndlessAreaAddMessage.Request]] */
				deserializedObject.Message = BaseJsonDeserializer.ParseValue<System.String>(d, "Message");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}


		/// <summary>
		/// Serializes the dictionary from EncodeJsonObject, so a null request becomes the text
		/// "{}".
		/// </summary>
		public static string EncodeJsonString(Shared.EndlessAreaAddMessage.Request deserializedObject, bool isShorten = true) {
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}


		/// <summary>
		/// Builds a map whose keys match the parse keys of the chosen mode. String fields are added
		/// only when they are not null, so a null LoginId leaves no "L" key at all. The numbers and
		/// the flag are always added as strings, so RequestTimeMs 1500 becomes "1500" and
		/// IsUserRegistered true becomes "True".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.EndlessAreaAddMessage.Request deserializedObject, bool isShorten = true) {
			Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
			if(deserializedObject == null) {
				return dic;
			}
			
			if(isShorten == true) {
				/* [[API Request/Response : Shared.EndlessAreaAddMessage.Request]] */
				if(deserializedObject.Message != null) {dic.Add("Message", deserializedObject.Message);}
				// The invariant culture makes the number text the same whatever the device's
				// culture settings are.
				dic.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null) {dic.Add("L", deserializedObject.LoginId);}
				if(deserializedObject.SessionId != null) {dic.Add("S", deserializedObject.SessionId);}
				dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else {
				/* [[API Request/Response : Shared.EndlessAreaAddMessage.Request]] */
				if(deserializedObject.Message != null) {dic.Add("Message", deserializedObject.Message);}
				dic.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				dic.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null) {dic.Add("LoginId", deserializedObject.LoginId);}
				if(deserializedObject.SessionId != null) {dic.Add("SessionId", deserializedObject.SessionId);}
				dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return dic;
		}

	}
}
