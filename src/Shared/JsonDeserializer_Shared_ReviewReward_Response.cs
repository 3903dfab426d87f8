/*
 * Converts a review-reward response between its object form and a MiniJSON dictionary or string.
 * It uses the same two naming modes as the request converter: one-letter keys for the ten fields
 * GetConvertDictionary lists, and full names for the rest. Parsing runs from
 * ParseJsonObject(string) to ParseJsonObject(IDictionary), and encoding runs from EncodeJsonString
 * to EncodeJsonObject. Two enum fields go through ParseEnum on the way in and ToString on the way
 * out. The mission list is handed to the UserMissionInfo converter with the same shorten flag, so
 * nested entries follow the outer naming mode.
 */
#pragma warning disable 0219,0168
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	/// <summary>
	/// レビュー報酬取得の応答のJson値からオブジェクトへの変換・オブジェクトからJson値への変換を行うクラスです
	/// </summary>
	public static class JsonDeserializer_Shared_ReviewReward_Response
	{
		/// <summary>
		/// Unlike the request converters, which return their type's ServiceName, this returns an
		/// empty string.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Short keys are unique only within this class. Here L is RequestLatency and R is
		/// ResponseTimeMs, whereas the request converters use L for LoginId and R for
		/// RequestTimeMs, so a dictionary must be decoded with the converter for its own message
		/// type. ErrorCode and IsUserRegistered have no entry and keep their full names in both
		/// modes.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var result = new System.Collections.Generic.Dictionary<string, string>();

			if (isPropertyToShorten) // If property to shorten... / プロパティ名を短縮変換するとき
			{
				result.Add("ServicePath", "P");
				result.Add("RequestLatency", "L");
				result.Add("ProcessDelayMs", "D");
				result.Add("ProcessTimeMs", "T");
				result.Add("ResponseTimeMs", "R");
				result.Add("NeedUpdateAsset", "U");
				result.Add("BaseErrorCode", "B");
				result.Add("MessageKey", "K");
				result.Add("MessageArg", "A");
				result.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				result.Add("P", "ServicePath");
				result.Add("L", "RequestLatency");
				result.Add("D", "ProcessDelayMs");
				result.Add("T", "ProcessTimeMs");
				result.Add("R", "ResponseTimeMs");
				result.Add("U", "NeedUpdateAsset");
				result.Add("B", "BaseErrorCode");
				result.Add("K", "MessageKey");
				result.Add("A", "MessageArg");
				result.Add("M", "UpdatedMissionInfos");
			}

			return result;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.ReviewReward.Response deserializedObject, bool isShorten = true)
		{
			// Anything that is not a JSON object, including a null result, becomes an empty
			// dictionary and is reported through the false return below.
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary ?? new Dictionary<string, object>();
			// Here false means there was no data at all, for example the text {}. The out value is
			// still a new default response, never null.
			if (d.Count == 0)
			{
				deserializedObject = new Shared.ReviewReward.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Fills a new response field by field from d and returns true unconditionally. Missing or
		/// malformed values are left to BaseJsonDeserializer's ParseValue, ParseEnum and
		/// ParseArray.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.ReviewReward.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.ReviewReward.Response();

			if (isShorten) // If shorten... / 短縮名で変換するとき
			{
				// ErrorCode is read under its full name in both modes, because
				// GetConvertDictionary gives it no short key.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.ReviewReward.ErrorCode>(d, "ErrorCode"); // エラーコード
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P"); // サーバサービスパス
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L"); // リクエストが送信されるまでの遅延
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D"); // サーバー処理の遅延（ミリ秒）
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T"); // サーバー処理が成功した日時
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R"); // レスポンスを返した日時
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U"); // アセットの更新が必要か？
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B"); // ベースのエラーコード
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K"); // プレイヤー向け附加メッセージ用のキー
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A"); // プレイヤー向け附加メッセージの引数
				// The element parser is passed in as a delegate together with isShorten, so each
				// mission entry inside M is parsed with short keys too.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject); // ミッション受注情報が更新されていた場合に返される
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); // ユーザ登録済みフラグ
			}
			else // If property name is as it is ... / プロパティ名のまま変換するとき
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.ReviewReward.ErrorCode>(d, "ErrorCode"); // エラーコード
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath"); // サーバサービスパス
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency"); // リクエストが送信されるまでの遅延
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs"); // サーバー処理の遅延（ミリ秒）
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs"); // サーバー処理が成功した日時
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs"); // レスポンスを返した日時
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset"); // アセットの更新が必要か？
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode"); // ベースのエラーコード
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey"); // プレイヤー向け附加メッセージ用のキー
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg"); // プレイヤー向け附加メッセージの引数
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject); // ミッション受注情報が更新されていた場合に返される
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); // ユーザ登録済みフラグ
			}

			return true;
		}

		public static string EncodeJsonString(Shared.ReviewReward.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A defined enum member is written with ToString() as its member name, not its number.
		/// Numbers and booleans use the invariant culture, so a latency of 250 is always "250" and
		/// false is "False". Dictionary.Add throws on a repeated key, so a new field needs a key
		/// not already used in its branch.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.ReviewReward.Response deserializedObject, bool isShorten = true)
		{
			var result = new System.Collections.Generic.Dictionary<string, object>();
			// A null response yields an empty dictionary, so encoding never dereferences null.
			if (deserializedObject == null) return result;

			if (isShorten) // If string shorten... / 文字列短縮するとき
			{
				result.Add("ErrorCode", deserializedObject.ErrorCode.ToString()); // エラーコード
				// String fields are added only when non-null, so a null ServicePath, MessageKey or
				// MessageArg produces no key at all.
				if(deserializedObject.ServicePath != null) result.Add("P",deserializedObject.ServicePath); // サーバサービスパス
				result.Add("L",deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture)); // リクエストが送信されるまでの遅延
				result.Add("D",deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // サーバー処理の遅延（ミリ秒）
				result.Add("T",deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // サーバー処理が成功した日時
				result.Add("R",deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // レスポンスを返した日時
				result.Add("U",deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture)); // アセットの更新が必要か？
				result.Add("B", deserializedObject.BaseErrorCode.ToString()); // ベースのエラーコード
				if(deserializedObject.MessageKey != null) result.Add("K",deserializedObject.MessageKey); // プレイヤー向け附加メッセージ用のキー
				if(deserializedObject.MessageArg != null) result.Add("A",deserializedObject.MessageArg); // プレイヤー向け附加メッセージの引数
				// M is added without a null check, so the key is present in every encoded
				// response. Its value is whatever EncodeArray returns for the list, with each
				// element encoded by the UserMissionInfo converter in the same naming mode.
				result.Add("M",BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)); // ミッション受注情報が更新されていた場合に返される
				result.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture)); // ユーザ登録済みフラグ
			}
			else // If string no shorten... / 文字列短縮しないとき
			{
				result.Add("ErrorCode", deserializedObject.ErrorCode.ToString()); // エラーコード
				if(deserializedObject.ServicePath != null) result.Add("ServicePath",deserializedObject.ServicePath); // サーバサービスパス
				result.Add("RequestLatency",deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture)); // リクエストが送信されるまでの遅延
				result.Add("ProcessDelayMs",deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // サーバー処理の遅延（ミリ秒）
				result.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // サーバー処理が成功した日時
				result.Add("ResponseTimeMs",deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // レスポンスを返した日時
				result.Add("NeedUpdateAsset",deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture)); // アセットの更新が必要か？
				result.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString()); // ベースのエラーコード
				if(deserializedObject.MessageKey != null) result.Add("MessageKey",deserializedObject.MessageKey); // プレイヤー向け附加メッセージ用のキー
				if(deserializedObject.MessageArg != null) result.Add("MessageArg",deserializedObject.MessageArg); // プレイヤー向け附加メッセージの引数
				// The full-name branch passes isShorten (false here) to the element encoder as
				// well, so nested mission entries also get full property names.
				result.Add("UpdatedMissionInfos",BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)); // ミッション受注情報が更新されていた場合に返される
				result.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture)); // ユーザ登録済みフラグ
			}

			return result;
		}
	}
}
