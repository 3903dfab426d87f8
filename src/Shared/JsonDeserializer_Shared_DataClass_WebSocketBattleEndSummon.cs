/*
 * Reads and writes WebSocketBattleEndSummon messages as JSON, using MiniJSON for text and
 * BaseJsonDeserializer for single keys. The string parser rejects non-object or empty input and
 * otherwise delegates to the dictionary overload. That overload fills a new instance, including
 * the nested BattleReward through its own converter. On encoding, value fields such as
 * TriggerExist are always present as invariant-culture strings, while reference fields are
 * included only when non-null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
public static class JsonDeserializer_Shared_DataClass_WebSocketBattleEndSummon
{

	public static string GetServiceName()
	{
		return string.Empty;
	}
	public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	{
		// The map never receives entries, so both settings of isPropertyToShorten return an empty
		// dictionary.
		var convertDictionary = new Dictionary<string, string>();
		if (isPropertyToShorten)
		{
		}
		return convertDictionary;
	}

	// JSONObjectの展開
	public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketBattleEndSummon deserializedObject, bool isShorten = true)
	{
		// Text that decodes to a non-object value leaves d null after the cast.
		var d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
		// Null or empty input returns false with a new default instance in the out parameter.
		if (d == null || d.Count == 0) {
			deserializedObject = new Shared.DataClass.WebSocketBattleEndSummon();
			return false;
		}
		return ParseJsonObject(d, out deserializedObject, isShorten);
	}
	public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.DataClass.WebSocketBattleEndSummon deserializedObject, bool isShorten = true)
	{
		// The method reaches true unconditionally, so an empty dictionary handed in directly is
		// still treated as a successful parse.
		deserializedObject = new Shared.DataClass.WebSocketBattleEndSummon();
		// The two branches read the same keys, so the only effect of isShorten is on the nested
		// BattleReward parse.
		if (isShorten)
		{
										deserializedObject.Type = BaseJsonDeserializer.ParseEnum<BattleResultType>(d, "Type");
							deserializedObject.BattleReward = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleReward>(d, "BattleReward", isShorten,JsonDeserializer_Shared_DataClass_BattleReward.ParseJsonObject);
							// TriggerExist is read with the Boolean overload of ParseValue, so how
							// a missing key resolves is up to that helper.
							deserializedObject.TriggerExist = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "TriggerExist");
							deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
							deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
					}
		else
		{
										deserializedObject.Type = BaseJsonDeserializer.ParseEnum<BattleResultType>(d, "Type");
							deserializedObject.BattleReward = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleReward>(d, "BattleReward", isShorten,JsonDeserializer_Shared_DataClass_BattleReward.ParseJsonObject);
							deserializedObject.TriggerExist = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "TriggerExist");
							deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
							deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetLoginId");
					}
		return true;
	}

	// JSONの作成
	public static string EncodeJsonString(Shared.DataClass.WebSocketBattleEndSummon deserializedObject, bool isShorten = true)
	{
		// Serializes the dictionary from EncodeJsonObject, so a null object yields {}.
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}
	public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketBattleEndSummon deserializedObject, bool isShorten = true)
	{
		var d = new Dictionary<string, object>();
		// A null object produces an empty dictionary rather than an exception.
		if (deserializedObject == null) return d;
		if (isShorten)
		{
										d.Add("Type", deserializedObject.Type.ToString());
						if (deserializedObject.BattleReward != null) {
			d.Add("BattleReward", JsonDeserializer_Shared_DataClass_BattleReward.EncodeJsonObject(deserializedObject.BattleReward, isShorten));
			}
							// bool.ToString with the invariant culture gives True or False, so the
							// JSON carries the quoted text "True" rather than a JSON boolean.
							d.Add("TriggerExist", deserializedObject.TriggerExist.ToString(System.Globalization.CultureInfo.InvariantCulture));
						if (deserializedObject.LoginId != null) {
				d.Add("LoginId", deserializedObject.LoginId);
			}
						if (deserializedObject.TargetLoginId != null) {
				d.Add("TargetLoginId", deserializedObject.TargetLoginId);
			}
					}
		else
		{
										// This branch adds the same keys as the one above and also
										// writes TriggerExist unconditionally.
										d.Add("Type", deserializedObject.Type.ToString());
						if (deserializedObject.BattleReward != null) {
			d.Add("BattleReward", JsonDeserializer_Shared_DataClass_BattleReward.EncodeJsonObject(deserializedObject.BattleReward, isShorten));
			}
							d.Add("TriggerExist", deserializedObject.TriggerExist.ToString(System.Globalization.CultureInfo.InvariantCulture));
						if (deserializedObject.LoginId != null) {
				d.Add("LoginId", deserializedObject.LoginId);
			}
						if (deserializedObject.TargetLoginId != null) {
				d.Add("TargetLoginId", deserializedObject.TargetLoginId);
			}
					}
		// Each call builds its own dictionary, so nothing is shared between encodings.
		return d;
	}

}
}
