/*
 * Converts the storage-remove response between its class form and a JSON dictionary or string,
 * with short or full key names chosen by isShorten. The string overload of ParseJsonObject decodes
 * text with MiniJSON and passes the dictionary to the IDictionary overload. That overload fills a
 * fresh Response field by field through BaseJsonDeserializer's ParseValue, ParseEnum and
 * ParseArray. The three list fields are handed to the element types' own converters, and the same
 * isShorten flag is passed down to them. EncodeJsonObject mirrors the parse path with EncodeArray
 * and string conversions, and EncodeJsonString serializes its result. The key pairs in
 * GetConvertDictionary and the hard-coded keys in both branches must match.
 */
using Shared.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace Shared {
	/// <summary>
	/// 形変換クラス
	/// </summary>
	public static class JsonDeserializer_Shared_StorageRemove_Response {

		/// <summary>サービス名称を取得する</summary>
		/// <returns>処理クラスのサービス名称</returns>
		public static string GetServiceName()
		{
			// An empty name is returned here, unlike the request converter, which reads a name
			// from its type.
			return string.Empty;
		}

		/// <summary>
		/// デシリアライズ時に短縮名称と正式名称の変換を行う
		/// </summary>
		/// <param name="isPropertyToShorten">true:正式名称→短縮名/flase:短縮名→正式名称</param>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// Ten of the fifteen response fields have letters. ErrorCode, UserCardStorageInfos,
			// AddedUserCardInfos, CardStorageAddedCount and IsUserRegistered keep their full names
			// in both modes.
			Dictionary<string, string> replaceDictionary = new Dictionary<string, string>();
			if (isPropertyToShorten) {
				// The letters are only unique within this response. "L" and "R" mean LoginId and
				// RequestTimeMs in the storage-extend request, so shortened JSON can only be read
				// with the converter it was written for.
				replaceDictionary.Add("ServicePath", "P"); // [共通]処理対象サービスパス
				replaceDictionary.Add("RequestLatency", "L"); // [カスタム] リクエストの移動時間[ラグ]:ms
				replaceDictionary.Add("ProcessDelayMs", "D"); // [カスタム] 処理が引っかかって待たされた時間[処理開始前の遅延]:ms
				replaceDictionary.Add("ProcessTimeMs", "T"); // [カスタム] 処理に掛かった時間:ms
				replaceDictionary.Add("ResponseTimeMs", "R"); // [カスタム] 応答処理も含めた処理に掛かった時間:ms
				replaceDictionary.Add("NeedUpdateAsset", "U"); // [カスタム] 登録済みアセットとのバージョン不整合 or 未登録アセット参照有りでアセット情報の更新が必要
				replaceDictionary.Add("BaseErrorCode", "B"); // [共通]共通エラーコード
				replaceDictionary.Add("MessageKey", "K"); // [共通]メッセージ情報(キー)
				replaceDictionary.Add("MessageArg", "A"); // [共通]メッセージ情報(埋込引数)
				replaceDictionary.Add("UpdatedMissionInfos", "M"); // [グループ]ミッション更新情報のリスト
			}
			else {
				replaceDictionary.Add("P", "ServicePath"); // [共通]処理対象サービスパス
				replaceDictionary.Add("L", "RequestLatency"); // [カスタム] リクエストの移動時間[ラグ]:ms
				replaceDictionary.Add("D", "ProcessDelayMs"); // [カスタム] 処理が引っかかって待たされた時間[処理開始前の遅延]:ms
				replaceDictionary.Add("T", "ProcessTimeMs"); // [カスタム] 処理に掛かった時間:ms
				replaceDictionary.Add("R", "ResponseTimeMs"); // [カスタム] 応答処理も含めた処理に掛かった時間:ms
				replaceDictionary.Add("U", "NeedUpdateAsset"); // [カスタム] 登録済みアセットとのバージョン不整合 or 未登録アセット参照有りでアセット情報の更新が必要
				replaceDictionary.Add("B", "BaseErrorCode"); // [共通]共通エラーコード
				replaceDictionary.Add("K", "MessageKey"); // [共通]メッセージ情報(キー)
				replaceDictionary.Add("A", "MessageArg"); // [共通]メッセージ情報(埋込引数)
				replaceDictionary.Add("M", "UpdatedMissionInfos"); // [グループ]ミッション更新情報のリスト
			}
			return replaceDictionary;
		}

		/// <summary>JSON文字列を出力クラスにデシリアライズ</summary>
		/// <manual>制作者向けのデシリアライズメソッド</manual>
		/// <param name="jsonString">JSON文字列</param>
		/// <param name="isShorten">JSON文字列が短縮式かどうかの指定</param>
		/// <returns>出力クラス</returns>
		public static bool ParseJsonObject(string jsonString, out Shared.StorageRemove.Response deserializedObject, bool isShorten = true)
		{
			// A top-level JSON value that is not an object becomes null through the "as" cast and
			// is then treated like an empty object.
			IDictionary dictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (dictionary == null || dictionary.Count == 0) {
				// Even on failure the out value is a new default Response, never null, so the bool
				// result is the only failure signal.
				deserializedObject = new Shared.StorageRemove.Response();
				return false;
			}
			return ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		/// <summary>ディクショナリー形式を出力クラスにデシリアライズ</summary>
		/// <manual>制作者向けのデシリアライズメソッド</manual>
		/// <param name="d">ディクショナリー形式</param>
		/// <param name="isShorten">ディクショナリー形式が短縮式かどうかの指定</param>
		/// <returns>出力クラス</returns>
		public static bool ParseJsonObject(IDictionary d, out Shared.StorageRemove.Response deserializedObject, bool isShorten = true)
		{
			// The out object is created first, so any field whose key is missing gets whatever the
			// BaseJsonDeserializer helper returns for an absent key.
			deserializedObject = new Shared.StorageRemove.Response();
			if (isShorten) { // JSON文字列が短縮系
				// ErrorCode is read under its full name in both branches, since it has no short
				// letter.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.StorageRemove.ErrorCode>(d, "ErrorCode"); // ()処理状態
				// isShorten is passed to ParseArray along with each element converter's
				// ParseJsonObject. Nested card storage entries must therefore use the same naming
				// mode as the outer object.
				deserializedObject.UserCardStorageInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardStorageInfo>(d, "UserCardStorageInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.ParseJsonObject); // ()更新が発生したユーザーカード保管所情報
				deserializedObject.AddedUserCardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "AddedUserCardInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject); // ()保管解除して追加したカード情報(カードNoはユーザーカードストック対象)
				// CardStorageAddedCount is read as a separate int. Nothing here checks it against
				// the length of AddedUserCardInfos.
				deserializedObject.CardStorageAddedCount = BaseJsonDeserializer.ParseValue<int>(d, "CardStorageAddedCount"); // ()保管解除して追加したカードの数
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P"); // [共通]処理対象サービスパス
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L"); // [カスタム] リクエストの移動時間[ラグ]:ms
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D"); // [カスタム] 処理が引っかかって待たされた時間[処理開始前の遅延]:ms
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T"); // [カスタム] 処理に掛かった時間:ms
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R"); // [カスタム] 応答処理も含めた処理に掛かった時間:ms
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U"); // [カスタム] 登録済みアセットとのバージョン不整合 or 未登録アセット参照有りでアセット情報の更新が必要
				// BaseErrorCode is parsed into the shared BaseSocketItem enum under the letter
				// "B". ErrorCode above uses the StorageRemove-specific enum.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B"); // [共通]共通エラーコード
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K"); // [共通]メッセージ情報(キー)
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A"); // [共通]メッセージ情報(埋込引数)
				// Mission updates use the short key "M" here but "UpdatedMissionInfos" in the full
				// branch, and each element is read by the UserMissionInfo converter in the same
				// mode.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject); // [グループ]ミッション更新情報のリスト
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); // ()ユーザ登録済みフラグ
			}
			else { // JSON文字列が正式名称系
				// The full-name branch reads the same fields in the same order; only the keys
				// change, matching GetConvertDictionary(false).
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.StorageRemove.ErrorCode>(d, "ErrorCode"); // ()処理状態
				deserializedObject.UserCardStorageInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardStorageInfo>(d, "UserCardStorageInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.ParseJsonObject); // ()更新が発生したユーザーカード保管所情報
				deserializedObject.AddedUserCardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "AddedUserCardInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject); // ()保管解除して追加したカード情報(カードNoはユーザーカードストック対象)
				deserializedObject.CardStorageAddedCount = BaseJsonDeserializer.ParseValue<int>(d, "CardStorageAddedCount"); // ()保管解除して追加したカードの数
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath"); // [共通]処理対象サービスパス
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency"); // [カスタム] リクエストの移動時間[ラグ]:ms
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs"); // [カスタム] 処理が引っかかって待たされた時間[処理開始前の遅延]:ms
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs"); // [カスタム] 処理に掛かった時間:ms
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs"); // [カスタム] 応答処理も含めた処理に掛かった時間:ms
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset"); // [カスタム] 登録済みアセットとのバージョン不整合 or 未登録アセット参照有りでアセット情報の更新が必要
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode"); // [共通]共通エラーコード
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey"); // [共通]メッセージ情報(キー)
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg"); // [共通]メッセージ情報(埋込引数)
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject); // [グループ]ミッション更新情報のリスト
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); // ()ユーザ登録済みフラグ
			}
			// The method always returns true, even when none of the expected keys is present.
			return true;
		}

		/// <summary>出力クラスをJSON文字列にシリアライズ</summary>
		/// <manual>制作者向けのシリアライズメソッド</manual>
		/// <param name="instance">出力クラス</param>
		/// <param name="isShorten">短縮形式にするかどうか</param>
		/// <returns>JSON文字列</returns>
		public static string EncodeJsonString(Shared.StorageRemove.Response deserializedObject, bool isShorten = true)
		{
			// The dictionary from EncodeJsonObject is serialized unchanged, so strings, nested
			// lists and enum names appear in the JSON as built there.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>出力クラスをディクショナリー形式にシリアライズ</summary>
		/// <manual>制作者向けのシリアライズメソッド</manual>
		/// <param name="instance">出力クラス</param>
		/// <param name="isShorten">短縮形式にするかどうか</param>
		/// <returns>ディクショナリー形式</returns>
		public static Dictionary<string, System.Object> EncodeJsonObject(Shared.StorageRemove.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, System.Object> d = new Dictionary<string, System.Object>();
			if (deserializedObject == null) {
				// A null response gives an empty dictionary, which serializes to "{}".
				// ParseJsonObject(string) then returns false for it.
				return d;
			}

			if (isShorten) {
				// Enum values are written with ToString(), which gives the member name for a
				// defined value. ParseEnum on the reading side receives that name string.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString()); // ()処理状態
				// Lists are encoded by EncodeArray, which uses the element converter's
				// EncodeJsonObject with the same isShorten. Nested dictionaries therefore follow
				// the outer key style.
				d.Add("UserCardStorageInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardStorageInfo>(deserializedObject.UserCardStorageInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.EncodeJsonObject)); // ()更新が発生したユーザーカード保管所情報
				d.Add("AddedUserCardInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardInfo>(deserializedObject.AddedUserCardInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject)); // ()保管解除して追加したカード情報(カードNoはユーザーカードストック対象)
				// The count is written as an invariant-culture string; for example, 3 becomes "3".
				d.Add("CardStorageAddedCount", deserializedObject.CardStorageAddedCount.ToString(CultureInfo.InvariantCulture)); // ()保管解除して追加したカードの数
				// ServicePath, MessageKey and MessageArg are the only fields skipped when null.
				// Every other key is always present in the output.
				if (deserializedObject.ServicePath != null){
					d.Add("P", deserializedObject.ServicePath); // [共通]処理対象サービスパス
				}
				// Each timing value is a long written as a string; for example, a RequestLatency
				// of 42 becomes "L": "42" in the shortened form.
				d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture)); // [カスタム] リクエストの移動時間[ラグ]:ms
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture)); // [カスタム] 処理が引っかかって待たされた時間[処理開始前の遅延]:ms
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); // [カスタム] 処理に掛かった時間:ms
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture)); // [カスタム] 応答処理も含めた処理に掛かった時間:ms
				// The flag is written as "True" or "False", as a string rather than a JSON
				// boolean.
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture)); // [カスタム] 登録済みアセットとのバージョン不整合 or 未登録アセット参照有りでアセット情報の更新が必要
				// BaseErrorCode is written as its enum name under "B", the same key
				// ParseJsonObject reads it from.
				d.Add("B", deserializedObject.BaseErrorCode.ToString()); // [共通]共通エラーコード
				if (deserializedObject.MessageKey != null){
					d.Add("K", deserializedObject.MessageKey); // [共通]メッセージ情報(キー)
				}
				if (deserializedObject.MessageArg != null){
					d.Add("A", deserializedObject.MessageArg); // [共通]メッセージ情報(埋込引数)
				}
				// The mission list is added on every call, with no null check here. Its handling
				// of a null list is left to EncodeArray.
				d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)); // [グループ]ミッション更新情報のリスト
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); // ()ユーザ登録済みフラグ
			}
			else {
				// The full-name branch adds the same keys in the same order as the shortened one.
				// Because Dictionary.Add throws on a duplicate key, each key may appear only once
				// per branch.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString()); // ()処理状態
				d.Add("UserCardStorageInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardStorageInfo>(deserializedObject.UserCardStorageInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardStorageInfo.EncodeJsonObject)); // ()更新が発生したユーザーカード保管所情報
				d.Add("AddedUserCardInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardInfo>(deserializedObject.AddedUserCardInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject)); // ()保管解除して追加したカード情報(カードNoはユーザーカードストック対象)
				d.Add("CardStorageAddedCount", deserializedObject.CardStorageAddedCount.ToString(CultureInfo.InvariantCulture)); // ()保管解除して追加したカードの数
				if (deserializedObject.ServicePath != null){
					d.Add("ServicePath", deserializedObject.ServicePath); // [共通]処理対象サービスパス
				}
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture)); // [カスタム] リクエストの移動時間[ラグ]:ms
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture)); // [カスタム] 処理が引っかかって待たされた時間[処理開始前の遅延]:ms
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); // [カスタム] 処理に掛かった時間:ms
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture)); // [カスタム] 応答処理も含めた処理に掛かった時間:ms
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture)); // [カスタム] 登録済みアセットとのバージョン不整合 or 未登録アセット参照有りでアセット情報の更新が必要
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString()); // [共通]共通エラーコード
				if (deserializedObject.MessageKey != null){
					d.Add("MessageKey", deserializedObject.MessageKey); // [共通]メッセージ情報(キー)
				}
				if (deserializedObject.MessageArg != null){
					d.Add("MessageArg", deserializedObject.MessageArg); // [共通]メッセージ情報(埋込引数)
				}
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)); // [グループ]ミッション更新情報のリスト
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); // ()ユーザ登録済みフラグ
			}
			// Values in the returned dictionary are strings or the objects EncodeArray returns,
			// ready for MiniJSON.Json.Serialize or for embedding in a parent dictionary.
			return d;
		}

	} // class
} // namespace
