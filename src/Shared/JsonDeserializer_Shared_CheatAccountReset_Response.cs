/*
 * Converts the response of the account-reset cheat command between its typed object and the loose
 * dictionaries and JSON text that MiniJSON reads and writes. Both directions take a shorten flag
 * that selects the key names. When it is set, ten common response fields use one-letter keys, and
 * the reverse lookups come from GetConvertDictionary. The command-specific fields keep their full
 * names in both modes. Nested data classes and arrays are handed to their own mapper types through
 * BaseJsonDeserializer, and the same flag is passed down so the whole tree uses one naming mode.
 */
namespace Shared
{
    public static class JsonDeserializer_Shared_CheatAccountReset_Response
    {
        /// <summary>
        /// Returns an empty name, whereas the CheatBooster request mapper below returns its request
        /// type's ServiceName.
        /// </summary>
        public static string GetServiceName() { return string.Empty; }

        /// <summary>
        /// Builds a fresh rename table on each call, mapping full names to short keys when the flag
        /// is true and short keys back to full names when it is false. For example,
        /// "ResponseTimeMs" maps to "R" one way and "R" maps to "ResponseTimeMs" the other way.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> _dic = new System.Collections.Generic.Dictionary<string, string>();
            
            if (isPropertyToShorten)
            {
                // Only the ten common response fields get short keys, so ErrorCode, AccountInfo
                // and the other command fields have no entry and keep their full names. A new
                // short key must not repeat one already used here, because Dictionary.Add throws
                // on a duplicate key.
                _dic.Add("ServicePath", "P");
                _dic.Add("RequestLatency", "L");
                _dic.Add("ProcessDelayMs", "D");
                _dic.Add("ProcessTimeMs", "T");
                _dic.Add("ResponseTimeMs", "R");
                _dic.Add("NeedUpdateAsset", "U");
                _dic.Add("BaseErrorCode", "B");
                _dic.Add("MessageKey", "K");
                _dic.Add("MessageArg", "A");
                _dic.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                // This branch must stay the exact inverse of the branch above. It must also match
                // the literal keys used in ParseJsonObject and EncodeJsonObject, which do not read
                // this table.
                _dic.Add("P", "ServicePath");
                _dic.Add("L", "RequestLatency");
                _dic.Add("D", "ProcessDelayMs");
                _dic.Add("T", "ProcessTimeMs");
                _dic.Add("R", "ResponseTimeMs");
                _dic.Add("U", "NeedUpdateAsset");
                _dic.Add("B", "BaseErrorCode");
                _dic.Add("K", "MessageKey");
                _dic.Add("A", "MessageArg");
                _dic.Add("M", "UpdatedMissionInfos");
            }

            return _dic;
        }

        /// <summary>
        /// Deserializes raw JSON text and then fills the response from the resulting dictionary. On
        /// rejection the out value is still a new default response, never null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.CheatAccountReset.Response deserializedObject, bool isShorten = true)
        {
            // The "as" cast gives null when the top-level JSON value is not an object, such as
            // "[1,2]" or "42". That case, and an empty "{}", are both rejected with false.
            var _dic = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;
            if (_dic == null || _dic.Count == 0)
            {
                deserializedObject = new Shared.CheatAccountReset.Response();
                return false;
            }

            return ParseJsonObject(_dic, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Creates the result first so the out parameter is always assigned, then reads each field
        /// by name through BaseJsonDeserializer.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.CheatAccountReset.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.CheatAccountReset.Response();

            // The flag picks the key set for the ten common fields, and it is also passed to every
            // nested ParseClass and ParseArray call.
            if (isShorten)
            {
                // The command-specific fields are read under their full names in both branches, so
                // only the block from ServicePath to UpdatedMissionInfos differs between modes.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatAccountReset.ErrorCode>(d, "ErrorCode");
                deserializedObject.AccountInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.AccountInfo>(d, "AccountInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_AccountInfo.ParseJsonObject);
                deserializedObject.UserCardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "UserCardInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
                deserializedObject.CardDeckInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.CardDeckInfo>(d, "CardDeckInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_CardDeckInfo.ParseJsonObject);
                deserializedObject.AreaInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserAdventureData>(d, "AreaInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserAdventureData.ParseJsonObject);
                deserializedObject.UserAreaMapData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserAreaMapData>(d, "UserAreaMapData", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserAreaMapData.ParseJsonObject);
                deserializedObject.RewardBoxDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.RewardBoxData>(d, "RewardBoxDatas", isShorten, Shared.JsonDeserializer_Shared_DataClass_RewardBoxData.ParseJsonObject);
                deserializedObject.UserItemDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserItemData>(d, "UserItemDatas", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
                deserializedObject.EggData = BaseJsonDeserializer.ParseClass<Shared.DataClass.EggData>(d, "EggData", isShorten, Shared.JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject);
                // These one-letter keys must match the table in GetConvertDictionary and the keys
                // written by EncodeJsonObject.
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // IsUserRegistered has no short key and is read as "IsUserRegistered" in both
                // modes.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                // Reads the same fields as the shortened branch, with every key spelled out.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatAccountReset.ErrorCode>(d, "ErrorCode");
                deserializedObject.AccountInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.AccountInfo>(d, "AccountInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_AccountInfo.ParseJsonObject);
                deserializedObject.UserCardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "UserCardInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
                deserializedObject.CardDeckInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.CardDeckInfo>(d, "CardDeckInfos", isShorten, Shared.JsonDeserializer_Shared_DataClass_CardDeckInfo.ParseJsonObject);
                deserializedObject.AreaInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserAdventureData>(d, "AreaInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserAdventureData.ParseJsonObject);
                deserializedObject.UserAreaMapData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserAreaMapData>(d, "UserAreaMapData", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserAreaMapData.ParseJsonObject);
                deserializedObject.RewardBoxDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.RewardBoxData>(d, "RewardBoxDatas", isShorten, Shared.JsonDeserializer_Shared_DataClass_RewardBoxData.ParseJsonObject);
                deserializedObject.UserItemDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserItemData>(d, "UserItemDatas", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
                deserializedObject.EggData = BaseJsonDeserializer.ParseClass<Shared.DataClass.EggData>(d, "EggData", isShorten, Shared.JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject);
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

            // Returns true whatever keys the dictionary held, so success here only means a
            // dictionary was supplied.
            return true;
        }

        /// <summary>
        /// Builds the dictionary with EncodeJsonObject and hands it to MiniJSON for the JSON text.
        /// </summary>
        public static string EncodeJsonString(Shared.CheatAccountReset.Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Writes each field under the key that ParseJsonObject reads in the same mode, so encoding
        /// and then parsing with the same flag keeps the key names aligned.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.CheatAccountReset.Response deserializedObject, bool isShorten = true)
        {
            var _dic = new System.Collections.Generic.Dictionary<string, object>();
            // A null response gives an empty dictionary, which serializes to "{}". The string
            // overload of ParseJsonObject rejects that text with false.
            if (deserializedObject == null) { return _dic; }

            if (isShorten)
            {
                // Enum values are written as the member name from ToString, or as the number when
                // no member has that value.
                _dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                // A null nested object is left out of the output entirely rather than written as a
                // null value.
                if (deserializedObject.AccountInfo != null)
                {
                    _dic.Add("AccountInfo", Shared.JsonDeserializer_Shared_DataClass_AccountInfo.EncodeJsonObject(deserializedObject.AccountInfo, isShorten));
                }
                // Array fields are always added, even when the list is null, and
                // BaseJsonDeserializer.EncodeArray decides how that is represented.
                _dic.Add("UserCardInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardInfo>(deserializedObject.UserCardInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));
                _dic.Add("CardDeckInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.CardDeckInfo>(deserializedObject.CardDeckInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_CardDeckInfo.EncodeJsonObject));
                if (deserializedObject.AreaInfo != null)
                {
                    _dic.Add("AreaInfo", Shared.JsonDeserializer_Shared_DataClass_UserAdventureData.EncodeJsonObject(deserializedObject.AreaInfo, isShorten));
                }
                if (deserializedObject.UserAreaMapData != null)
                {
                    _dic.Add("UserAreaMapData", Shared.JsonDeserializer_Shared_DataClass_UserAreaMapData.EncodeJsonObject(deserializedObject.UserAreaMapData, isShorten));
                }
                _dic.Add("RewardBoxDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.RewardBoxData>(deserializedObject.RewardBoxDatas, isShorten, Shared.JsonDeserializer_Shared_DataClass_RewardBoxData.EncodeJsonObject));
                _dic.Add("UserItemDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserItemData>(deserializedObject.UserItemDatas, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));
                if (deserializedObject.EggData != null)
                {
                    _dic.Add("EggData", Shared.JsonDeserializer_Shared_DataClass_EggData.EncodeJsonObject(deserializedObject.EggData, isShorten));
                }
                // Null strings are skipped, so a missing "P" key on the reading side means the
                // string was null when it was written.
                if (deserializedObject.ServicePath != null)
                {
                    _dic.Add("P", deserializedObject.ServicePath);
                }
                // Numbers are written as invariant-culture strings, so a latency of 1500 becomes
                // "1500" whatever the thread culture is.
                _dic.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Booleans become the strings "True" or "False", not JSON true or false.
                _dic.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("B", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    _dic.Add("K", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    _dic.Add("A", deserializedObject.MessageArg);
                }
                _dic.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                // Written under its full name in both modes, matching how ParseJsonObject reads
                // it.
                _dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Mirrors the shortened branch with full key names, and keeps the same null checks
                // and string formatting.
                _dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
                if (deserializedObject.AccountInfo != null)
                {
                    _dic.Add("AccountInfo", Shared.JsonDeserializer_Shared_DataClass_AccountInfo.EncodeJsonObject(deserializedObject.AccountInfo, isShorten));
                }
                _dic.Add("UserCardInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardInfo>(deserializedObject.UserCardInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));
                _dic.Add("CardDeckInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.CardDeckInfo>(deserializedObject.CardDeckInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_CardDeckInfo.EncodeJsonObject));
                if (deserializedObject.AreaInfo != null)
                {
                    _dic.Add("AreaInfo", Shared.JsonDeserializer_Shared_DataClass_UserAdventureData.EncodeJsonObject(deserializedObject.AreaInfo, isShorten));
                }
                if (deserializedObject.UserAreaMapData != null)
                {
                    _dic.Add("UserAreaMapData", Shared.JsonDeserializer_Shared_DataClass_UserAreaMapData.EncodeJsonObject(deserializedObject.UserAreaMapData, isShorten));
                }
                _dic.Add("RewardBoxDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.RewardBoxData>(deserializedObject.RewardBoxDatas, isShorten, Shared.JsonDeserializer_Shared_DataClass_RewardBoxData.EncodeJsonObject));
                _dic.Add("UserItemDatas", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserItemData>(deserializedObject.UserItemDatas, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));
                if (deserializedObject.EggData != null)
                {
                    _dic.Add("EggData", Shared.JsonDeserializer_Shared_DataClass_EggData.EncodeJsonObject(deserializedObject.EggData, isShorten));
                }
                if (deserializedObject.ServicePath != null)
                {
                    _dic.Add("ServicePath", deserializedObject.ServicePath);
                }
                _dic.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _dic.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
                if (deserializedObject.MessageKey != null)
                {
                    _dic.Add("MessageKey", deserializedObject.MessageKey);
                }
                if (deserializedObject.MessageArg != null)
                {
                    _dic.Add("MessageArg", deserializedObject.MessageArg);
                }
                _dic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
                _dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            // The returned dictionary is new on each call, so the caller may add to it or change
            // it.
            return _dic;
        }

    }
}
