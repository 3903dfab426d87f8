/*
 * Converts DailyCheck.Request objects to and from JSON text in two key styles. In the short style
 * four fields use one-letter keys; in the full style every key is the property name. Decoding lets
 * MiniJSON turn the text into a dictionary and then reads it field by field through
 * BaseJsonDeserializer. Encoding runs the other way, building a string-keyed dictionary that
 * MiniJSON serializes. GetConvertDictionary exposes the same long/short key pairs as a lookup
 * table. The parse and encode methods take an isShorten flag, so text must be read back with the
 * same setting it was written with.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    /// <summary>
    /// データを固定フォーマットのJsonStringへ Encode / Decode するための
    /// Serializer・Deserializer を分離し
    /// 開発者が好きな形で値を取得できるように
    /// 値そのものを <see cref="DailyCheck.Request"/> で実装する形に変更しました
    /// </summary>
    public static class JsonDeserializer_Shared_DailyCheck_Request
    {
        /// <summary>
        /// サービス名を取得する
        /// </summary>
        public static string GetServiceName()
        {
            // Unlike the response converter, which returns an empty string, the request side
            // reports the service name stored on DailyCheck.Request.
            return DailyCheck.Request.ServiceName;
        }

        /// <summary>
        /// Jsonのプロパティ名とクラスのプロパティ名のDictionaryを取得
        /// </summary>
        /// <param name="isPropertyToShorten">プロパティ名を短くするか</param>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> basicPropertyDictinary = new Dictionary<string, string>();

            // The direction of the map flips with the flag. True maps full names to short keys
            // ("RequestTimeMs" to "R"), and false maps short keys back ("R" to "RequestTimeMs").
            // ProcessTimeMs and IsUserRegistered are in neither table because they keep their full
            // names in both styles.
            if( isPropertyToShorten )
            {
                basicPropertyDictinary.Add("RequestTimeMs", "R");
                basicPropertyDictinary.Add("VersionTimeMs", "V");
                basicPropertyDictinary.Add("LoginId", "L");
                basicPropertyDictinary.Add("SessionId", "S");
            }
            else
            {
                basicPropertyDictinary.Add("R", "RequestTimeMs");
                basicPropertyDictinary.Add("V", "VersionTimeMs");
                basicPropertyDictinary.Add("L", "LoginId");
                basicPropertyDictinary.Add("S", "SessionId");
            }

            return basicPropertyDictinary;
        }

        /// <summary>
        /// Jsonの文字列を Dictionary (C#)に変換
        /// </summary>
        /// <param name="jsonString">Json文字列</param>
        /// <param name="deserializedObject">Dictionary (C#)データ</param>
        /// <param name="isShorten">圧縮されたJsonか。</param>
        public static bool ParseJsonObject(string jsonString, out DailyCheck.Request deserializedObject, bool isShorten = true)
        {
            IDictionary deserializedDictionary = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Rejects a parse result that is not a JSON object, and also an empty object. "{}"
            // parses to a dictionary with Count 0, so the caller gets a fresh default Request and
            // false instead of a half-filled one.
            if (deserializedDictionary == null || deserializedDictionary.Count == 0)
            {
                deserializedObject = new DailyCheck.Request();
                return false;
            }

            return ParseJsonObject(deserializedDictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Jsonのパース結果Dictionaryを Dictionary (C#)に変換
        /// </summary>
        /// <param name="d">Jsonのパース結果Dictionary</param>
        /// <param name="deserializedObject">Dictionary (C#)データ</param>
        /// <param name="isShorten">圧縮されたJsonか。</param>
        public static bool ParseJsonObject(IDictionary d, out DailyCheck.Request deserializedObject, bool isShorten = true)
        {
            // A new Request is created before any field is read, and this overload returns true
            // unconditionally. Its result only separates the string overload's non-empty case from
            // the rejected cases above.
            deserializedObject = new DailyCheck.Request();

            // In the short style only R, V, L and S are abbreviated. ProcessTimeMs and
            // IsUserRegistered are read under their full names in both branches, so the encoder
            // must write them the same way.
            if( isShorten )
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        /// <summary>
        /// Dictionary (C#)のデータを Jsonの文字列に変換
        /// </summary>
        /// <param name="deserializedObject">Dictionary (C#)データ</param>
        /// <param name="isShorten">圧縮されたJsonか。</param>
        public static string EncodeJsonString(DailyCheck.Request deserializedObject, bool isShorten = true)
        {
            // The keys come from EncodeJsonObject, so the same isShorten value has to be given to
            // ParseJsonObject when reading the text back.
            IDictionary<string, object> d = EncodeJsonObject(deserializedObject, isShorten);
            return MiniJSON.Json.Serialize(d);
        }

        /// <summary>
        /// Dictionary (C#)のデータを Jsonのエンコード結果 Dictionary に変換
        /// </summary>
        /// <param name="deserializedObject">Dictionary (C#)データ</param>
        /// <param name="isShorten">圧縮されたJsonか。</param>
        public static Dictionary<string, object> EncodeJsonObject(DailyCheck.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> e = new Dictionary<string, object>();

            // A null request yields an empty dictionary rather than an exception. EncodeJsonString
            // then produces "{}", which the string ParseJsonObject reports as false.
            if (deserializedObject == null)
            {
                return e;
            }

            if( isShorten )
            {
                // Numbers and booleans are stored as invariant-culture strings, not JSON numbers.
                // A RequestTimeMs of 1500 becomes "1500" and a true IsUserRegistered becomes
                // "True", whatever the current locale.
                e.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                e.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                e.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // Null strings are left out entirely rather than written as JSON null, so a reader
                // finds no key for them.
                if (deserializedObject.LoginId != null)
                {
                    e.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    e.Add("S", deserializedObject.SessionId);
                }
                e.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                e.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                e.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                e.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    e.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    e.Add("SessionId", deserializedObject.SessionId);
                }
                e.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return e;
        }
    }
}
