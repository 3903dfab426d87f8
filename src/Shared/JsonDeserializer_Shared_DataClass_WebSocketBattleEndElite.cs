/*
 * Converts WebSocketBattleEndElite messages between JSON text and objects, using MiniJSON for the
 * text and BaseJsonDeserializer to read individual keys. The string parser turns the text into a
 * dictionary and passes it to the dictionary overload. That overload fills a new instance field by
 * field and hands BattleReward and NextBattleHost to their own converters. Encoding runs the other
 * way: EncodeJsonObject builds a key/value dictionary, recursing into the same nested converters,
 * and EncodeJsonString serializes it. The isShorten flag is passed on to the nested converters in
 * both directions.
 */
using System;
using System.Collections.Generic;
using Shared.DataClass;

namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_WebSocketBattleEndElite
{

	public static string GetServiceName()
	{
		return string.Empty;
	}
	public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
		// Each call builds a new map, and the isPropertyToShorten branch adds nothing, so either
		// flag value returns an empty dictionary.
		var convertDictionary = new Dictionary<string, string>();
		if (isPropertyToShorten)
		{
		}
		return convertDictionary;
	}

	// JSONObjectの展開
	public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketBattleEndElite deserializedObject, bool isShorten = true)
	{
		// If the text is a JSON array, a scalar or null, the cast fails and d is null, which the
		// next check treats as a failed parse.
		var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
		// An empty object such as {} also returns false, but the out value is still a new default
		// instance and never null.
		if (d == null || d.Count == 0) {
			deserializedObject = new Shared.DataClass.WebSocketBattleEndElite();
			return false;
		}
		return ParseJsonObject(d, out deserializedObject, isShorten);
	}
	public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.WebSocketBattleEndElite deserializedObject, bool isShorten = true)
	{
		// Once execution gets here the method always returns true, because the empty-input check
		// exists only in the string overload.
		deserializedObject = new Shared.DataClass.WebSocketBattleEndElite();
		// Both branches read the same keys, so the flag matters here only as the value passed on
		// to the nested ParseClass calls.
		if (isShorten)
		{
										deserializedObject.Type = BaseJsonDeserializer.ParseEnum<BattleResultType>(d, "Type");
							// ParseClass is given the nested converter's dictionary overload as a
							// delegate, along with isShorten, so nested objects are parsed the
							// same way.
							deserializedObject.BattleReward = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleReward>(d, "BattleReward", isShorten,JsonDeserializer_Shared_DataClass_BattleReward.ParseJsonObject);
							deserializedObject.NextBattleHost = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>(d, "NextBattleHost", isShorten,JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
							deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
							deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
					}
		else
		{
										deserializedObject.Type = BaseJsonDeserializer.ParseEnum<BattleResultType>(d, "Type");
							deserializedObject.BattleReward = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleReward>(d, "BattleReward", isShorten,JsonDeserializer_Shared_DataClass_BattleReward.ParseJsonObject);
							deserializedObject.NextBattleHost = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>(d, "NextBattleHost", isShorten,JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
							deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
							deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
					}
		return true;
	}

	// JSONの作成
	public static string EncodeJsonString(Shared.DataClass.WebSocketBattleEndElite deserializedObject, bool isShorten = true)
	{
		// Nested objects arrive as nested dictionaries from EncodeJsonObject, so a single
		// Serialize call writes the whole tree.
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketBattleEndElite deserializedObject, bool isShorten = true)
	{
		var d = new Dictionary<string, object>();
		// A null object gives an empty dictionary instead of throwing, and EncodeJsonString then
		// returns {}.
		if (deserializedObject == null) return d;
		if (isShorten)
		{
										// Type is always written, as the enum member's name from
										// ToString. A value that matches no defined member would
										// appear as its number.
										d.Add("Type", deserializedObject.Type.ToString());
						// Reference fields are added only when they are non-null, so a null
						// BattleReward drops the key rather than writing a JSON null.
						if (deserializedObject.BattleReward != null) {
			d.Add("BattleReward", JsonDeserializer_Shared_DataClass_BattleReward.EncodeJsonObject(deserializedObject.BattleReward, isShorten));
			}
						if (deserializedObject.NextBattleHost != null) {
			d.Add("NextBattleHost", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.NextBattleHost, isShorten));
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
										// This branch writes the same keys in the same order as
										// the one above, and again isShorten is only passed on to
										// the nested encoders.
										d.Add("Type", deserializedObject.Type.ToString());
						if (deserializedObject.BattleReward != null) {
			d.Add("BattleReward", JsonDeserializer_Shared_DataClass_BattleReward.EncodeJsonObject(deserializedObject.BattleReward, isShorten));
			}
						if (deserializedObject.NextBattleHost != null) {
			d.Add("NextBattleHost", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.NextBattleHost, isShorten));
			}
						if (deserializedObject.LoginId != null) {
				d.Add("LoginId", deserializedObject.LoginId);
			}
						if (deserializedObject.TargetLoginId != null) {
				d.Add("TargetLoginId", deserializedObject.TargetLoginId);
			}
					}
		// Every call returns a newly built dictionary, so a caller can change it without affecting
		// later results.
		return d;
	}

}
}
