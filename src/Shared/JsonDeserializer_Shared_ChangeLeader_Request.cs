/*
 * Converts ChangeLeader requests to and from MiniJSON data, following the same pattern as the
 * ChangeDeck serializers. A string parser rejects anything that is not a non-empty dictionary, and
 * a dictionary parser then fills a new request field by field. In the other direction, the encoder
 * builds a string-valued dictionary that EncodeJsonString serializes. Only RequestTimeMs,
 * VersionTimeMs, LoginId and SessionId are renamed in the shortened form, and encoding and parsing
 * must use the same isShorten for values to survive a round trip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared.BaseSocketItem;
using MiniJSON;
using Shared.DataClass;

namespace Shared
{
    /// <summary>
    /// Stateless helpers for Shared.ChangeLeader.Request, which carries DeckNo and Active along
    /// with the common timing, login, session and registration values.
    /// </summary>
    public static class JsonDeserializer_Shared_ChangeLeader_Request
    {
        /// <summary>
        /// Returns the ServiceName declared on Shared.ChangeLeader.Request.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.ChangeLeader.Request.ServiceName;
        }

        /// <summary>
        /// Applies the same four renamings as the ChangeDeck request table and builds a new
        /// dictionary on every call; DeckNo, Active, ProcessTimeMs and IsUserRegistered keep their
        /// full names either way.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                convertDictionary.Add("RequestTimeMs", "R");
                convertDictionary.Add("VersionTimeMs", "V");
                convertDictionary.Add("LoginId", "L");
                convertDictionary.Add("SessionId", "S");
            }
            else
            {
                convertDictionary.Add("R", "RequestTimeMs");
                convertDictionary.Add("V", "VersionTimeMs");
                convertDictionary.Add("L", "LoginId");
                convertDictionary.Add("S", "SessionId");
            }
            return convertDictionary;
        }

        /// <summary>
        /// jsonString を Deserialize して ChangeLeader.Request に変換.
        /// 失敗した場合はデフォルト値を持つ ChangeLeader.Request が作成されます
        /// </summary>
        /// <param name="jsonString">Json文字列</param>
        /// <returns>成功フラグ</returns>
        public static bool ParseJsonObject(string jsonString, out Shared.ChangeLeader.Request deserializedObject, bool isShorten = true)
        {
            // A JSON array, a scalar or an empty object fails the checks below and yields a
            // default request with false.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.ChangeLeader.Request();
                return false;
            }
            else
            {
                return ParseJsonObject(d, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// Reads every property into a new request and always returns true, leaving missing keys to
        /// whatever BaseJsonDeserializer.ParseValue produces for them.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.ChangeLeader.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.ChangeLeader.Request();

            // The two branches differ only in the keys for RequestTimeMs, VersionTimeMs, LoginId
            // and SessionId.
            if (isShorten)
            {
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<int>(d, @"DeckNo");
                // Active is read as a bool, while the encoder below writes it as the string "True"
                // or "False".
                deserializedObject.Active = BaseJsonDeserializer.ParseValue<bool>(d, @"Active");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, @"L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, @"S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, @"IsUserRegistered");
            }
            else
            {
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<int>(d, @"DeckNo");
                deserializedObject.Active = BaseJsonDeserializer.ParseValue<bool>(d, @"Active");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, @"VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, @"LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, @"SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, @"IsUserRegistered");
            }

            // Success means only that a dictionary was supplied, not that any expected key was
            // found.
            return true;
        }

        /// <summary>
        /// deserializedObject をさくっと Json 文字列に変換するメソッド
        /// </summary>
        public static string EncodeJsonString(Shared.ChangeLeader.Request deserializedObject, bool isShorten = true)
        {
            // A null request becomes an empty dictionary and so serializes as an empty object.
            Dictionary<string, object> d = EncodeJsonObject(deserializedObject, isShorten);
            return Json.Serialize(d);
        }

        /// <summary>
        /// 引数の deserializedObject から Json 文字列に変換できるディクショナリを作成します.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.ChangeLeader.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            // Returning an empty dictionary rather than null lets the serialization path skip null
            // handling.
            if (deserializedObject == null)
            {
                return d;
            }
            if (isShorten)
            {
                d.Add("DeckNo", deserializedObject.DeckNo.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Every number and bool is formatted with InvariantCulture; for example, DeckNo 2
                // becomes "2" and Active true becomes "True", whatever the device locale.
                d.Add("Active", deserializedObject.Active.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // A null LoginId or SessionId is omitted rather than written as JSON null, so the
                // parser finds the key absent.
                if (deserializedObject.LoginId != null)
                {
                    d.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    d.Add("S", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                d.Add("DeckNo", deserializedObject.DeckNo.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("Active", deserializedObject.Active.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    d.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    d.Add("SessionId", deserializedObject.SessionId);
                }
                d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            // Six entries are always present, plus up to two more for LoginId and SessionId when
            // they are non-null.
            return d;
        }
    }
}
