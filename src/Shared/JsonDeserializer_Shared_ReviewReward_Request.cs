/*
 * Converts a review-reward request between its object form and a MiniJSON dictionary or string, in
 * either of two key naming modes. When the shorten flag is true, four fields travel under
 * one-letter keys, the pairs GetConvertDictionary lists, and the rest keep their property names.
 * When it is false, every key is the full property name. ParseJsonObject(string) deserializes text
 * and passes a non-empty dictionary to ParseJsonObject(IDictionary), while EncodeJsonString wraps
 * EncodeJsonObject. A round trip only lines up when both sides pass the same flag.
 */
#pragma warning disable 0219,0168
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	/// <summary>
	/// レビュー報酬取得要求のJson値からオブジェクトへの変換・オブジェクトからJson値への変換を行うクラスです
	/// </summary>
	public static class JsonDeserializer_Shared_ReviewReward_Request
	{
		public static string GetServiceName()
		{
			return Shared.ReviewReward.Request.ServiceName;
		}

		/// <summary>
		/// Builds a new lookup on each call. With true it maps property name to short key (LoginId
		/// to L); with false it maps the reverse (L to LoginId), so the same four pairs serve both
		/// directions. Only these four fields are shortened, which is why Reviewed, ProcessTimeMs
		/// and IsUserRegistered keep their full names inside the shortened branches below.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var result = new System.Collections.Generic.Dictionary<string, string>();

			if (isPropertyToShorten) // If property to shorten... / プロパティ名を短縮変換するとき
			{
				result.Add("RequestTimeMs", "R");
				result.Add("VersionTimeMs", "V");
				result.Add("LoginId", "L");
				result.Add("SessionId", "S");
			}
			else
			{
				result.Add("R", "RequestTimeMs");
				result.Add("V", "VersionTimeMs");
				result.Add("L", "LoginId");
				result.Add("S", "SessionId");
			}

			return result;
		}

		public static bool ParseJsonObject(string jsonString, out Shared.ReviewReward.Request deserializedObject, bool isShorten = true)
		{
			// A null or non-object result, such as a top-level JSON array, fails the as-cast and
			// is replaced by an empty dictionary, so the count check below handles every unusable
			// input the same way.
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary ?? new Dictionary<string, object>();
			// Empty input, including the text {}, yields false with a default-constructed request
			// rather than a null out value, so callers must check the return value, not the
			// object.
			if (d.Count == 0)
			{
				deserializedObject = new Shared.ReviewReward.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true for any dictionary, even one with none of the expected keys, so a false
		/// result only comes from the string overload. What a missing or mistyped key yields is
		/// left to BaseJsonDeserializer.ParseValue.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.ReviewReward.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.ReviewReward.Request();

			if (isShorten) // If shorten... / 短縮名で変換するとき
			{
				// Reviewed has no short form, so it is read under its full name in both branches.
				deserializedObject.Reviewed = BaseJsonDeserializer.ParseValue<bool>(d, "Reviewed"); // レビュー済みフラグ
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R"); // リクエスト送信日時
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs"); // 処理日時
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V"); // バージョン更新日時
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L"); // ログインID
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S"); // セッションID
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); // ユーザ登録済みフラグ
			}
			else // If property name is as it is ... / プロパティ名のまま変換するとき
			{
				deserializedObject.Reviewed = BaseJsonDeserializer.ParseValue<bool>(d, "Reviewed"); // レビュー済みフラグ
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs"); // リクエスト送信日時
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs"); // 処理日時
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs"); // バージョン更新日時
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId"); // ログインID
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId"); // セッションID
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); // ユーザ登録済みフラグ
			}

			return true;
		}

		public static string EncodeJsonString(Shared.ReviewReward.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Numbers and booleans are stored as invariant-culture strings, so a RequestTimeMs of
		/// 12345 becomes "12345" and true becomes "True" on every device locale. Dictionary.Add
		/// throws on a repeated key, so any field added to a branch needs a key not already used
		/// there.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.ReviewReward.Request deserializedObject, bool isShorten = true)
		{
			var result = new System.Collections.Generic.Dictionary<string, object>();
			// A null request encodes as an empty dictionary instead of throwing, and
			// EncodeJsonString then serializes that empty dictionary.
			if (deserializedObject == null) return result;

			if (isShorten) // If string shorten... / 文字列短縮するとき
			{
				result.Add("Reviewed",deserializedObject.Reviewed.ToString(System.Globalization.CultureInfo.InvariantCulture)); // レビュー済みフラグ
				result.Add("R",deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // リクエスト送信日時
				result.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // 処理日時
				result.Add("V",deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // バージョン更新日時
				// A null LoginId or SessionId is left out rather than written as null, so the key
				// is simply absent when the text is parsed again.
				if(deserializedObject.LoginId != null) result.Add("L",deserializedObject.LoginId); // ログインID
				if(deserializedObject.SessionId != null) result.Add("S",deserializedObject.SessionId); // セッションID
				result.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture)); // ユーザ登録済みフラグ
			}
			else // If string no shorten... / 文字列短縮しないとき
			{
				result.Add("Reviewed",deserializedObject.Reviewed.ToString(System.Globalization.CultureInfo.InvariantCulture)); // レビュー済みフラグ
				result.Add("RequestTimeMs",deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // リクエスト送信日時
				result.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // 処理日時
				result.Add("VersionTimeMs",deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // バージョン更新日時
				if(deserializedObject.LoginId != null) result.Add("LoginId",deserializedObject.LoginId); // ログインID
				if(deserializedObject.SessionId != null) result.Add("SessionId",deserializedObject.SessionId); // セッションID
				result.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture)); // ユーザ登録済みフラグ
			}

			return result;
		}
	}
}
