/*
 * Converts Shared.ItemList.Request and Shared.ItemList.Response objects to and from MiniJSON
 * dictionaries and JSON strings, in one of two key modes chosen by the isShorten flag. In short
 * mode some properties are written under one-letter keys and the rest keep their full names. In
 * long mode every property uses its full name. Parsing a string deserializes it, rejects anything
 * that isn't a non-empty object, then fills a new object from the dictionary. Encoding builds the
 * dictionary first and serializes it second. Nested arrays are handled by passing each element
 * type's own parse or encode method, together with the same isShorten flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
    #region Shared.ItemList.Request
    /// <summary>
    /// Maps the request type; its short keys R, V, L and S are specific to this class.
    /// </summary>
    public static class JsonDeserializer_Shared_ItemList_Request
    {
        /// <summary>
        /// Reads the constant declared on Shared.ItemList.Request, so the name lives with the
        /// request type.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.ItemList.Request.ServiceName;
        }

        /// <summary>
        /// Builds a new dictionary on each call. With isPropertyToShorten true it maps property to
        /// short key (RequestTimeMs to R); with false it maps the other way (R to RequestTimeMs).
        /// Only the four renamed properties appear. ProcessTimeMs and IsUserRegistered keep their
        /// full names on the wire, so they are absent in both directions.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dictionary = new System.Collections.Generic.Dictionary<string, string>();
            if (isPropertyToShorten)
            {
				dictionary.Add("RequestTimeMs", "R");
				dictionary.Add("VersionTimeMs", "V");
				dictionary.Add("LoginId", "L");
				dictionary.Add("SessionId", "S");
            }
            else
            {
				dictionary.Add("R", "RequestTimeMs");
				dictionary.Add("V", "VersionTimeMs");
				dictionary.Add("L", "LoginId");
				dictionary.Add("S", "SessionId");
            }
            return dictionary;
        }

        /// <summary>
        /// An empty object and a non-object result, such as a JSON array or a bare number, both
        /// yield a default Request and false. Callers must check the return value, because the out
        /// object is never null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.ItemList.Request deserializedObject, bool isShorten = true)
        {
            var hash = Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (hash == null || hash.Count == 0)
            {
                deserializedObject = new Shared.ItemList.Request();
                return false;
            }
            return ParseJsonObject(hash, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true, even when keys are missing; what a missing key becomes is left to
        /// BaseJsonDeserializer.ParseValue. isShorten must match the mode the dictionary was
        /// encoded with. Each branch reads only its own key set, so a short-encoded R is not found
        /// when reading RequestTimeMs.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.ItemList.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.ItemList.Request();
            if (isShorten)
            {
				// Short mode reads R, V, L and S but reads ProcessTimeMs and IsUserRegistered
				// under their full names, matching EncodeJsonObject and GetConvertDictionary.
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary>
        /// Passing a null request gives an empty dictionary here, which serializes to an empty JSON
        /// object.
        /// </summary>
        public static string EncodeJsonString(Shared.ItemList.Request deserializedObject, bool isShorten = true)
        {
            var hash = EncodeJsonObject(deserializedObject, isShorten);
            return Json.Serialize(hash);
        }

        /// <summary>
        /// Numbers and booleans are stored as invariant-culture strings, not JSON numbers or
        /// booleans. For example, RequestTimeMs 1500 becomes "1500" and IsUserRegistered true
        /// becomes "True", so the output doesn't depend on the device locale. Each key is added
        /// once. A new property whose key matched an existing one would make Dictionary.Add throw.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.ItemList.Request deserializedObject, bool isShorten = true)
        {
            var hash = new System.Collections.Generic.Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return hash;
            }
            if (isShorten)
            {
                hash.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // Null strings are left out rather than written as JSON null, so a reader sees the
                // key as absent.
                if (deserializedObject.LoginId != null) {
                    hash.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    hash.Add("S", deserializedObject.SessionId);
                }
                hash.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                hash.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) {
                    hash.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null) {
                    hash.Add("SessionId", deserializedObject.SessionId);
                }
                hash.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            return hash;
        }
    }
    #endregion
    #region Shared.ItemList.Response
    /// <summary>
    /// Short keys here don't match the request's. R means ResponseTimeMs and L means
    /// RequestLatency, whereas in the request R is RequestTimeMs and L is LoginId. Each class's
    /// convert dictionary only fits its own type.
    /// </summary>
    public static class JsonDeserializer_Shared_ItemList_Response
    {
        /// <summary>
        /// Returns an empty name, unlike the request class, which returns the constant from its
        /// type.
        /// </summary>
        public static string GetServiceName()
        {
			return string.Empty;
        }

        /// <summary>
        /// Ten properties get one-letter keys. ErrorCode, ItemDatas, UsableTokenNumber, CustomDatas
        /// and IsUserRegistered keep their full names in both modes, so they aren't listed.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dictionary = new System.Collections.Generic.Dictionary<string, string>();
            if (isPropertyToShorten)
            {
				dictionary.Add("ServicePath", "P");
				dictionary.Add("RequestLatency", "L");
				dictionary.Add("ProcessDelayMs", "D");
				dictionary.Add("ProcessTimeMs", "T");
				dictionary.Add("ResponseTimeMs", "R");
				dictionary.Add("NeedUpdateAsset", "U");
				dictionary.Add("BaseErrorCode", "B");
				dictionary.Add("MessageKey", "K");
				dictionary.Add("MessageArg", "A");
				dictionary.Add("UpdatedMissionInfos", "M");
            }
            else
            {
				dictionary.Add("P", "ServicePath");
				dictionary.Add("L", "RequestLatency");
				dictionary.Add("D", "ProcessDelayMs");
				dictionary.Add("T", "ProcessTimeMs");
				dictionary.Add("R", "ResponseTimeMs");
				dictionary.Add("U", "NeedUpdateAsset");
				dictionary.Add("B", "BaseErrorCode");
				dictionary.Add("K", "MessageKey");
				dictionary.Add("A", "MessageArg");
				dictionary.Add("M", "UpdatedMissionInfos");
            }
            return dictionary;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.ItemList.Response deserializedObject, bool isShorten = true)
        {
            var hash = Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (hash == null || hash.Count == 0)
            {
                deserializedObject = new Shared.ItemList.Response();
                return false;
            }
            return ParseJsonObject(hash, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true. Array properties are read by handing each element type's
        /// ParseJsonObject to BaseJsonDeserializer.ParseArray together with isShorten, so nested
        /// elements are read in the same key mode as the outer object.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.ItemList.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.ItemList.Response();
            if (isShorten)
            {
				// Enums go through ParseEnum, matching EncodeJsonObject, which writes them by
				// member name with ToString().
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.ItemList.ErrorCode>(d, "ErrorCode");
				deserializedObject.ItemDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserItemData>(d, "ItemDatas", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
				deserializedObject.UsableTokenNumber = BaseJsonDeserializer.ParseValue<int>(d, "UsableTokenNumber");
				deserializedObject.CustomDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCustomItemData>(d, "CustomDatas", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCustomItemData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// UpdatedMissionInfos is the only array with a short key (M); ItemDatas and
				// CustomDatas keep their full names in both modes.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.ItemList.ErrorCode>(d, "ErrorCode");
				deserializedObject.ItemDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserItemData>(d, "ItemDatas", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
				deserializedObject.UsableTokenNumber = BaseJsonDeserializer.ParseValue<int>(d, "UsableTokenNumber");
				deserializedObject.CustomDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCustomItemData>(d, "CustomDatas", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCustomItemData.ParseJsonObject);
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        public static string EncodeJsonString(Shared.ItemList.Response deserializedObject, bool isShorten = true)
        {
            var hash = EncodeJsonObject(deserializedObject, isShorten);
            return Json.Serialize(hash);
        }

        /// <summary>
        /// A null response yields an empty dictionary. Enums are written by name, and numbers and
        /// booleans as invariant-culture strings. Arrays go through
        /// BaseJsonDeserializer.EncodeArray with each element type's EncodeJsonObject and the same
        /// isShorten, so nested objects use the same key mode.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.ItemList.Response deserializedObject, bool isShorten = true)
        {
            var hash = new System.Collections.Generic.Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return hash;
            }
            if (isShorten)
            {
                hash.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                hash.Add("ItemDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserItemData>(deserializedObject.ItemDatas, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));
                hash.Add("UsableTokenNumber", deserializedObject.UsableTokenNumber.ToString(CultureInfo.InvariantCulture));
                hash.Add("CustomDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCustomItemData>(deserializedObject.CustomDatas, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCustomItemData.EncodeJsonObject));
                // ServicePath, MessageKey and MessageArg are skipped when null rather than written
                // as null.
                if (deserializedObject.ServicePath != null) {
                    hash.Add("P", deserializedObject.ServicePath);
                }
                hash.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                hash.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                hash.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) {
                    hash.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null) {
                    hash.Add("A", deserializedObject.MessageArg);
                }
                hash.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                hash.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Writes the same values as the short branch; only the keys of the renamed
                // properties differ.
                hash.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                hash.Add("ItemDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserItemData>(deserializedObject.ItemDatas, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));
                hash.Add("UsableTokenNumber", deserializedObject.UsableTokenNumber.ToString(CultureInfo.InvariantCulture));
                hash.Add("CustomDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCustomItemData>(deserializedObject.CustomDatas, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCustomItemData.EncodeJsonObject));
                if (deserializedObject.ServicePath != null) {
                    hash.Add("ServicePath", deserializedObject.ServicePath);
                }
                hash.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                hash.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                hash.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                hash.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null) {
                    hash.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null) {
                    hash.Add("MessageArg", deserializedObject.MessageArg);
                }
                hash.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                hash.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            return hash;
        }
    }
    #endregion
}
