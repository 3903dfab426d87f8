//[BattleRegisterEndlessArea Response]
//  ServicePath{Type: string, Length: 0, Range: , Attr: NullValue}
//  RequestLatency{Type: long, Length: 0, Range: , Attr: NullValue}
//  ProcessDelayMs{Type: long, Length: 0, Range: , Attr: NullValue}
//  ProcessTimeMs{Type: long, Length: 0, Range: , Attr: NullValue}
//  ResponseTimeMs{Type: long, Length: 0, Range: , Attr: NullValue}
//  NeedUpdateAsset{Type: bool, Length: 0, Range: , Attr: NullValue}
//  BaseErrorCode{EnumType: BaseErrorCode, Length: 0, Range: , Attr: NullValue}
//  MessageKey{Type: string, Length: 0, Range: , Attr: NullValue}
//  MessageArg{Type: string, Length: 0, Range: , Attr: NullValue}
//  UpdatedMissionInfos{Type: UserMissionInfo[], Length: 0, Range: , Attr: NullValue}
//  IsUserRegistered{Type: bool, Length: 0, Range: , Attr: NullValue}
//  ErrorCode{EnumType: ErrorCode, Length: 0, Range: , Attr: NullValue}
//  BattleDataTransfer{Type: BattleDataTransfer, Length: 0, Range: , Attr: NullValue}
//  BattleHostInfo{Type: BattleHostInfo, Length: 0, Range: , Attr: NullValue}
//  UserInfo{Type: EndlessAreaUserInfo, Length: 0, Range: , Attr: NullValue}
//  Type{EnumType: EndlessAreaBattleStartType, Length: 0, Range: , Attr: NullValue}
//  ItemData{Type: UserItemData, Length: 0, Range: , Attr: NullValue}
//  Cash{Type: long, Length: 0, Range: , Attr: NullValue}
//  FreeCash{Type: long, Length: 0, Range: , Attr: NullValue}
//
//[Dependent Variables]

using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.DataClass;

namespace Shared
{
/// <summary>
/// Converts a battle-register endless-area response between its typed object and JSON dictionaries,
/// in either a shortened-key or a full-key form chosen by the isShorten flag. Parsing goes from a
/// JSON string through MiniJSON into an IDictionary, and each property is then read by
/// BaseJsonDeserializer; nested objects and the mission array are handed to the matching per-type
/// deserializers. Encoding walks the same properties back into a Dictionary&lt;string, object&gt;,
/// which MiniJSON turns into text. Only the ten common response fields listed by
/// GetConvertDictionary get short keys; every other property keeps its full name in both forms, so
/// the shortened and full branches must stay in step with that table.
/// </summary>
public static class JsonDeserializer_Shared_BattleRegisterEndlessArea_Response
{
    #region SERVICE_NAME

    /// <summary>
    /// Gives back string.Empty for this response, in contrast to the request class below, which
    /// returns its type's ServiceName constant.
    /// </summary>
    public static string GetServiceName()
    {
        return string.Empty;
    }

    #endregion // SERVICE_NAME

    #region CONVERT_DICTIONARY

    /// <summary>
    /// Builds a fresh map between full property names and their one-letter wire keys on each call.
    /// With isPropertyToShorten true it maps full to short, for example "RequestLatency" to "L";
    /// with false it maps the reverse, "L" to "RequestLatency".
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        // Only the ten shared response fields appear here. ErrorCode, BattleDataTransfer,
        // UserInfo, Cash, IsUserRegistered and the other fields after those ten have no short
        // form, so they are left out of the table. Dictionary.Add throws on a repeated key, so any
        // new entry needs a name and a letter not already used in either branch.
        if (isPropertyToShorten) {
            dic.Add("ServicePath", "P");
            dic.Add("RequestLatency", "L");
            dic.Add("ProcessDelayMs", "D");
            dic.Add("ProcessTimeMs", "T");
            dic.Add("ResponseTimeMs", "R");
            dic.Add("NeedUpdateAsset", "U");
            dic.Add("BaseErrorCode", "B");
            dic.Add("MessageKey", "K");
            dic.Add("MessageArg", "A");
            dic.Add("UpdatedMissionInfos", "M");
        } else {
            dic.Add("P", "ServicePath");
            dic.Add("L", "RequestLatency");
            dic.Add("D", "ProcessDelayMs");
            dic.Add("T", "ProcessTimeMs");
            dic.Add("R", "ResponseTimeMs");
            dic.Add("U", "NeedUpdateAsset");
            dic.Add("B", "BaseErrorCode");
            dic.Add("K", "MessageKey");
            dic.Add("A", "MessageArg");
            dic.Add("M", "UpdatedMissionInfos");
        }
        return dic;
    }

    #endregion // CONVERT_DICTIONARY

    #region PARSE

    /// <summary>
    /// Entry point for raw text: MiniJSON parses the string, and the result is accepted only if it
    /// is a JSON object with at least one member.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out BattleRegisterEndlessArea.Response deserializedObject, bool isShorten = true)
    {
        System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;

        // A JSON array, a scalar or {} all land here. The caller still receives a newly
        // constructed Response rather than an unassigned out value, but the false return tells it
        // nothing was read.
        if (d == null || d.Count == 0)
        {
            deserializedObject = new BattleRegisterEndlessArea.Response();
            return false;
        }
        // Non-empty objects go on to the dictionary overload, which does the field-by-field
        // reading.
        return ParseJsonObject(d, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Reads every property from an already-parsed dictionary. The isShorten flag only changes
    /// which key is looked up for the ten common fields; the rest use the same full-name key in
    /// both branches. It always returns true, so a missing or mistyped key is left to
    /// BaseJsonDeserializer to handle and never turns into a false result here.
    /// </summary>
    public static bool ParseJsonObject(System.Collections.IDictionary d, out BattleRegisterEndlessArea.Response deserializedObject, bool isShorten = true)
    {
        // Starting from a new object means any property not set below keeps whatever the Response
        // constructor gives it.
        deserializedObject = new BattleRegisterEndlessArea.Response();
        if (isShorten == true) {
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BattleRegisterEndlessArea.ErrorCode>(d, "ErrorCode");
            // Nested objects are passed isShorten and the matching per-type ParseJsonObject, so
            // the same key form is applied all the way down the tree.
            deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass<DataClass.BattleDataTransfer>(d, "BattleDataTransfer", isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject);
            deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
            deserializedObject.UserInfo = BaseJsonDeserializer.ParseClass<DataClass.EndlessAreaUserInfo>(d, "UserInfo", isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.ParseJsonObject);
            deserializedObject.Type = BaseJsonDeserializer.ParseEnum<DataClass.EndlessAreaBattleStartType>(d, "Type");
            deserializedObject.ItemData = BaseJsonDeserializer.ParseClass<DataClass.UserItemData>(d, "ItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
            deserializedObject.Cash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Cash");
            deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "FreeCash");
            // From here the ten common fields use their single-letter keys, matching the pairs in
            // GetConvertDictionary; for example, the value stored under "L" becomes
            // RequestLatency.
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "B");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
            // The mission list is the only array; ParseArray applies the UserMissionInfo parser to
            // each element with the same isShorten flag.
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            // IsUserRegistered is looked up by its full name in both branches, since it has no
            // entry in the convert table.
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
        } else {
            deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<BattleRegisterEndlessArea.ErrorCode>(d, "ErrorCode");
            deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass<DataClass.BattleDataTransfer>(d, "BattleDataTransfer", isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject);
            deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
            deserializedObject.UserInfo = BaseJsonDeserializer.ParseClass<DataClass.EndlessAreaUserInfo>(d, "UserInfo", isShorten, JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.ParseJsonObject);
            deserializedObject.Type = BaseJsonDeserializer.ParseEnum<DataClass.EndlessAreaBattleStartType>(d, "Type");
            deserializedObject.ItemData = BaseJsonDeserializer.ParseClass<DataClass.UserItemData>(d, "ItemData", isShorten, JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject);
            deserializedObject.Cash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "Cash");
            deserializedObject.FreeCash = BaseJsonDeserializer.ParseValue<System.Int64>(d, "FreeCash");
            deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
            deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
            deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
            deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
            deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
            deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
            deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
            deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
            deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
        }
        return true;
    }

    #endregion // PARSE

    #region ENCODE

    /// <summary>
    /// Serializes via EncodeJsonObject, so the two methods always agree on keys and on which null
    /// members are left out.
    /// </summary>
    public static string EncodeJsonString(BattleRegisterEndlessArea.Response deserializedObject, bool isShorten = true)
    {
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}

    /// <summary>
    /// Builds the dictionary that MiniJSON later writes out. Scalars are stored as strings rather
    /// than numbers, enums by their names, and nested objects as the dictionaries their own
    /// encoders return.
    /// </summary>
    public static Dictionary<string, object> EncodeJsonObject(BattleRegisterEndlessArea.Response deserializedObject, bool isShorten = true)
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        // A null response yields an empty dictionary, which EncodeJsonString writes as {}; parsing
        // that text back returns false because of the empty-object check.
        if (deserializedObject == null) { return dic; }
        if (isShorten) {
            // Enums are written with ToString, which gives the member name, or the number as text
            // for a value with no named member.
            dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            // Nested objects are added only when non-null, so a null member here shows up as a
            // missing key on the parse side.
            if (deserializedObject.BattleDataTransfer != null) { dic.Add("BattleDataTransfer", JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten)); }
            if (deserializedObject.BattleHostInfo != null) { dic.Add("BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten)); }
            if (deserializedObject.UserInfo != null) { dic.Add("UserInfo", JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.EncodeJsonObject(deserializedObject.UserInfo, isShorten)); }
            dic.Add("Type", deserializedObject.Type.ToString());
            if (deserializedObject.ItemData != null) { dic.Add("ItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.ItemData, isShorten)); }
            // Numbers use the invariant culture so the text never picks up a locale's group or
            // sign symbols; Cash 1200 is stored as "1200".
            dic.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
            dic.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture));
            // Strings are written as they are and skipped when null, unlike the value-type fields,
            // which are always present.
            if (deserializedObject.ServicePath != null) { dic.Add("P", deserializedObject.ServicePath); }
            dic.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
            dic.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
            dic.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            dic.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
            // bool.ToString gives the capitalized strings "True" or "False", and MiniJSON writes
            // them as quoted strings rather than JSON literals.
            dic.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
            dic.Add("B", deserializedObject.BaseErrorCode.ToString());
            if (deserializedObject.MessageKey != null) { dic.Add("K", deserializedObject.MessageKey); }
            if (deserializedObject.MessageArg != null) { dic.Add("A", deserializedObject.MessageArg); }
            // UpdatedMissionInfos is added without a null check, which leaves the null case to
            // BaseJsonDeserializer.EncodeArray. Each element goes through the UserMissionInfo
            // encoder with the same isShorten flag.
            dic.Add("M", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
            dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        } else {
            dic.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
            if (deserializedObject.BattleDataTransfer != null) { dic.Add("BattleDataTransfer", JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten)); }
            if (deserializedObject.BattleHostInfo != null) { dic.Add("BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten)); }
            if (deserializedObject.UserInfo != null) { dic.Add("UserInfo", JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.EncodeJsonObject(deserializedObject.UserInfo, isShorten)); }
            dic.Add("Type", deserializedObject.Type.ToString());
            if (deserializedObject.ItemData != null) { dic.Add("ItemData", JsonDeserializer_Shared_DataClass_UserItemData.EncodeJsonObject(deserializedObject.ItemData, isShorten)); }
            dic.Add("Cash", deserializedObject.Cash.ToString(CultureInfo.InvariantCulture));
            dic.Add("FreeCash", deserializedObject.FreeCash.ToString(CultureInfo.InvariantCulture));
            if (deserializedObject.ServicePath != null) { dic.Add("ServicePath", deserializedObject.ServicePath); }
            dic.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
            dic.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
            dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            dic.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
            dic.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
            dic.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
            if (deserializedObject.MessageKey != null) { dic.Add("MessageKey", deserializedObject.MessageKey); }
            if (deserializedObject.MessageArg != null) { dic.Add("MessageArg", deserializedObject.MessageArg); }
            dic.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
            dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        }
        return dic;
    }

    #endregion // ENCODE
}

} // Shared
