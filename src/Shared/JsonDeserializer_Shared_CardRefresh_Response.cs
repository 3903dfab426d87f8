/*
 * Converts card refresh response objects to and from MiniJSON dictionaries and strings, using
 * either single-letter keys or full property-name keys depending on the isShorten flag. Parsing
 * runs from a JSON string through MiniJSON into an IDictionary, then field by field through the
 * BaseJsonDeserializer helpers. Nested objects and arrays are handed to each element type's own
 * JsonDeserializer class with the same flag. Encoding runs the other way: EncodeJsonObject builds
 * a Dictionary<string, object> and EncodeJsonString serializes it. Only the base fields change key
 * between layouts, and GetConvertDictionary lists those same renamings, so the parser, the encoder
 * and the map must stay in step.
 */
namespace Shared
{
    /// <summary>
    /// Holds no state, and every method builds fresh dictionaries or objects, so calls need no
    /// particular order.
    /// </summary>
    public static class JsonDeserializer_Shared_CardRefresh_Response
    {
        /// <summary>
        /// Returns an empty string for this response type, unlike the request converter below,
        /// which returns its type's ServiceName.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds a new lookup on each call between full property names and the one-letter keys of
        /// the shortened layout. True gives full-to-short and false gives short-to-full. Only the
        /// ten base fields appear, so names such as ErrorCode or UserCardInfos have no entry and
        /// keep their full name in both layouts.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> convertDic = new System.Collections.Generic.Dictionary<string, string>();

            // Each letter must stay unique within this map, because Dictionary.Add throws on a
            // repeated key. For example, giving another field the letter "L" would fail whichever
            // direction is built.
            if (isPropertyToShorten)
            {
                convertDic.Add("ServicePath", "P");
                convertDic.Add("RequestLatency", "L");
                convertDic.Add("ProcessDelayMs", "D");
                convertDic.Add("ProcessTimeMs", "T");
                convertDic.Add("ResponseTimeMs", "R");
                convertDic.Add("NeedUpdateAsset", "U");
                convertDic.Add("BaseErrorCode", "B");
                convertDic.Add("MessageKey", "K");
                convertDic.Add("MessageArg", "A");
                convertDic.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                // Mirror of the branch above, keyed by letter, so looking up "R" yields
                // ResponseTimeMs.
                convertDic.Add("P", "ServicePath");
                convertDic.Add("L", "RequestLatency");
                convertDic.Add("D", "ProcessDelayMs");
                convertDic.Add("T", "ProcessTimeMs");
                convertDic.Add("R", "ResponseTimeMs");
                convertDic.Add("U", "NeedUpdateAsset");
                convertDic.Add("B", "BaseErrorCode");
                convertDic.Add("K", "MessageKey");
                convertDic.Add("A", "MessageArg");
                convertDic.Add("M", "UpdatedMissionInfos");
            }

            return convertDic;
        }

        /// <summary>
        /// Entry point for raw text. It returns false with a default-constructed response when the
        /// text does not deserialize to a non-empty JSON object, and otherwise defers to the
        /// dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.CardRefresh.Response deserializedObject, bool isShorten = true)
        {
            // The as cast turns any non-object result, such as a top-level array or number, into
            // null, so it falls into the failure branch below.
            System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;

            // An empty object is also treated as failure. Encoding a null response yields an empty
            // dictionary, so parsing that output back returns false.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.CardRefresh.Response();
                return false;
            }

            // The dictionary overload builds the result; this overload only screens out unusable
            // input.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Fills a new response from an already-parsed dictionary and always returns true. The
        /// caller's flag picks which key names are looked up, and what an absent key produces is
        /// left to the BaseJsonDeserializer helpers.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.CardRefresh.Response deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.CardRefresh.Response();

            // Both branches read the same fields in the same order and differ only in the keys of
            // the ten base fields. For example, ServicePath is read from "P" here and from
            // "ServicePath" in the else branch.
            if (isShorten)
            {
                // Response-specific fields use their full names in both layouts.
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CardRefresh.ErrorCode>(d, "ErrorCode");
                // Each element is decoded by its own type's ParseJsonObject and receives the same
                // isShorten flag, so child keys follow the same layout as this object.
                deserializedObject.UserCardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "UserCardInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
                deserializedObject.CardDeckInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.CardDeckInfo>(d, "CardDeckInfos", isShorten, JsonDeserializer_Shared_DataClass_CardDeckInfo.ParseJsonObject);
                deserializedObject.CardCollections = BaseJsonDeserializer.ParseArray<Shared.DataClass.CardCollection>(d, "CardCollections", isShorten, JsonDeserializer_Shared_DataClass_CardCollection.ParseJsonObject);
                // TokenItemData is a single nested object rather than an array, so it goes through
                // ParseClass.
                deserializedObject.TokenItemData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>(d, "TokenItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
                deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<int>(d, "EmblemIndex");
                deserializedObject.SeasonId = BaseJsonDeserializer.ParseValue<int>(d, "SeasonId");
                deserializedObject.MissionEventId = BaseJsonDeserializer.ParseValue<int>(d, "MissionEventId");
                deserializedObject.UserItemDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserItemData>(d, "UserItemDatas", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
                deserializedObject.EpisodeCard = BaseJsonDeserializer.ParseArray<System.Int32>(d, "EpisodeCard");
                deserializedObject.SeasonCard = BaseJsonDeserializer.ParseArray<System.Int32>(d, "SeasonCard");
                deserializedObject.PointPlusCard = BaseJsonDeserializer.ParseArray<System.Int32>(d, "PointPlusCard");
                deserializedObject.PointCard = BaseJsonDeserializer.ParseArray<System.Int32>(d, "PointCard");
                // From here on, the base fields use the single-letter keys listed by
                // GetConvertDictionary(true).
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
                // Enums go through ParseEnum rather than ParseValue; EncodeJsonObject writes them
                // with ToString, which produces their names.
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
                // UpdatedMissionInfos is the only array with a short key, "M".
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                // IsUserRegistered has no short key and is read by its full name in both branches.
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CardRefresh.ErrorCode>(d, "ErrorCode");
                deserializedObject.UserCardInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardInfo>(d, "UserCardInfos", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
                deserializedObject.CardDeckInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.CardDeckInfo>(d, "CardDeckInfos", isShorten, JsonDeserializer_Shared_DataClass_CardDeckInfo.ParseJsonObject);
                deserializedObject.CardCollections = BaseJsonDeserializer.ParseArray<Shared.DataClass.CardCollection>(d, "CardCollections", isShorten, JsonDeserializer_Shared_DataClass_CardCollection.ParseJsonObject);
                deserializedObject.TokenItemData = BaseJsonDeserializer.ParseClass<Shared.DataClass.UserItemData>(d, "TokenItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
                deserializedObject.EmblemIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EmblemIndex");
                deserializedObject.SeasonId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SeasonId");
                deserializedObject.MissionEventId = BaseJsonDeserializer.ParseValue<System.Int32>(d, "MissionEventId");
                deserializedObject.UserItemDatas = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserItemData>(d, "UserItemDatas", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
                deserializedObject.EpisodeCard = BaseJsonDeserializer.ParseArray<System.Int32>(d, "EpisodeCard");
                deserializedObject.SeasonCard = BaseJsonDeserializer.ParseArray<System.Int32>(d, "SeasonCard");
                deserializedObject.PointPlusCard = BaseJsonDeserializer.ParseArray<System.Int32>(d, "PointPlusCard");
                deserializedObject.PointCard = BaseJsonDeserializer.ParseArray<System.Int32>(d, "PointCard");
                // Full-name layout: the same base fields, keyed by the names that
                // GetConvertDictionary(false) maps to.
                deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
                deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
                deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
                deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
                deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
                deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
                deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
                deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }

            // Success is reported whatever keys were present; only the string overload can return
            // false.
            return true;
        }

        /// <summary>
        /// Serializes the dictionary from EncodeJsonObject. A null response therefore becomes an
        /// empty JSON object, which ParseJsonObject(string) rejects.
        /// </summary>
        public static string EncodeJsonString(Shared.CardRefresh.Response deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Builds the JSON-ready dictionary using the same key choice as the parser, so output
        /// written in one layout parses back correctly only with the same isShorten value. Numbers
        /// and booleans are stored as invariant-culture strings rather than numeric values. For
        /// example, RequestLatency 42 with ServicePath "x" becomes "P":"x","L":"42" when shortened
        /// and "ServicePath":"x","RequestLatency":"42" otherwise.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.CardRefresh.Response deserializedObject, bool isShorten = true)
        {
            System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();

            // A null response yields an empty dictionary rather than throwing.
            if (deserializedObject == null)
            {
                return dic;
            }

            if (isShorten)
            {
                // Enums are written as their names via ToString.
                dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

                // Array fields are always added, even when null; what EncodeArray writes for a
                // null array is up to that helper.
                dic.Add("UserCardInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UserCardInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));

                dic.Add("CardDeckInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.CardDeckInfos, isShorten, JsonDeserializer_Shared_DataClass_CardDeckInfo.EncodeJsonObject));

                dic.Add("CardCollections", BaseJsonDeserializer.EncodeArray(deserializedObject.CardCollections, isShorten, JsonDeserializer_Shared_DataClass_CardCollection.EncodeJsonObject));

                // A null reference field is left out entirely instead of written as null, so its
                // key is absent from the output; the same rule applies to the string fields below.
                if (deserializedObject.TokenItemData != null)
                {
                    dic.Add("TokenItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.TokenItemData, isShorten));
                }

                // InvariantCulture keeps the text independent of the current culture's number
                // settings, such as its negative sign.
                dic.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("SeasonId", deserializedObject.SeasonId.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("MissionEventId", deserializedObject.MissionEventId.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("UserItemDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.UserItemDatas, isShorten, JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));

                dic.Add("EpisodeCard", BaseJsonDeserializer.EncodeArray(deserializedObject.EpisodeCard));

                dic.Add("SeasonCard", BaseJsonDeserializer.EncodeArray(deserializedObject.SeasonCard));

                dic.Add("PointPlusCard", BaseJsonDeserializer.EncodeArray(deserializedObject.PointPlusCard));

                dic.Add("PointCard", BaseJsonDeserializer.EncodeArray(deserializedObject.PointCard));

                if (deserializedObject.ServicePath != null)
                {
                    dic.Add("P", deserializedObject.ServicePath);
                }

                dic.Add("L", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("D", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("T", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("R", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // Booleans become the text "True" or "False", not JSON true/false literals.
                dic.Add("U", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // BaseErrorCode goes under "B" as its enum name.
                dic.Add("B", deserializedObject.BaseErrorCode.ToString());

                if (deserializedObject.MessageKey != null)
                {
                    dic.Add("K", deserializedObject.MessageKey);
                }

                if (deserializedObject.MessageArg != null)
                {
                    dic.Add("A", deserializedObject.MessageArg);
                }

                // Mission entries are encoded with the same flag, so their own keys follow this
                // object's layout.
                dic.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));

                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Full-name branch: the same order and null handling as above, with the base
                // fields written under their property names.
                dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

                dic.Add("UserCardInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UserCardInfos, isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject));

                dic.Add("CardDeckInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.CardDeckInfos, isShorten, JsonDeserializer_Shared_DataClass_CardDeckInfo.EncodeJsonObject));

                dic.Add("CardCollections", BaseJsonDeserializer.EncodeArray(deserializedObject.CardCollections, isShorten, JsonDeserializer_Shared_DataClass_CardCollection.EncodeJsonObject));

                if (deserializedObject.TokenItemData != null)
                {
                    dic.Add("TokenItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.TokenItemData, isShorten));
                }

                dic.Add("EmblemIndex", deserializedObject.EmblemIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("SeasonId", deserializedObject.SeasonId.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("MissionEventId", deserializedObject.MissionEventId.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("UserItemDatas", BaseJsonDeserializer.EncodeArray(deserializedObject.UserItemDatas, isShorten, JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject));

                dic.Add("EpisodeCard", BaseJsonDeserializer.EncodeArray(deserializedObject.EpisodeCard));

                dic.Add("SeasonCard", BaseJsonDeserializer.EncodeArray(deserializedObject.SeasonCard));

                dic.Add("PointPlusCard", BaseJsonDeserializer.EncodeArray(deserializedObject.PointPlusCard));

                dic.Add("PointCard", BaseJsonDeserializer.EncodeArray(deserializedObject.PointCard));

                if (deserializedObject.ServicePath != null)
                {
                    dic.Add("ServicePath", deserializedObject.ServicePath);
                }

                dic.Add("RequestLatency", deserializedObject.RequestLatency.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());

                if (deserializedObject.MessageKey != null)
                {
                    dic.Add("MessageKey", deserializedObject.MessageKey);
                }

                if (deserializedObject.MessageArg != null)
                {
                    dic.Add("MessageArg", deserializedObject.MessageArg);
                }

                dic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));

                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            // Each key is added at most once per branch; Dictionary.Add would throw if a new field
            // reused a key already written.
            return dic;
        }
    }
}
