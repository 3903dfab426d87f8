/*
 * Handles JSON conversion for WebSocketKill messages, using MiniJSON for text and
 * BaseJsonDeserializer for single keys. The string parser rejects empty or non-object input before
 * delegating to the dictionary overload, which reads Revive and the two login ids into a new
 * instance. Encoding always includes Revive as text and adds the ids only when they are non-null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_WebSocketKill
{

	public static string GetServiceName()
	{
		return string.Empty;
	}
	public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
		// The branch adds no entries, so the result is always an empty map.
		var convertDictionary = new Dictionary<string, string>();
		if (isPropertyToShorten)
		{
		}
		return convertDictionary;
	}

	// JSONObjectの展開
	public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketKill deserializedObject, bool isShorten = true)
	{
		// Non-object JSON leaves d null after the cast.
		var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
		// On failure, the out value is a new WebSocketKill rather than null.
		if (d == null || d.Count == 0) {
			deserializedObject = new Shared.DataClass.WebSocketKill();
			return false;
		}
		return ParseJsonObject(d, out deserializedObject, isShorten);
	}
	public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.WebSocketKill deserializedObject, bool isShorten = true)
	{
		// Always returns true, including for an empty dictionary supplied directly.
		deserializedObject = new Shared.DataClass.WebSocketKill();
		// Both branches read the same three keys, and because there is no nested type here,
		// isShorten changes nothing.
		if (isShorten)
		{
										deserializedObject.Revive = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "Revive");
							deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
							deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
					}
		else
		{
										deserializedObject.Revive = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "Revive");
							deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
							deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
					}
		return true;
	}

	// JSONの作成
	public static string EncodeJsonString(Shared.DataClass.WebSocketKill deserializedObject, bool isShorten = true)
	{
		// Passing null gives {}.
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketKill deserializedObject, bool isShorten = true)
	{
		var d = new Dictionary<string, object>();
		if (deserializedObject == null) return d;
		if (isShorten)
		{
										// The invariant-culture bool text is True or False, so the
										// value is written as a quoted string such as "True"
										// rather than a JSON literal.
										d.Add("Revive", deserializedObject.Revive.ToString(System.Globalization.CultureInfo.InvariantCulture));
						if (deserializedObject.LoginId != null) {
				d.Add("LoginId", deserializedObject.LoginId);
			}
						if (deserializedObject.TargetLoginId != null) {
				d.Add("TargetLoginId", deserializedObject.TargetLoginId);
			}
					}
		else
		{
										// This branch adds the same keys in the same order.
										d.Add("Revive", deserializedObject.Revive.ToString(System.Globalization.CultureInfo.InvariantCulture));
						if (deserializedObject.LoginId != null) {
				d.Add("LoginId", deserializedObject.LoginId);
			}
						if (deserializedObject.TargetLoginId != null) {
				d.Add("TargetLoginId", deserializedObject.TargetLoginId);
			}
					}
		// A fresh dictionary comes back on each call.
		return d;
	}

}
}
