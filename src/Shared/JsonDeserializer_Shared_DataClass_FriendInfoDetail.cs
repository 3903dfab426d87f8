/*
 * Converts FriendInfoDetail objects to and from MiniJSON dictionaries and text, using the full
 * property names as keys whichever isShorten value is given. Text goes through Json.Deserialize
 * into the dictionary overload of ParseJsonObject. That overload reads each field with
 * BaseJsonDeserializer.ParseValue and hands the nested ShowCardInfo to
 * JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject through ParseClass.
 * EncodeJsonObject walks the same fields in the same order and nests the ShowCardInfo encoder's
 * dictionary; EncodeJsonString then serializes the result. Both branches here share one key set,
 * so isShorten only changes the keys inside ShowCardInfo.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using MiniJSON;
using Shared;
using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_FriendInfoDetail
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Both branches add nothing, so the map is empty either way. This matches the parse and
        /// encode methods, whose own keys are the same in both modes.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            if (isPropertyToShorten)
            {
            }
            else
            {
            }

            return dict;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.FriendInfoDetail deserializedObject, bool isShorten = true)
        {
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // A null result from the as cast (text that is not a JSON object) and an empty object
            // both return false. The out parameter still holds a default FriendInfoDetail, so
            // callers can read it without a null check.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.FriendInfoDetail();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true once the object is built. Whether a missing or mistyped key raises an error
        /// or falls back to a default is decided inside BaseJsonDeserializer.ParseValue, not in
        /// this method.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.FriendInfoDetail deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.FriendInfoDetail();

            // Both branches read the same keys. The flag matters only because it is forwarded to
            // ParseClass for ShowCardInfo, whose own deserializer receives it.
            if (isShorten)
            {
                deserializedObject.AvatarIndex = BaseJsonDeserializer.ParseValue<int>(d, "AvatarIndex");
                deserializedObject.IsFriend = BaseJsonDeserializer.ParseValue<bool>(d, "IsFriend");
                deserializedObject.IsFriendRequestSent = BaseJsonDeserializer.ParseValue<bool>(d, "IsFriendRequestSent");
                deserializedObject.IsFriendRequestRecv = BaseJsonDeserializer.ParseValue<bool>(d, "IsFriendRequestRecv");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
                deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
                deserializedObject.FriendCount = BaseJsonDeserializer.ParseValue<int>(d, "FriendCount");
                deserializedObject.FriendMaxCount = BaseJsonDeserializer.ParseValue<int>(d, "FriendMaxCount");
                // LastPlayedTime is read as long, unlike the int counters around it, so its JSON
                // value is taken as a 64-bit integer.
                deserializedObject.LastPlayedTime = BaseJsonDeserializer.ParseValue<long>(d, "LastPlayedTime");
                deserializedObject.IsHatchingEgg = BaseJsonDeserializer.ParseValue<bool>(d, "IsHatchingEgg");
                deserializedObject.IsSupportable = BaseJsonDeserializer.ParseValue<bool>(d, "IsSupportable");
                // The nested object is parsed by passing the ShowCardInfo deserializer's
                // dictionary overload as a delegate, together with the same isShorten value, so
                // the inner keys follow the caller's mode.
                deserializedObject.ShowCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.ShowCardInfo>(d, "ShowCardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
                deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<string>(d, "GreetMessage");
                deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "EmblemIndex");
                deserializedObject.UserCode = BaseJsonDeserializer.ParseValue<int>(d, "UserCode");
            }
            else
            {
                deserializedObject.AvatarIndex = BaseJsonDeserializer.ParseValue<int>(d, "AvatarIndex");
                deserializedObject.IsFriend = BaseJsonDeserializer.ParseValue<bool>(d, "IsFriend");
                deserializedObject.IsFriendRequestSent = BaseJsonDeserializer.ParseValue<bool>(d, "IsFriendRequestSent");
                deserializedObject.IsFriendRequestRecv = BaseJsonDeserializer.ParseValue<bool>(d, "IsFriendRequestRecv");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.NickName = BaseJsonDeserializer.ParseValue<string>(d, "NickName");
                deserializedObject.Level = BaseJsonDeserializer.ParseValue<int>(d, "Level");
                deserializedObject.FriendCount = BaseJsonDeserializer.ParseValue<int>(d, "FriendCount");
                deserializedObject.FriendMaxCount = BaseJsonDeserializer.ParseValue<int>(d, "FriendMaxCount");
                deserializedObject.LastPlayedTime = BaseJsonDeserializer.ParseValue<long>(d, "LastPlayedTime");
                deserializedObject.IsHatchingEgg = BaseJsonDeserializer.ParseValue<bool>(d, "IsHatchingEgg");
                deserializedObject.IsSupportable = BaseJsonDeserializer.ParseValue<bool>(d, "IsSupportable");
                deserializedObject.ShowCardInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.ShowCardInfo>(d, "ShowCardInfo", isShorten, JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
                deserializedObject.GreetMessage = BaseJsonDeserializer.ParseValue<string>(d, "GreetMessage");
                deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "EmblemIndex");
                deserializedObject.UserCode = BaseJsonDeserializer.ParseValue<int>(d, "UserCode");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.FriendInfoDetail deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.FriendInfoDetail deserializedObject, bool isShorten = true)
        {
            var dict = new Dictionary<string, object>();

            // A null FriendInfoDetail encodes to an empty dictionary, which EncodeJsonString
            // writes as {}. Feeding that text back to the string ParseJsonObject returns false.
            if (deserializedObject == null)
            {
                return dict;
            }

            if (isShorten)
            {
                // Numbers and booleans are stored as invariant-culture strings. AvatarIndex 3
                // becomes "3" and IsFriend true becomes "True", and each is serialized as a quoted
                // JSON string rather than a JSON number or literal.
                dict.Add("AvatarIndex", deserializedObject.AvatarIndex.ToString(CultureInfo.InvariantCulture));
                dict.Add("IsFriend", deserializedObject.IsFriend.ToString(CultureInfo.InvariantCulture));
                dict.Add("IsFriendRequestSent", deserializedObject.IsFriendRequestSent.ToString(CultureInfo.InvariantCulture));
                dict.Add("IsFriendRequestRecv", deserializedObject.IsFriendRequestRecv.ToString(CultureInfo.InvariantCulture));
                // Reference fields are added only when non-null, so a null LoginId or NickName
                // leaves its key out of the output entirely instead of writing a JSON null.
                if (deserializedObject.LoginId != null) { dict.Add("LoginId", deserializedObject.LoginId); }
                if (deserializedObject.NickName != null) { dict.Add("NickName", deserializedObject.NickName); }
                dict.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
                dict.Add("FriendCount", deserializedObject.FriendCount.ToString(CultureInfo.InvariantCulture));
                dict.Add("FriendMaxCount", deserializedObject.FriendMaxCount.ToString(CultureInfo.InvariantCulture));
                // LastPlayedTime keeps its full 64-bit value as text; for example, 1234567890123
                // is written as "1234567890123".
                dict.Add("LastPlayedTime", deserializedObject.LastPlayedTime.ToString(CultureInfo.InvariantCulture));
                dict.Add("IsHatchingEgg", deserializedObject.IsHatchingEgg.ToString(CultureInfo.InvariantCulture));
                dict.Add("IsSupportable", deserializedObject.IsSupportable.ToString(CultureInfo.InvariantCulture));
                // ShowCardInfo is nested as the dictionary returned by its own encoder rather than
                // as a string, so it serializes as a JSON object. The same isShorten flag decides
                // its inner keys.
                if (deserializedObject.ShowCardInfo != null) { dict.Add("ShowCardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.ShowCardInfo, isShorten)); }
                if (deserializedObject.GreetMessage != null) { dict.Add("GreetMessage", deserializedObject.GreetMessage); }
                dict.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(CultureInfo.InvariantCulture));
                dict.Add("UserCode", deserializedObject.UserCode.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Mirrors the shortened branch key for key, so the output is identical in both
                // modes except inside ShowCardInfo.
                dict.Add("AvatarIndex", deserializedObject.AvatarIndex.ToString(CultureInfo.InvariantCulture));
                dict.Add("IsFriend", deserializedObject.IsFriend.ToString(CultureInfo.InvariantCulture));
                dict.Add("IsFriendRequestSent", deserializedObject.IsFriendRequestSent.ToString(CultureInfo.InvariantCulture));
                dict.Add("IsFriendRequestRecv", deserializedObject.IsFriendRequestRecv.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) { dict.Add("LoginId", deserializedObject.LoginId); }
                if (deserializedObject.NickName != null) { dict.Add("NickName", deserializedObject.NickName); }
                dict.Add("Level", deserializedObject.Level.ToString(CultureInfo.InvariantCulture));
                dict.Add("FriendCount", deserializedObject.FriendCount.ToString(CultureInfo.InvariantCulture));
                dict.Add("FriendMaxCount", deserializedObject.FriendMaxCount.ToString(CultureInfo.InvariantCulture));
                dict.Add("LastPlayedTime", deserializedObject.LastPlayedTime.ToString(CultureInfo.InvariantCulture));
                dict.Add("IsHatchingEgg", deserializedObject.IsHatchingEgg.ToString(CultureInfo.InvariantCulture));
                dict.Add("IsSupportable", deserializedObject.IsSupportable.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.ShowCardInfo != null) { dict.Add("ShowCardInfo", JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject(deserializedObject.ShowCardInfo, isShorten)); }
                if (deserializedObject.GreetMessage != null) { dict.Add("GreetMessage", deserializedObject.GreetMessage); }
                dict.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(CultureInfo.InvariantCulture));
                dict.Add("UserCode", deserializedObject.UserCode.ToString(CultureInfo.InvariantCulture));
            }

            return dict;
        }
    }
}
