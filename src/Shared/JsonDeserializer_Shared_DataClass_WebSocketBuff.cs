/*
 * Converts WebSocketBuff messages between JSON and objects with MiniJSON, while
 * BaseJsonDeserializer reads the individual keys. The string parser rejects empty or non-object
 * input and then fills a new instance through the dictionary overload. The nested UserBuffData is
 * handled by its own converter in both directions. Encoding includes a key only when its field is
 * non-null.
 */
using System;
using System.Collections.Generic;
using Shared.DataClass;

namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_WebSocketBuff
{

	public static string GetServiceName()
	{
		return string.Empty;
	}
	public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
		// No pairs are added in either branch, so callers always get an empty map.
		var convertDictionary = new Dictionary<string, string>();
		if (isPropertyToShorten)
		{
		}
		return convertDictionary;
	}

	// JSONObjectの展開
	public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketBuff deserializedObject, bool isShorten = true)
	{
		// Any decoded value that is not a JSON object becomes null after this cast.
		var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
		// The out value is a new default WebSocketBuff even on failure.
		if (d == null || d.Count == 0) {
			deserializedObject = new Shared.DataClass.WebSocketBuff();
			return false;
		}
		return ParseJsonObject(d, out deserializedObject, isShorten);
	}
	public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.WebSocketBuff deserializedObject, bool isShorten = true)
	{
		// This overload has no failure path and returns true for any dictionary, including an
		// empty one.
		deserializedObject = new Shared.DataClass.WebSocketBuff();
		// The branches match key for key, and the flag matters only as it is passed on to the
		// UserBuffData parser.
		if (isShorten)
		{
										deserializedObject.UserBuffData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserBuffData>(d, "UserBuffData", isShorten,JsonDeserializer_Shared_DataClass_UserBuffData.ParseJsonObject);
							deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
							deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
					}
		else
		{
										deserializedObject.UserBuffData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserBuffData>(d, "UserBuffData", isShorten,JsonDeserializer_Shared_DataClass_UserBuffData.ParseJsonObject);
							deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
							deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
					}
		return true;
	}

	// JSONの作成
	public static string EncodeJsonString(Shared.DataClass.WebSocketBuff deserializedObject, bool isShorten = true)
	{
		// Serializing an instance whose three fields are all null gives {}, and parsing that text
		// back returns false.
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketBuff deserializedObject, bool isShorten = true)
	{
		var d = new Dictionary<string, object>();
		// Null input yields an empty dictionary.
		if (deserializedObject == null) return d;
		if (isShorten)
		{
										// All three fields here are references, so each one is
										// added only when non-null and the output can have
										// anywhere from zero to three keys.
										if (deserializedObject.UserBuffData != null) {
			d.Add("UserBuffData", JsonDeserializer_Shared_DataClass_UserBuffData.EncodeJsonObject(deserializedObject.UserBuffData, isShorten));
			}
						if (deserializedObject.LoginId != null) {
				d.Add("LoginId", deserializedObject.LoginId);
			}
						if (deserializedObject.TargetLoginId != null) {
				d.Add("TargetLoginId", deserializedObject.TargetLoginId);
			}
					}
		else
		{
										// This branch writes the same keys in the same order.
										if (deserializedObject.UserBuffData != null) {
			d.Add("UserBuffData", JsonDeserializer_Shared_DataClass_UserBuffData.EncodeJsonObject(deserializedObject.UserBuffData, isShorten));
			}
						if (deserializedObject.LoginId != null) {
				d.Add("LoginId", deserializedObject.LoginId);
			}
						if (deserializedObject.TargetLoginId != null) {
				d.Add("TargetLoginId", deserializedObject.TargetLoginId);
			}
					}
		// A new dictionary is built and returned on every call.
		return d;
	}

}
}
