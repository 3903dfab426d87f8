/*
 * Converts EquipDeck request and response objects to and from the dictionary form that MiniJSON
 * reads and writes. Parsing goes from a string to an IDictionary and then into a new object, and
 * encoding goes from an object to a Dictionary<string, object> and then to a string. In both
 * directions a flag chooses between single-letter keys and full property names for the fields
 * listed in each GetConvertDictionary, while every other field keeps its full name either way. The
 * response path hands its nested mission list to the UserMissionInfo converter and passes the same
 * flag down.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.EquipDeck;

namespace Shared
{
    /// <summary>
    /// Converter for Shared.EquipDeck.Request. Only RequestTimeMs, VersionTimeMs, LoginId and
    /// SessionId have short keys; the parse, encode and key-map methods all use this same set of
    /// four.
    /// </summary>
    public static class JsonDeserializer_Shared_EquipDeck_Request
    {
        /// <summary>
        /// Exposes the service name constant declared on the Request type itself, so callers can
        /// route a message without creating an instance.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.EquipDeck.Request.ServiceName;
        }

        /// <summary>
        /// Builds a new dictionary on each call, so callers may change the result freely. With true
        /// it maps full name to short key, for example "LoginId" to "L"; with false it maps the
        /// reverse, "L" to "LoginId". Fields not listed here, such as DeckNo or IsUserRegistered,
        /// have no entry in either direction.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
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
        /// Returns false with a freshly constructed default Request when the deserialized value is
        /// not a dictionary or has no entries, for example for the text "[]" or "{}". The out
        /// parameter is therefore never left null, and callers must check the return value rather
        /// than the object.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.EquipDeck.Request deserializedObject, bool isShorten = true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.EquipDeck.Request();
                return false;
            }
            else
            {
                // A non-empty dictionary is handed to the overload below, whose result is always
                // true.
                return ParseJsonObject(d, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// Always creates a new Request and returns true; it does not itself check whether keys are
        /// present. The isShorten value must match the flag used when the data was encoded, because
        /// the two branches look up different keys for the four header fields.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.EquipDeck.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.EquipDeck.Request();
            if (isShorten)
            {
                // DeckNo and the two slot arrays use the same key in both branches, so only the
                // header lines below differ between modes.
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<System.Int32>(d, "DeckNo");
                deserializedObject.ActiveSlot = BaseJsonDeserializer.ParseArray<System.Int32>(d, "ActiveSlot");
                deserializedObject.PassiveSlot = BaseJsonDeserializer.ParseArray<System.Int32>(d, "PassiveSlot");
                // Short key "R" here means RequestTimeMs; the response converter uses "R" for
                // ResponseTimeMs instead.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                // ProcessTimeMs has no short form in the request map, so it keeps its full key
                // even in shortened mode.
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            else
            {
                // Long-name branch: these keys are the property names exactly as the false
                // direction of GetConvertDictionary returns them.
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<System.Int32>(d, "DeckNo");
                deserializedObject.ActiveSlot = BaseJsonDeserializer.ParseArray<System.Int32>(d, "ActiveSlot");
                deserializedObject.PassiveSlot = BaseJsonDeserializer.ParseArray<System.Int32>(d, "PassiveSlot");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary>
        /// Thin wrapper over EncodeJsonObject. A null request becomes an empty dictionary there, so
        /// the serialized text is an empty JSON object rather than null.
        /// </summary>
        public static string EncodeJsonString(Shared.EquipDeck.Request deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Returns an empty dictionary for null input. Numbers and booleans are stored as
        /// invariant-culture strings rather than JSON numbers or literals: a DeckNo of 5 becomes
        /// "5", and true becomes "True". The invariant culture keeps the text the same on every
        /// machine whatever its locale.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.EquipDeck.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return dictionary;
            }

            if (isShorten)
            {
                dictionary.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture));
                // Both slot arrays are passed through EncodeArray, so their element encoding is
                // decided there and not here.
                dictionary.Add("ActiveSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.ActiveSlot));
                dictionary.Add("PassiveSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.PassiveSlot));
                dictionary.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // Null strings are left out of the output entirely instead of being written as
                // null, so the key is missing from the encoded object.
                if (deserializedObject.LoginId != null)
                {
                    dictionary.Add("L", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    dictionary.Add("S", deserializedObject.SessionId);
                }
               // IsUserRegistered keeps its full key in both modes, which matches its absence from
               // GetConvertDictionary.
               dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Long-name branch: same values and same null handling as above, differing only in
                // the four header keys.
                dictionary.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("ActiveSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.ActiveSlot));
                dictionary.Add("PassiveSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.PassiveSlot));
                dictionary.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    dictionary.Add("LoginId", deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    dictionary.Add("SessionId", deserializedObject.SessionId);
                }
               dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            return dictionary;
        }
    }

    /// <summary>
    /// Converter for Shared.EquipDeck.Response, with ten header fields that can be shortened and
    /// enum and nested-list fields in addition to those of the request.
    /// </summary>
    public static class JsonDeserializer_Shared_EquipDeck_Response
    {
        public static string GetServiceName()
        {
            // Unlike the request converter, this returns an empty string, so no service name is
            // associated with the response type here.
            return String.Empty;
        }

        /// <summary>
        /// Short letters overlap with the request map but stand for different fields: "L" is
        /// RequestLatency here but LoginId in the request, and "R" is ResponseTimeMs here but
        /// RequestTimeMs there. A key can only be translated with the map of the class whose data
        /// it belongs to.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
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

        /// <summary>
        /// Same contract as the request overload: false and a default Response when the JSON is not
        /// a non-empty object, otherwise the result of the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.EquipDeck.Response deserializedObject, bool isShorten = true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.EquipDeck.Response();
                return false;
            }
            else
            {
                return ParseJsonObject(d, out deserializedObject, isShorten);
            }
        }

        /// <summary>
        /// Always builds a new Response and returns true. ErrorCode and BaseErrorCode go through
        /// ParseEnum with different enum types, and UpdatedMissionInfos is parsed element by
        /// element through the UserMissionInfo converter.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.EquipDeck.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.EquipDeck.Response();
            if (isShorten)
            {
                // ErrorCode, DeckNo, the slot arrays, LeaderCardSlotIndex, LeaderCardBitMap and
                // IsUserRegistered are outside the key map, so they are read under their full
                // names in both branches.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.EquipDeck.ErrorCode>(d, "ErrorCode");
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<System.Int32>(d, "DeckNo");
                deserializedObject.ActiveSlot = BaseJsonDeserializer.ParseArray<System.Int32>(d, "ActiveSlot");
                deserializedObject.PassiveSlot = BaseJsonDeserializer.ParseArray<System.Int32>(d, "PassiveSlot");
                deserializedObject.LeaderCardSlotIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LeaderCardSlotIndex");
                deserializedObject.LeaderCardBitMap = BaseJsonDeserializer.ParseValue<System.String>(d, "LeaderCardBitMap");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
                // The same isShorten value is passed to the nested parser, so mission entries must
                // use the same key style as the enclosing response.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            else
            {
                // Long-name branch: it mirrors the shortened branch field for field, with only the
                // ten mapped keys spelled out in full.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.EquipDeck.ErrorCode>(d, "ErrorCode");
                deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<System.Int32>(d, "DeckNo");
                deserializedObject.ActiveSlot = BaseJsonDeserializer.ParseArray<System.Int32>(d, "ActiveSlot");
                deserializedObject.PassiveSlot = BaseJsonDeserializer.ParseArray<System.Int32>(d, "PassiveSlot");
                deserializedObject.LeaderCardSlotIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "LeaderCardSlotIndex");
                deserializedObject.LeaderCardBitMap = BaseJsonDeserializer.ParseValue<System.String>(d, "LeaderCardBitMap");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
                // Here isShorten is false, so each mission entry is also expected under its full
                // key names.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            return true;
        }

        /// <summary>
        /// Wrapper over EncodeJsonObject; a null response serializes as an empty JSON object.
        /// </summary>
        public static string EncodeJsonString(Shared.EquipDeck.Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Returns an empty dictionary for null input. Value fields become invariant-culture
        /// strings, enums become their ToString text, nullable strings are skipped when null, and
        /// the mission list is encoded as nested objects.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.EquipDeck.Response deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return dictionary;
            }

            if (isShorten)
            {
                // Enum ToString gives the member name, or the plain number when the value matches
                // no declared member; no culture argument is involved.
                dictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                dictionary.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("ActiveSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.ActiveSlot));
                dictionary.Add("PassiveSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.PassiveSlot));
                dictionary.Add("LeaderCardSlotIndex", deserializedObject.LeaderCardSlotIndex.ToString(CultureInfo.InvariantCulture));
                // LeaderCardBitMap, ServicePath, MessageKey and MessageArg are written only when
                // they are not null, so a parsed copy of this output receives whatever the parser
                // gives for absent keys.
                if (deserializedObject.LeaderCardBitMap != null)
                {
                    dictionary.Add("LeaderCardBitMap", deserializedObject.LeaderCardBitMap);
                }
                if (deserializedObject.ServicePath != null)
                {
                    dictionary.Add("P", deserializedObject.ServicePath);
                }
                // RequestLatency, ProcessDelayMs, ProcessTimeMs and ResponseTimeMs are all stored
                // as strings, for example a delay of 12 is written as "12" under key "D".
                dictionary.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                // NeedUpdateAsset is written as "True" or "False" under "U", not as a JSON
                // boolean.
                dictionary.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    dictionary.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    dictionary.Add("A", deserializedObject.MessageArg);
                }
                // The mission list is encoded through the UserMissionInfo encoder with the same
                // flag, so nested keys are shortened exactly when the outer ones are.
                dictionary.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
               dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Long-name branch: same values, order and null checks as the shortened branch,
                // with full property names as keys.
                dictionary.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                dictionary.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("ActiveSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.ActiveSlot));
                dictionary.Add("PassiveSlot", BaseJsonDeserializer.EncodeArray(deserializedObject.PassiveSlot));
                dictionary.Add("LeaderCardSlotIndex", deserializedObject.LeaderCardSlotIndex.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LeaderCardBitMap != null)
                {
                    dictionary.Add("LeaderCardBitMap", deserializedObject.LeaderCardBitMap);
                }
                if (deserializedObject.ServicePath != null)
                {
                    dictionary.Add("ServicePath", deserializedObject.ServicePath);
                }
                dictionary.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    dictionary.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    dictionary.Add("MessageArg", deserializedObject.MessageArg);
                }
                // Nested mission entries are encoded with full names here too, because isShorten
                // is false in this branch.
                dictionary.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
               dictionary.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            // The dictionary holds only strings, nested encoded arrays and objects, ready to be
            // passed to MiniJSON.Json.Serialize by EncodeJsonString.
            return dictionary;
        }
    }
}
