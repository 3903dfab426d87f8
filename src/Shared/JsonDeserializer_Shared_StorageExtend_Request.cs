/*
 * Converts the storage-extend request between its class form and a JSON dictionary or string, in
 * either a shortened-key or a full-name form chosen by isShorten. ParseJsonObject(string) decodes
 * text with MiniJSON and hands the dictionary to the IDictionary overload, which copies each value
 * into a fresh Request through BaseJsonDeserializer.ParseValue. EncodeJsonObject goes the other
 * way, and EncodeJsonString passes its result to MiniJSON. GetConvertDictionary holds the same
 * short-to-full key pairs that the parse and encode branches hard-code. The two sides must be kept
 * in step by hand.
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
	public static class JsonDeserializer_Shared_StorageExtend_Request {

		/// <summary>サービス名称を取得する</summary>
		/// <returns>処理クラスのサービス名称</returns>
		public static string GetServiceName()
		{
			// The name comes from the Request type itself, so it is not stored in this converter.
			return Shared.StorageExtend.Request.ServiceName;
		}

		/// <summary>
		/// デシリアライズ時に短縮名称と正式名称の変換を行う
		/// </summary>
		/// <param name="isPropertyToShorten">true:正式名称→短縮名/flase:短縮名→正式名称</param>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// Only four of the request's six fields are listed. ProcessTimeMs and IsUserRegistered
			// have no short form and keep their full names in both modes, as the parse and encode
			// branches also show.
			Dictionary<string, string> replaceDictionary = new Dictionary<string, string>();
			// true maps full name to letter, for example "LoginId" to "L"; false maps letter to
			// full name, for example "L" to "LoginId".
			if (isPropertyToShorten) {
				replaceDictionary.Add("RequestTimeMs", "R"); // [共通]リクエスト発行時間:UnixTimeStamp(ミリ秒)
				replaceDictionary.Add("VersionTimeMs", "V"); // [共通]クライアント保有データのバージョン情報:UnixTimeStamp(ミリ秒)
				replaceDictionary.Add("LoginId", "L"); // [共通]ログインID
				replaceDictionary.Add("SessionId", "S"); // [共通]セッションID
			}
			else {
				replaceDictionary.Add("R", "RequestTimeMs"); // [共通]リクエスト発行時間:UnixTimeStamp(ミリ秒)
				replaceDictionary.Add("V", "VersionTimeMs"); // [共通]クライアント保有データのバージョン情報:UnixTimeStamp(ミリ秒)
				replaceDictionary.Add("L", "LoginId"); // [共通]ログインID
				replaceDictionary.Add("S", "SessionId"); // [共通]セッションID
			}
			// A new dictionary is built on every call, so a caller may change it without affecting
			// later calls.
			return replaceDictionary;
		}

		/// <summary>JSON文字列を出力クラスにデシリアライズ</summary>
		/// <manual>制作者向けのデシリアライズメソッド</manual>
		/// <param name="jsonString">JSON文字列</param>
		/// <param name="isShorten">JSON文字列が短縮式かどうかの指定</param>
		/// <returns>出力クラス</returns>
		public static bool ParseJsonObject(string jsonString, out Shared.StorageExtend.Request deserializedObject, bool isShorten = true)
		{
			// The "as" cast turns any top-level JSON that is not an object, such as an array or a
			// scalar, into null.
			IDictionary dictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (dictionary == null || dictionary.Count == 0) {
				// The out value is set to a default Request even on failure, so callers always get
				// a non-null object and must check the return value.
				deserializedObject = new Shared.StorageExtend.Request();
				return false;
			}
			return ParseJsonObject(dictionary, out deserializedObject, isShorten);
		}

		/// <summary>ディクショナリー形式を出力クラスにデシリアライズ</summary>
		/// <manual>制作者向けのデシリアライズメソッド</manual>
		/// <param name="d">ディクショナリー形式</param>
		/// <param name="isShorten">ディクショナリー形式が短縮式かどうかの指定</param>
		/// <returns>出力クラス</returns>
		public static bool ParseJsonObject(IDictionary d, out Shared.StorageExtend.Request deserializedObject, bool isShorten = true)
		{
			// The object is created before branching, so every field not found by ParseValue keeps
			// whatever ParseValue returns for a missing key.
			deserializedObject = new Shared.StorageExtend.Request();
			if (isShorten) { // JSON文字列が短縮系
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R"); // [共通]リクエスト発行時間:UnixTimeStamp(ミリ秒)
				// ProcessTimeMs is read under its full name even in the shortened branch, because
				// it has no letter in GetConvertDictionary.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs"); // ()保管所拡張に掛かった時間:UnixTimeStamp(ミリ秒)
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V"); // [共通]クライアント保有データのバージョン情報:UnixTimeStamp(ミリ秒)
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L"); // [共通]ログインID
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S"); // [共通]セッションID
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); // ()ユーザ登録済みフラグ
			}
			else { // JSON文字列が正式名称系
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs"); // [共通]リクエスト発行時間:UnixTimeStamp(ミリ秒)
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs"); // ()保管所拡張に掛かった時間:UnixTimeStamp(ミリ秒)
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs"); // [共通]クライアント保有データのバージョン情報:UnixTimeStamp(ミリ秒)
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId"); // [共通]ログインID
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId"); // [共通]セッションID
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); // ()ユーザ登録済みフラグ
			}
			// The method always returns true. It does not check whether any expected key was
			// present, so an object with unrelated keys still yields true.
			return true;
		}

		/// <summary>出力クラスをJSON文字列にシリアライズ</summary>
		/// <manual>制作者向けのシリアライズメソッド</manual>
		/// <param name="instance">出力クラス</param>
		/// <param name="isShorten">短縮形式にするかどうか</param>
		/// <returns>JSON文字列</returns>
		public static string EncodeJsonString(Shared.StorageExtend.Request deserializedObject, bool isShorten = true)
		{
			// The shortened and full forms differ only in key names; the values are encoded the
			// same way in both.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>出力クラスをディクショナリー形式にシリアライズ</summary>
		/// <manual>制作者向けのシリアライズメソッド</manual>
		/// <param name="instance">出力クラス</param>
		/// <param name="isShorten">短縮形式にするかどうか</param>
		/// <returns>ディクショナリー形式</returns>
		public static Dictionary<string, System.Object> EncodeJsonObject(Shared.StorageExtend.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, System.Object> d = new Dictionary<string, System.Object>();
			// A null request becomes an empty dictionary, which serializes to "{}".
			// ParseJsonObject(string) rejects that with false, so null does not survive a round
			// trip as a populated object.
			if (deserializedObject == null) {
				return d;
			}

			if (isShorten) {
				// Numbers are written as invariant-culture strings, not JSON numbers; for example,
				// a RequestTimeMs of 1700000000000 becomes "1700000000000" whatever the current
				// culture.
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture)); // [共通]リクエスト発行時間:UnixTimeStamp(ミリ秒)
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); // ()保管所拡張に掛かった時間:UnixTimeStamp(ミリ秒)
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture)); // [共通]クライアント保有データのバージョン情報:UnixTimeStamp(ミリ秒)
				// Null strings are left out instead of being written as null, so the key is absent
				// in the output.
				if (deserializedObject.LoginId != null){
					d.Add("L", deserializedObject.LoginId); // [共通]ログインID
				}
				if (deserializedObject.SessionId != null){
					d.Add("S", deserializedObject.SessionId); // [共通]セッションID
				}
				// bool.ToString writes "True" or "False" with a capital letter, as a string rather
				// than a JSON boolean.
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); // ()ユーザ登録済みフラグ
			}
			else {
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture)); // [共通]リクエスト発行時間:UnixTimeStamp(ミリ秒)
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture)); // ()保管所拡張に掛かった時間:UnixTimeStamp(ミリ秒)
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture)); // [共通]クライアント保有データのバージョン情報:UnixTimeStamp(ミリ秒)
				if (deserializedObject.LoginId != null){
					d.Add("LoginId", deserializedObject.LoginId); // [共通]ログインID
				}
				if (deserializedObject.SessionId != null){
					d.Add("SessionId", deserializedObject.SessionId); // [共通]セッションID
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture)); // ()ユーザ登録済みフラグ
			}
			return d;
		}

	} // class
} // namespace
