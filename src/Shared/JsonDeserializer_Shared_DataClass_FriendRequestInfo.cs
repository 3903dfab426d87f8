/*
 * Converts FriendRequestInfo objects, a LoginId string plus a nested FriendInfo, to and from
 * MiniJSON text and dictionaries. Parsing deserializes the text and rejects anything that is not a
 * non-empty JSON object. It then reads LoginId directly and delegates FriendInfo to
 * JsonDeserializer_Shared_DataClass_FriendInfo through ParseClass. Encoding reverses this and
 * nests the FriendInfo encoder's dictionary. Both isShorten branches use the full key names, and
 * the flag is only forwarded to the FriendInfo converters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
using Shared;
using Shared.DataClass;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_FriendRequestInfo
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns an empty map in either direction, since this type's own keys never change with
        /// the flag.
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

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.FriendRequestInfo deserializedObject, bool isShorten = true)
        {
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // Non-object text and {} alike return false, with a new FriendRequestInfo in the out
            // parameter.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.FriendRequestInfo();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.FriendRequestInfo deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.FriendRequestInfo();

            if (isShorten)
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                // The FriendInfo deserializer's dictionary overload is passed as a delegate, and
                // isShorten is forwarded so the nested object's keys match the caller's mode.
                deserializedObject.FriendInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.FriendInfo>(d, "FriendInfo", isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
            }
            else
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.FriendInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.FriendInfo>(d, "FriendInfo", isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
            }

            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.FriendRequestInfo deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.FriendRequestInfo deserializedObject, bool isShorten = true)
        {
            var dict = new Dictionary<string, object>();

            // A null input yields an empty dictionary. Null fields also drop out, since LoginId
            // and FriendInfo are each added only when not null, so a request with both unset also
            // encodes as {}.
            if (deserializedObject == null)
            {
                return dict;
            }

            if (isShorten)
            {
                if (deserializedObject.LoginId != null) { dict.Add("LoginId", deserializedObject.LoginId); }
                if (deserializedObject.FriendInfo != null) { dict.Add("FriendInfo", JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject(deserializedObject.FriendInfo, isShorten)); }
            }
            else
            {
                if (deserializedObject.LoginId != null) { dict.Add("LoginId", deserializedObject.LoginId); }
                if (deserializedObject.FriendInfo != null) { dict.Add("FriendInfo", JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject(deserializedObject.FriendInfo, isShorten)); }
            }

            return dict;
        }
    }
}
