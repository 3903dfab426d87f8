/*
 * Converts a SupportEgg response object to and from MiniJSON dictionaries and strings, using
 * either a shortened or a full key layout. Parsing runs from text through Json.Deserialize into
 * the IDictionary overload, which fills a fresh Response field by field with BaseJsonDeserializer
 * helpers. Encoding runs from the object through the EncodeJsonObject dictionary into
 * Json.Serialize. The isShorten flag picks the key set and is passed down to the nested
 * SupporterData and UserMissionInfo converters, so a whole object tree uses one layout.
 * GetConvertDictionary exposes the same long-to-short renaming as a lookup table, so its entries
 * and both branches of the parse and encode methods have to be changed together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using Shared;
using Shared.BaseSocketItem;
using Shared.SupportEgg;

namespace Shared
{
public static class JsonDeserializer_Shared_SupportEgg_Response
{
    /// <summary>
    /// Returns an empty string rather than a service name, unlike the SupportedFriendList request
    /// converter, which returns its Request.ServiceName constant.
    /// </summary>
    public static string GetServiceName()
    {
        return string.Empty;
    }

    /// <summary>
    /// Builds a new table on each call. With isPropertyToShorten true it maps full property names
    /// to one-letter keys ("RequestLatency" → "L"); with false it maps them back ("L" →
    /// "RequestLatency"). Only the ten common response members are listed. ErrorCode,
    /// SupporterData, IsUserRegistered and the other egg-specific fields keep their full names in
    /// both layouts and never appear here.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary( bool isPropertyToShorten = true)
    {
        Dictionary<string, string> convertDict = new Dictionary<string, string>();

        if ( isPropertyToShorten == true)
        {
            convertDict.Add("ServicePath", "P");
            convertDict.Add("RequestLatency", "L");
            convertDict.Add("ProcessDelayMs", "D");
            convertDict.Add("ProcessTimeMs", "T");
            convertDict.Add("ResponseTimeMs", "R");
            convertDict.Add("NeedUpdateAsset", "U");
            convertDict.Add("BaseErrorCode", "B");
            convertDict.Add("MessageKey", "K");
            convertDict.Add("MessageArg", "A");
            convertDict.Add("UpdatedMissionInfos", "M");
        }
        else
        {
            // This reverse block must stay the exact inverse of the block above, otherwise a key
            // shortened one way would not map back to the same property.
            convertDict.Add("P", "ServicePath");
            convertDict.Add("L", "RequestLatency");
            convertDict.Add("D", "ProcessDelayMs");
            convertDict.Add("T", "ProcessTimeMs");
            convertDict.Add("R", "ResponseTimeMs");
            convertDict.Add("U", "NeedUpdateAsset");
            convertDict.Add("B", "BaseErrorCode");
            convertDict.Add("K", "MessageKey");
            convertDict.Add("A", "MessageArg");
            convertDict.Add("M", "UpdatedMissionInfos");
        }
        return convertDict;
    }

    /// <summary>
    /// Accepts raw JSON text. When the text does not yield a non-empty JSON object, it returns
    /// false together with a default-constructed Response, so callers get a non-null object even on
    /// failure.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out Shared.SupportEgg.Response deserializedObject, bool isShorten = true)
    {
        IDictionary dictionary = null;
        // The as-cast turns a top-level array, string or number into null, so such input takes the
        // same failure branch as an empty object {}.
        dictionary = Json.Deserialize(jsonString) as IDictionary;
        if (dictionary == null || dictionary.Count == 0)
        {
            deserializedObject = new Shared.SupportEgg.Response();
            return false;
        }
        else
        {
            // Delegates to the IDictionary overload and returns its result unchanged.
            return ParseJsonObject(dictionary, out deserializedObject, isShorten);
        }  
    }

    /// <summary>
    /// Fills a new Response from an already-deserialized dictionary and returns true in both
    /// layouts. It does not check whether any key was present, so absent members get whatever the
    /// BaseJsonDeserializer helpers yield for a missing key.
    /// </summary>
    public static bool ParseJsonObject(IDictionary d, out Shared.SupportEgg.Response deserializedObject, bool isShorten = true)
    {
        deserializedObject = new Shared.SupportEgg.Response();

        // Both branches read the same members in the same order. Only the ten common members from
        // GetConvertDictionary switch between one-letter and full keys.
        if ( isShorten == true)
        {
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.SupportEgg.ErrorCode>(d, "ErrorCode");
            // isShorten is passed to the nested SupporterData parser so the child object is read
            // with the same key layout as this one.
            deserializedObject.SupporterData = BaseJsonDeserializer.ParseClass<Shared.DataClass.SupporterData>(d, "SupporterData", isShorten, JsonDeserializer_Shared_DataClass_SupporterData.ParseJsonObject);
            deserializedObject.EndHatchTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "EndHatchTimeMs");
            deserializedObject.SupporterList = BaseJsonDeserializer.ParseArray<String>(d, "SupporterList");
            deserializedObject.AddedFp = BaseJsonDeserializer.ParseValue<Int32>(d, "AddedFp");
            deserializedObject.Fp = BaseJsonDeserializer.ParseValue<Int32>(d, "Fp");
            deserializedObject.AddedBonusFp = BaseJsonDeserializer.ParseValue<Int32>(d, "AddedBonusFp");
            deserializedObject.AddedBonusMoney = BaseJsonDeserializer.ParseValue<Int32>(d, "AddedBonusMoney");
            deserializedObject.BuffAddedBonusMoney = BaseJsonDeserializer.ParseValue<Int64>(d, "BuffAddedBonusMoney");
            deserializedObject.NewBonusMoney = BaseJsonDeserializer.ParseValue<Int64>(d, "NewBonusMoney");
            deserializedObject.AddedBonusSp = BaseJsonDeserializer.ParseValue<Int32>(d, "AddedBonusSp");
            deserializedObject.NewBonusSp = BaseJsonDeserializer.ParseValue<Int32>(d, "NewBonusSp");
            deserializedObject.BonusMessage = BaseJsonDeserializer.ParseValue<String>(d, "BonusMessage");
            deserializedObject.IsSupportable = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsSupportable");
            // P, L, D, T, R, U, B, K, A and M are exactly the shortened keys produced by
            // GetConvertDictionary(true).
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "P");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "L");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "D");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "T");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "R");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "U");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "K");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "A");
            // Each mission entry is parsed by the UserMissionInfo converter with the same
            // isShorten flag.
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            // IsUserRegistered is read under its full name in both layouts because it is not in
            // the conversion table.
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
        }
        else
        {
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.SupportEgg.ErrorCode>(d, "ErrorCode");
            deserializedObject.SupporterData = BaseJsonDeserializer.ParseClass<Shared.DataClass.SupporterData>(d, "SupporterData", isShorten, JsonDeserializer_Shared_DataClass_SupporterData.ParseJsonObject);
            deserializedObject.EndHatchTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "EndHatchTimeMs");
            deserializedObject.SupporterList = BaseJsonDeserializer.ParseArray<String>(d, "SupporterList");
            deserializedObject.AddedFp = BaseJsonDeserializer.ParseValue<Int32>(d, "AddedFp");
            deserializedObject.Fp = BaseJsonDeserializer.ParseValue<Int32>(d, "Fp");
            deserializedObject.AddedBonusFp = BaseJsonDeserializer.ParseValue<Int32>(d, "AddedBonusFp");
            deserializedObject.AddedBonusMoney = BaseJsonDeserializer.ParseValue<Int32>(d, "AddedBonusMoney");
            deserializedObject.BuffAddedBonusMoney = BaseJsonDeserializer.ParseValue<Int64>(d, "BuffAddedBonusMoney");
            deserializedObject.NewBonusMoney = BaseJsonDeserializer.ParseValue<Int64>(d, "NewBonusMoney");
            deserializedObject.AddedBonusSp = BaseJsonDeserializer.ParseValue<Int32>(d, "AddedBonusSp");
            deserializedObject.NewBonusSp = BaseJsonDeserializer.ParseValue<Int32>(d, "NewBonusSp");
            deserializedObject.BonusMessage = BaseJsonDeserializer.ParseValue<String>(d, "BonusMessage");
            deserializedObject.IsSupportable = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsSupportable");
            // These are the full-name counterparts of the one-letter keys read in the shortened
            // branch.
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<String>(d, "ServicePath");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<Int64>(d, "RequestLatency");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessDelayMs");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ProcessTimeMs");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<Int64>(d, "ResponseTimeMs");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<Boolean>(d, "NeedUpdateAsset");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<String>(d, "MessageKey");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<String>(d, "MessageArg");
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<Boolean>(d, "IsUserRegistered");
        }
        return true;
    }

    /// <summary>
    /// Serializes the dictionary built by EncodeJsonObject, so a null response becomes "{}".
    /// </summary>
    public static string EncodeJsonString(Shared.SupportEgg.Response deserializedObject, bool isShorten = true)
    {
        string retString = Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        return retString;
    }

    /// <summary>
    /// Builds a JSON-ready dictionary whose key choice mirrors ParseJsonObject for the same
    /// isShorten value. A response encoded in one layout must therefore be parsed with that same
    /// layout.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(Shared.SupportEgg.Response deserializedObject, bool isShorten = true)
    {
        Dictionary<string, object> dictionaryRetData = new Dictionary<string, object>();
        // A null response yields an empty dictionary instead of throwing.
        if ( deserializedObject == null)
        {
            return dictionaryRetData;
        }

        if ( isShorten == true)
        {
            // Enums are written through ToString(), which gives the member name for defined
            // values.
            dictionaryRetData.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            // Null reference members (SupporterData here, and the strings below) are left out of
            // the output entirely rather than written as JSON null.
            if ( deserializedObject.SupporterData != null) dictionaryRetData.Add("SupporterData", JsonDeserializer_Shared_DataClass_SupporterData.EncodeJsonObject(deserializedObject.SupporterData, isShorten));
            // Numbers and booleans are written as strings formatted with the invariant culture.
            // EndHatchTimeMs 1500 becomes "1500" and a true flag becomes "True", whatever the
            // current thread culture is.
            dictionaryRetData.Add("EndHatchTimeMs", deserializedObject.EndHatchTimeMs.ToString(CultureInfo.InvariantCulture));
            // Arrays are added without a null check here; how a null list is encoded is left to
            // EncodeArray.
            dictionaryRetData.Add("SupporterList", BaseJsonDeserializer.EncodeArray(deserializedObject.SupporterList));
            dictionaryRetData.Add("AddedFp", deserializedObject.AddedFp.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("AddedBonusFp", deserializedObject.AddedBonusFp.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("AddedBonusMoney", deserializedObject.AddedBonusMoney.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("BuffAddedBonusMoney", deserializedObject.BuffAddedBonusMoney.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("NewBonusMoney", deserializedObject.NewBonusMoney.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("AddedBonusSp", deserializedObject.AddedBonusSp.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("NewBonusSp", deserializedObject.NewBonusSp.ToString(CultureInfo.InvariantCulture));
            if ( deserializedObject.BonusMessage != null) dictionaryRetData.Add("BonusMessage", deserializedObject.BonusMessage);
            dictionaryRetData.Add("IsSupportable", deserializedObject.IsSupportable.ToString(CultureInfo.InvariantCulture));
            // With isShorten true, RequestLatency 120 is written as "L":"120"; the else branch
            // writes "RequestLatency":"120" instead.
            if ( deserializedObject.ServicePath != null) dictionaryRetData.Add("P", deserializedObject.ServicePath);
            dictionaryRetData.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("B", deserializedObject.BaseErrorCode.ToString());
            if ( deserializedObject.MessageKey != null) dictionaryRetData.Add("K", deserializedObject.MessageKey);
            if ( deserializedObject.MessageArg != null) dictionaryRetData.Add("A", deserializedObject.MessageArg);
            // Each mission info is encoded by the UserMissionInfo converter with the same
            // isShorten flag, which keeps the nested keys in the same layout.
            dictionaryRetData.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
            dictionaryRetData.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        }
        else
        {
            // Uses the same members and null rules as the shortened branch, with full names for
            // the ten common members.
            dictionaryRetData.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            if ( deserializedObject.SupporterData != null) dictionaryRetData.Add("SupporterData", JsonDeserializer_Shared_DataClass_SupporterData.EncodeJsonObject(deserializedObject.SupporterData, isShorten));
            dictionaryRetData.Add("EndHatchTimeMs", deserializedObject.EndHatchTimeMs.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("SupporterList", BaseJsonDeserializer.EncodeArray(deserializedObject.SupporterList));
            dictionaryRetData.Add("AddedFp", deserializedObject.AddedFp.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("AddedBonusFp", deserializedObject.AddedBonusFp.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("AddedBonusMoney", deserializedObject.AddedBonusMoney.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("BuffAddedBonusMoney", deserializedObject.BuffAddedBonusMoney.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("NewBonusMoney", deserializedObject.NewBonusMoney.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("AddedBonusSp", deserializedObject.AddedBonusSp.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("NewBonusSp", deserializedObject.NewBonusSp.ToString(CultureInfo.InvariantCulture));
            if ( deserializedObject.BonusMessage != null) dictionaryRetData.Add("BonusMessage", deserializedObject.BonusMessage);
            dictionaryRetData.Add("IsSupportable", deserializedObject.IsSupportable.ToString(CultureInfo.InvariantCulture));
            if ( deserializedObject.ServicePath != null) dictionaryRetData.Add("ServicePath", deserializedObject.ServicePath);
            dictionaryRetData.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
            dictionaryRetData.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
            if ( deserializedObject.MessageKey != null) dictionaryRetData.Add("MessageKey", deserializedObject.MessageKey);
            if ( deserializedObject.MessageArg != null) dictionaryRetData.Add("MessageArg", deserializedObject.MessageArg);
            dictionaryRetData.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
            dictionaryRetData.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        }

        return dictionaryRetData;
    }
}
}
