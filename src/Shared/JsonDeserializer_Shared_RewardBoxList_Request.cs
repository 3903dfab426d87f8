/*
 * Converts a reward-box list request between its object form and a MiniJSON dictionary or string.
 * It follows the same scheme as the review-reward request converter, but without a Reviewed field.
 * RequestTimeMs, VersionTimeMs, LoginId and SessionId use one-letter keys when the shorten flag is
 * true, while ProcessTimeMs and IsUserRegistered always use full names. The string entry points
 * only wrap the dictionary ones, and parser and encoder must be given the same flag for the keys
 * to match.
 */
#pragma warning disable 0219,0168
using System.Collections;
using System.Collections.Generic;

namespace Shared
{
	/// <summary>
	/// 報酬BOX取得要求のJson値からオブジェクトへの変換・オブジェクトからJson値への変換を行うクラスです
	/// </summary>
	public static class JsonDeserializer_Shared_RewardBoxList_Request
	{
		public static string GetServiceName()
		{
			return Shared.RewardBoxList.Request.ServiceName;
		}

		/// <summary>
		/// Returns a new dictionary on each call. True maps full name to short key, and false maps
		/// back, for example V to VersionTimeMs. The pairs equal those of the review-reward
		/// request, so both request types share the same short keys.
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

		public static bool ParseJsonObject(string jsonString, out Shared.RewardBoxList.Request deserializedObject, bool isShorten = true)
		{
			// A failed cast, such as a JSON array or a null result, falls back to an empty
			// dictionary so the check below catches it.
			var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary ?? new Dictionary<string, object>();
			// No keys means the call reports false while still handing back a default request, not
			// null.
			if (d.Count == 0)
			{
				deserializedObject = new Shared.RewardBoxList.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Returns true for any dictionary, even one with none of the expected keys. What a missing
		/// key yields is left to BaseJsonDeserializer.ParseValue.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.RewardBoxList.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.RewardBoxList.Request();

			if (isShorten) // If shorten... / 短縮名で変換するとき
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R"); // リクエスト送信日時
				// ProcessTimeMs has no short key and is read by its full name in the shortened
				// branch as well.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs"); // 処理日時
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V"); // バージョン更新日時
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L"); // ログインID
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S"); // セッションID
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); // ユーザ登録済みフラグ
			}
			else // If property name is as it is ... / プロパティ名のまま変換するとき
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs"); // リクエスト送信日時
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs"); // 処理日時
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs"); // バージョン更新日時
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId"); // ログインID
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId"); // セッションID
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered"); // ユーザ登録済みフラグ
			}

			return true;
		}

		public static string EncodeJsonString(Shared.RewardBoxList.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// Null input returns an empty dictionary. Values are stored as invariant-culture strings,
		/// so a VersionTimeMs of 42 becomes "42" and an IsUserRegistered of true becomes "True",
		/// the same text on every locale.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.RewardBoxList.Request deserializedObject, bool isShorten = true)
		{
			var result = new System.Collections.Generic.Dictionary<string, object>();
			if (deserializedObject == null) return result;

			if (isShorten) // If string shorten... / 文字列短縮するとき
			{
				result.Add("R",deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // リクエスト送信日時
				result.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // 処理日時
				result.Add("V",deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // バージョン更新日時
				// A null LoginId or SessionId is omitted instead of being written as a null value.
				if(deserializedObject.LoginId != null) result.Add("L",deserializedObject.LoginId); // ログインID
				if(deserializedObject.SessionId != null) result.Add("S",deserializedObject.SessionId); // セッションID
				result.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture)); // ユーザ登録済みフラグ
			}
			else // If string no shorten... / 文字列短縮しないとき
			{
				result.Add("RequestTimeMs",deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // リクエスト送信日時
				result.Add("ProcessTimeMs",deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // 処理日時
				result.Add("VersionTimeMs",deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture)); // バージョン更新日時
				// The full-name branch applies the same null checks, so both modes drop the same
				// fields when they are null.
				if(deserializedObject.LoginId != null) result.Add("LoginId",deserializedObject.LoginId); // ログインID
				if(deserializedObject.SessionId != null) result.Add("SessionId",deserializedObject.SessionId); // セッションID
				result.Add("IsUserRegistered",deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture)); // ユーザ登録済みフラグ
			}

			return result;
		}
	}
}
