/*
 * Converts the gacha room join response to and from JSON dictionaries in one of two key modes.
 * With isShorten true, ten common response fields use single-letter keys, while ErrorCode,
 * GachaRoomInfo, Fp and IsUserRegistered keep their full names in both modes. GetConvertDictionary
 * gives the long-to-short or short-to-long map for those ten fields, and it matches the keys that
 * the parse and encode branches use. Parsing runs from a string through a MiniJSON dictionary into
 * a new Response, and encoding runs the other way, so both sides must pass the same isShorten
 * value to read each other's keys. Nested room info and mission entries go to their own converters
 * with the same flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Shared;

namespace Shared
{
    public static class JsonDeserializer_Shared_GachaRoom_Join_Response
    {
        //==================================================
        // Get Service Name 
        //==================================================
        public static string GetServiceName()
        {
			// Message, not a service
			return string.Empty;
        }

        //==================================================
        // Get Convert Dictionary
        //==================================================
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // A new dictionary is built on every call, so a caller may change the returned map
            // without affecting later calls.
            var convertDictionary = new Dictionary<string, string>();

            // True maps long names to short keys, for example "RequestLatency" to "L". False gives
            // the reverse, "L" to "RequestLatency". Both halves must list the same ten pairs, or a
            // key translated one way will not translate back.
            if (isPropertyToShorten)
            {
                // Only these ten fields have short forms. ErrorCode, GachaRoomInfo, Fp and
                // IsUserRegistered are absent, so a lookup for them in either map finds nothing.
                convertDictionary.Add("ServicePath", "P");
                convertDictionary.Add("RequestLatency", "L");
                convertDictionary.Add("ProcessDelayMs", "D");
                convertDictionary.Add("ProcessTimeMs", "T");
                convertDictionary.Add("ResponseTimeMs", "R");
                convertDictionary.Add("NeedUpdateAsset", "U");
                convertDictionary.Add("BaseErrorCode", "B");
                convertDictionary.Add("MessageKey", "K");
                convertDictionary.Add("MessageArg", "A");
                convertDictionary.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                // Short keys belong to one type only. Here "L" and "R" stand for RequestLatency
                // and ResponseTimeMs, but the poll-log request converter uses the same letters for
                // LoginId and RequestTimeMs, so a map from one converter cannot be applied to
                // another type's JSON.
                convertDictionary.Add("P", "ServicePath");
                convertDictionary.Add("L", "RequestLatency");
                convertDictionary.Add("D", "ProcessDelayMs");
                convertDictionary.Add("T", "ProcessTimeMs");
                convertDictionary.Add("R", "ResponseTimeMs");
                convertDictionary.Add("U", "NeedUpdateAsset");
                convertDictionary.Add("B", "BaseErrorCode");
                convertDictionary.Add("K", "MessageKey");
                convertDictionary.Add("A", "MessageArg");
                convertDictionary.Add("M", "UpdatedMissionInfos");
            }

            return convertDictionary;
        }

        //==================================================
        // JSON Paser
        //==================================================
        public static bool ParseJsonObject(string jsonString, out Shared.GachaRoom.Join.Response deserializedObject, bool isShorten = true)
        {
            // The as cast yields null whenever the decoded value is not a JSON object, for example
            // an array or a bare number, so all such input falls into the failure branch.
            var jsonObject = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            // An empty object "{}" is rejected as well, so a reply with no keys reports false
            // instead of producing a default-filled Response.
            if (jsonObject == null || jsonObject.Count == 0)
            {
                // The out parameter gets a default Response here rather than null, so callers must
                // check the return value to tell a failed parse from a real reply.
                deserializedObject = new Shared.GachaRoom.Join.Response();
                return false;
            }
            else
            {
                return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
            }
        }

        //==================================================
        // JSON Object Paser
        //==================================================
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.GachaRoom.Join.Response deserializedObject, bool isShorten = true)
        {
            // Once a dictionary is given, this overload always returns true. Whether a missing or
            // mistyped key leaves a default value or fails is decided by the BaseJsonDeserializer
            // helpers.
            deserializedObject = new Shared.GachaRoom.Join.Response();

            // The two branches differ only in the keys read for the ten shortened fields. A new
            // field must be added to both branches here, to both encoder branches, and to
            // GetConvertDictionary if it gets a short key.
            if (isShorten)
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GachaRoom.Join.ErrorCode>(d, "ErrorCode");
                // isShorten is passed down so the nested room info is read with the same key mode
                // as this object.
                deserializedObject.GachaRoomInfo = BaseJsonDeserializer.ParseClass<GachaRoomInfo>(d, "GachaRoomInfo", isShorten, JsonDeserializer_GachaRoomInfo.ParseJsonObject);
                deserializedObject.Fp = BaseJsonDeserializer.ParseValue<int>(d, "Fp");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                // BaseErrorCode is read into the shared socket error enum, which is separate from
                // the join-specific ErrorCode read first.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                // The mission list is read entry by entry through the UserMissionInfo converter,
                // which also receives the key mode.
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.GachaRoom.Join.ErrorCode>(d, "ErrorCode");
                deserializedObject.GachaRoomInfo = BaseJsonDeserializer.ParseClass<GachaRoomInfo>(d, "GachaRoomInfo", isShorten, JsonDeserializer_GachaRoomInfo.ParseJsonObject);
                deserializedObject.Fp = BaseJsonDeserializer.ParseValue<int>(d, "Fp");
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }

            return true;
        }

        //==================================================
        // JSON Encoder
        //==================================================
        public static string EncodeJsonString(Shared.GachaRoom.Join.Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        //==================================================
        // JSON Object Encoder
        //==================================================
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.GachaRoom.Join.Response deserializedObject, bool isShorten = true)
        {
            // A null Response encodes as an empty dictionary. The string parser above rejects that
            // as empty, so null does not survive a round trip.
            var jsonObject = new Dictionary<string, object>();

            if (deserializedObject == null)
            {
                return jsonObject;
            }

            if (isShorten)
            {
                // Enums are written by member name through ToString(), not as their numeric value.
                jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

                // Null reference fields are left out rather than written as null, so a reader
                // finds the key absent.
                if (deserializedObject.GachaRoomInfo != null)
                {
                    jsonObject.Add("GachaRoomInfo", JsonDeserializer_GachaRoomInfo.EncodeJsonObject(deserializedObject.GachaRoomInfo, isShorten));
                }

                // Numbers and bools are written as invariant-culture strings. For example, Fp 1500
                // gives "1500" with no group separator and true gives "True", whatever the device
                // locale is.
                jsonObject.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));

                if (deserializedObject.ServicePath != null)
                {
                    jsonObject.Add("P", deserializedObject.ServicePath );
                }

                jsonObject.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("B", deserializedObject.BaseErrorCode.ToString());

                if (deserializedObject.MessageKey != null)
                {
                    jsonObject.Add("K", deserializedObject.MessageKey );
                }

                if (deserializedObject.MessageArg != null)
                {
                    jsonObject.Add("A", deserializedObject.MessageArg );
                }

                // The mission list key is added even when the list is null; what EncodeArray
                // produces in that case is decided by that helper.
                jsonObject.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // Every key in a branch must be distinct, because Dictionary.Add throws on a
                // repeated key.
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // This branch mirrors the one above and differs only in the full key names for the
                // ten shortened fields.
                jsonObject.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

                if (deserializedObject.GachaRoomInfo != null)
                {
                    jsonObject.Add("GachaRoomInfo", JsonDeserializer_GachaRoomInfo.EncodeJsonObject(deserializedObject.GachaRoomInfo, isShorten));
                }

                jsonObject.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));

                if (deserializedObject.ServicePath != null)
                {
                    jsonObject.Add("ServicePath", deserializedObject.ServicePath );
                }

                jsonObject.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());

                if (deserializedObject.MessageKey != null)
                {
                    jsonObject.Add("MessageKey", deserializedObject.MessageKey );
                }

                if (deserializedObject.MessageArg != null)
                {
                    jsonObject.Add("MessageArg", deserializedObject.MessageArg );
                }

                jsonObject.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                jsonObject.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
            }

            return jsonObject;
        }
    }
}
