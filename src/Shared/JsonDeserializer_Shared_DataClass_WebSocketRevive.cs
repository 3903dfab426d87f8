/*
 * Converts WebSocketRevive messages between JSON and objects through MiniJSON, with
 * BaseJsonDeserializer reading each key by type. The string parser rejects empty or non-object
 * input and then passes the dictionary to the overload that fills a new instance. That instance
 * carries two Int64 fields, two Int32 fields and two login ids. Encoding writes all four numbers
 * as invariant-culture strings and adds the ids only when they are non-null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_WebSocketRevive
{

	public static string GetServiceName()
	{
		return string.Empty;
	}
	public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
		// Nothing is ever added to this map, so it is empty for both flag values.
		var convertDictionary = new Dictionary<string, string>();
		if (isPropertyToShorten)
		{
		}
		return convertDictionary;
	}

	// JSONObjectの展開
	public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketRevive deserializedObject, bool isShorten = true)
	{
		// If the JSON is not an object, the cast gives null.
		var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
		// Empty or non-object input returns false, with a default WebSocketRevive in the out
		// parameter.
		if (d == null || d.Count == 0) {
			deserializedObject = new Shared.DataClass.WebSocketRevive();
			return false;
		}
		return ParseJsonObject(d, out deserializedObject, isShorten);
	}
	public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.WebSocketRevive deserializedObject, bool isShorten = true)
	{
		// This overload always returns true, so an empty dictionary passed directly still counts
		// as parsed.
		deserializedObject = new Shared.DataClass.WebSocketRevive();
		// There are no nested converters here, so the identical branches make isShorten
		// irrelevant.
		if (isShorten)
		{
										// Hp and ShieldHp are read as Int64, while Cost and
										// LeftCount below are read as Int32.
										deserializedObject.Hp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Hp");
							deserializedObject.ShieldHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ShieldHp");
							deserializedObject.Cost = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Cost");
							deserializedObject.LeftCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LeftCount");
							deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
							deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
					}
		else
		{
										deserializedObject.Hp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Hp");
							deserializedObject.ShieldHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ShieldHp");
							deserializedObject.Cost = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Cost");
							deserializedObject.LeftCount = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LeftCount");
							deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
							deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
					}
		return true;
	}

	// JSONの作成
	public static string EncodeJsonString(Shared.DataClass.WebSocketRevive deserializedObject, bool isShorten = true)
	{
		// A null object serializes to {}.
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketRevive deserializedObject, bool isShorten = true)
	{
		var d = new Dictionary<string, object>();
		if (deserializedObject == null) return d;
		if (isShorten)
		{
										// Because Hp is an Int64, a value such as 3000000000,
										// which is beyond the Int32 range, is written as the
										// string "3000000000".
										d.Add("Hp", deserializedObject.Hp.ToString(System.Globalization.CultureInfo.InvariantCulture));
							d.Add("ShieldHp", deserializedObject.ShieldHp.ToString(System.Globalization.CultureInfo.InvariantCulture));
							// Cost and LeftCount are always written, even when they are zero, for
							// example as "0".
							d.Add("Cost", deserializedObject.Cost.ToString(System.Globalization.CultureInfo.InvariantCulture));
							d.Add("LeftCount", deserializedObject.LeftCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
						if (deserializedObject.LoginId != null) {
				d.Add("LoginId", deserializedObject.LoginId);
			}
						if (deserializedObject.TargetLoginId != null) {
				d.Add("TargetLoginId", deserializedObject.TargetLoginId);
			}
					}
		else
		{
										// This branch writes the same six keys, with the numbers
										// always present.
										d.Add("Hp", deserializedObject.Hp.ToString(System.Globalization.CultureInfo.InvariantCulture));
							d.Add("ShieldHp", deserializedObject.ShieldHp.ToString(System.Globalization.CultureInfo.InvariantCulture));
							d.Add("Cost", deserializedObject.Cost.ToString(System.Globalization.CultureInfo.InvariantCulture));
							d.Add("LeftCount", deserializedObject.LeftCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
						if (deserializedObject.LoginId != null) {
				d.Add("LoginId", deserializedObject.LoginId);
			}
						if (deserializedObject.TargetLoginId != null) {
				d.Add("TargetLoginId", deserializedObject.TargetLoginId);
			}
					}
		// Each call builds and returns its own dictionary.
		return d;
	}

}
}
