/*
 * Converts a world boss info request between its object form and MiniJSON dictionaries or strings,
 * in either a short-key or a full-name layout. The string parser deserializes text into a
 * dictionary and hands it to the dictionary parser, while EncodeJsonString serializes what
 * EncodeJsonObject builds. The isShorten flag picks the layout on both sides. Only four members
 * get short keys: request time, version time, login id and session id. NeedReward, ProcessTimeMs
 * and IsUserRegistered keep their names in both layouts, and GetConvertDictionary exposes the same
 * four-key mapping in either direction.
 */
using MiniJSON;
using Shared;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_BattleWorldBossInfo_Request
    {
        /// <summary>
        /// Returns the service name held by the request type itself; this converter adds nothing to
        /// it.
        /// </summary>
        public static string GetServiceName()
        {
            return BattleWorldBossInfo.Request.ServiceName;
        }
        /// <summary>
        /// With true the map goes from full name to short key (RequestTimeMs to R), and with false
        /// it is reversed (R to RequestTimeMs). It holds only the four renamed members.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                dic.Add("RequestTimeMs", "R");
                dic.Add("VersionTimeMs", "V");
                dic.Add("LoginId", "L");
                dic.Add("SessionId", "S");
            }
            else
            {
                dic.Add("R", "RequestTimeMs");
                dic.Add("V", "VersionTimeMs");
                dic.Add("L", "LoginId");
                dic.Add("S", "SessionId");
            }
            return dic;
        }
        /// <summary>
        /// Returns false with a fresh default request when the text does not yield a JSON object
        /// with at least one entry. A top-level array or scalar fails the IDictionary cast, and {}
        /// has Count 0. Otherwise the result is whatever the dictionary overload returns.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out BattleWorldBossInfo.Request deserializedObject, bool isShorten = true)
        {
            IDictionary json = Json.Deserialize(jsonString) as IDictionary;
            if (json == null || json.Count == 0)
            {
                deserializedObject = new BattleWorldBossInfo.Request();
                return false;
            }
            return ParseJsonObject(json, out deserializedObject, isShorten);
        }
        /// <summary>
        /// Returns true whenever it completes, and the out object is created before any read. Each
        /// member is filled from its key through BaseJsonDeserializer, so that helper decides what
        /// a missing or mistyped key yields.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out BattleWorldBossInfo.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new BattleWorldBossInfo.Request();
            // The two branches read the same members in the same order and differ only in the keys
            // for the four renamed members.
            if (isShorten)
            {
                deserializedObject.NeedReward = BaseJsonDeserializer.ParseValue<bool>(d, "NeedReward");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.NeedReward = BaseJsonDeserializer.ParseValue<bool>(d, "NeedReward");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }
        public static string EncodeJsonString(BattleWorldBossInfo.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Numbers and booleans are written as invariant-culture strings, not as JSON numbers or
        /// booleans: RequestTimeMs 1500 becomes "1500" and NeedReward true becomes "True". A null
        /// request gives an empty dictionary, which EncodeJsonString turns into {}.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(BattleWorldBossInfo.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            if (null == deserializedObject)
            {
                return dic;
            }
            if (isShorten)
            {
                dic.Add("NeedReward", deserializedObject.NeedReward.ToString(CultureInfo.InvariantCulture));
                dic.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // Null strings are left out rather than written as null, so a later parse of the
                // output finds those keys absent.
                if (null != deserializedObject.LoginId)
                {
                    dic.Add("L", deserializedObject.LoginId);
                }
                if (null != deserializedObject.SessionId)
                {
                    dic.Add("S", deserializedObject.SessionId);
                }
                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                dic.Add("NeedReward", deserializedObject.NeedReward.ToString(CultureInfo.InvariantCulture));
                dic.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dic.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (null != deserializedObject.LoginId)
                {
                    dic.Add("LoginId", deserializedObject.LoginId);
                }
                if (null != deserializedObject.SessionId)
                {
                    dic.Add("SessionId", deserializedObject.SessionId);
                }
                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            return dic;
        }
    }
}
