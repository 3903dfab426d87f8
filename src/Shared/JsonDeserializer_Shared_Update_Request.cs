/*
 * Converts an Update Request to and from the MiniJSON form, with one-letter or full-name keys
 * chosen by isShorten. The string parser turns JSON text into a dictionary and passes it on to the
 * dictionary parser. The encoder builds a dictionary that EncodeJsonString serializes.
 * GetServiceName and GetConvertDictionary expose the service name and the short/full key pairs.
 */
#pragma warning disable 0162 // warning CS0162: Unreachable code detected.

namespace Shared
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
	using UnityEngine;
    using Shared;
    using Shared.DataClass;
    using Shared.Update;

    /* input data serialize */
    /// <summary>
    /// classからシリアライズされたデータコードをパースする
    /// </summary>
    public static class JsonDeserializer_Shared_Update_Request
    {
		/// <summary>
		/// サービス名を定義する
		/// </summary>
		public static string GetServiceName()
		{
			// The name comes from the Request type itself instead of being held in this class.
			return Shared.Update.Request.ServiceName;
		}

		/// <summary>
		/// 短縮名と、フィールド名の対リストを定義する
		/// </summary>
		/// <param name="isPropertyToShorten">変換方向</param>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// The table has only four pairs: RequestTimeMs "R", VersionTimeMs "V", LoginId "L" and
			// SessionId "S". Initial, ProcessTimeMs and IsUserRegistered never get short keys.
			Dictionary<string, string> convert = new Dictionary<string, string>();
			if (isPropertyToShorten)
			{
				convert.Add("RequestTimeMs", "R");
				convert.Add("VersionTimeMs", "V");
				convert.Add("LoginId", "L");
				convert.Add("SessionId", "S");
			}
			else
			{
				convert.Add("R", "RequestTimeMs");
				convert.Add("V", "VersionTimeMs");
				convert.Add("L", "LoginId");
				convert.Add("S", "SessionId");
			}
			return convert;
		}

		/// <summary>
		/// JSON文字列より、クラスにデシリアライズする
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.Update.Request deserializedObject, bool isShorten = true)
		{
			// JSON whose root is not an object yields null here.
			var rootDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Null or empty input returns false with a fresh Request as the out value.
			if (rootDictionary == null || rootDictionary.Count == 0)
			{
				deserializedObject = new Shared.Update.Request();
				return false;
			}
			return ParseJsonObject(rootDictionary, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// JSON辞書より、クラスにデシリアライズする
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.Update.Request deserializedObject, bool isShorten = true)
		{
			// The out value is assigned up front, so every path leaves the caller an instance.
			deserializedObject = new Shared.Update.Request();

			if (isShorten)
			{
				// Initial, ProcessTimeMs and IsUserRegistered are read under their full names in
				// both branches.
				deserializedObject.Initial = BaseJsonDeserializer.ParseValue<bool>(d, "Initial");
				// "R" here means RequestTimeMs, matching the convert table.
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.Initial = BaseJsonDeserializer.ParseValue<bool>(d, "Initial");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}

			// Returns true however many keys were absent.
			return true;
		}

		/// <summary>
		/// クラスから、シリアライズ可能なdict類に結果を格納する
		/// </summary> 
		public static string EncodeJsonString(Shared.Update.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.Update.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> returnValue = new Dictionary<string, object>();
			// A null Request produces an empty dictionary.
			if (deserializedObject == null) { return returnValue; }

			if (isShorten)
			{
				// Values are stored as invariant-culture strings. For example, Initial true
				// becomes "True" and a VersionTimeMs of 5000 becomes "V": "5000".
				returnValue.Add("Initial", deserializedObject.Initial.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// Null LoginId or SessionId values are omitted rather than written as null.
				if (deserializedObject.LoginId != null) { returnValue.Add("L", deserializedObject.LoginId); }
				if (deserializedObject.SessionId != null) { returnValue.Add("S", deserializedObject.SessionId); }
				returnValue.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// The full-name branch emits the same seven possible keys in the same order as the
				// shortened branch.
				returnValue.Add("Initial", deserializedObject.Initial.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				returnValue.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null) { returnValue.Add("LoginId", deserializedObject.LoginId); }
				if (deserializedObject.SessionId != null) { returnValue.Add("SessionId", deserializedObject.SessionId); }
				returnValue.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return returnValue;
		}
    
    }
}
