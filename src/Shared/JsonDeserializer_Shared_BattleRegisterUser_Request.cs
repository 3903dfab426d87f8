//[BattleRegisterUser Request]
//  RequestTimeMs{Type: long, Length: 0, Range: , Attr: NullValue}
//  ProcessTimeMs{Type: long, Length: 0, Range: , Attr: NullValue}
//  DeckNo{Type: int, Length: 0, Range: , Attr: NullValue}
//  VersionTimeMs{Type: long, Length: 0, Range: , Attr: NullValue}
//  BattleHashId{Type: string, Length: 0, Range: , Attr: NullValue}
//  LoginId{Type: string, Length: 0, Range: , Attr: NullValue}
//  SessionId{Type: string, Length: 0, Range: , Attr: NullValue}
//  BattleId{Type: long, Length: 0, Range: , Attr: NullValue}
//  IsUserRegistered{Type: bool, Length: 0, Range: , Attr: NullValue}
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
/// Converts a battle-register-user request between its typed object and JSON, using short keys or
/// full property names depending on the isShorten flag. Text is parsed by MiniJSON into an
/// IDictionary whose members are read one by one through BaseJsonDeserializer; encoding builds the
/// reverse dictionary for MiniJSON to serialize. Only RequestTimeMs, VersionTimeMs, LoginId and
/// SessionId have short keys; DeckNo, BattleHashId, BattleId, ProcessTimeMs and IsUserRegistered
/// keep their full names in both forms.
/// </summary>
public static class JsonDeserializer_Shared_BattleRegisterUser_Request
{
    #region SERVICE_NAME

    /// <summary>
    /// Unlike the response deserializer, this one reports the ServiceName constant declared on the
    /// request type.
    /// </summary>
    public static string GetServiceName()
    {
        return BattleRegisterUser.Request.ServiceName;
    }

    #endregion // SERVICE_NAME

    #region CONVERT_DICTIONARY

    /// <summary>
    /// Returns a new four-entry map on each call: full name to letter when isPropertyToShorten is
    /// true, e.g. "SessionId" to "S", and letter to full name otherwise.
    /// </summary>
    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        // The letters here are scoped to this request: "L" means LoginId here but RequestLatency
        // in the endless-area response table, so each table only applies to its own type.
        if (isPropertyToShorten) {
            dic.Add("RequestTimeMs", "R");
            dic.Add("VersionTimeMs", "V");
            dic.Add("LoginId", "L");
            dic.Add("SessionId", "S");
        } else {
            dic.Add("R", "RequestTimeMs");
            dic.Add("V", "VersionTimeMs");
            dic.Add("L", "LoginId");
            dic.Add("S", "SessionId");
        }
        return dic;
    }

    #endregion // CONVERT_DICTIONARY

    #region PARSE

    /// <summary>
    /// Returns false, with a fresh Request, when the text is not a non-empty JSON object; otherwise
    /// defers to the dictionary overload.
    /// </summary>
    public static bool ParseJsonObject(string jsonString, out BattleRegisterUser.Request deserializedObject, bool isShorten = true)
    {
        System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;

        if (d == null || d.Count == 0)
        {
            deserializedObject = new BattleRegisterUser.Request();
            return false;
        }
        return ParseJsonObject(d, out deserializedObject, isShorten);
    }

    /// <summary>
    /// Reads all nine fields. Only four keys change with isShorten, and the method returns true
    /// whatever keys are present or missing.
    /// </summary>
    public static bool ParseJsonObject(System.Collections.IDictionary d, out BattleRegisterUser.Request deserializedObject, bool isShorten = true)
    {
        deserializedObject = new BattleRegisterUser.Request();
        if (isShorten == true) {
            deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<System.Int32>(d, "DeckNo");
            deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<System.String>(d, "BattleHashId");
            deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<System.Int64>(d, "BattleId");
            deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
            // ProcessTimeMs has no short key, so it is read as "ProcessTimeMs" even in the
            // shortened branch.
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
            deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
            deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
            deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
        } else {
            deserializedObject.DeckNo = BaseJsonDeserializer.ParseValue<System.Int32>(d, "DeckNo");
            deserializedObject.BattleHashId = BaseJsonDeserializer.ParseValue<System.String>(d, "BattleHashId");
            deserializedObject.BattleId = BaseJsonDeserializer.ParseValue<System.Int64>(d, "BattleId");
            deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
            deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
            deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
            deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
            deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
            deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
        }
        return true;
    }

    #endregion // PARSE

    #region ENCODE

    /// <summary>
    /// MiniJSON serializes the dictionary from EncodeJsonObject, so key choice and null omission
    /// follow that method.
    /// </summary>
    public static string EncodeJsonString(BattleRegisterUser.Request deserializedObject, bool isShorten = true)
    {
		return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	}

    public static Dictionary<string, object> EncodeJsonObject(BattleRegisterUser.Request deserializedObject, bool isShorten = true)
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        // A null request produces an empty dictionary and so the text {}, which the string
        // ParseJsonObject rejects with false.
        if (deserializedObject == null) { return dic; }
        if (isShorten) {
            // Value-type fields are always written, as invariant-culture strings; e.g. DeckNo 3
            // becomes "3" and IsUserRegistered true becomes "True".
            dic.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture));
            if (deserializedObject.BattleHashId != null) { dic.Add("BattleHashId", deserializedObject.BattleHashId); }
            dic.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
            dic.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
            dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            dic.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
            // LoginId, SessionId and BattleHashId are written only when non-null, so a null
            // identifier is absent from the output rather than encoded as a JSON null.
            if (deserializedObject.LoginId != null) { dic.Add("L", deserializedObject.LoginId); }
            if (deserializedObject.SessionId != null) { dic.Add("S", deserializedObject.SessionId); }
            dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        } else {
            dic.Add("DeckNo", deserializedObject.DeckNo.ToString(CultureInfo.InvariantCulture));
            if (deserializedObject.BattleHashId != null) { dic.Add("BattleHashId", deserializedObject.BattleHashId); }
            dic.Add("BattleId", deserializedObject.BattleId.ToString(CultureInfo.InvariantCulture));
            dic.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
            dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
            dic.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
            if (deserializedObject.LoginId != null) { dic.Add("LoginId", deserializedObject.LoginId); }
            if (deserializedObject.SessionId != null) { dic.Add("SessionId", deserializedObject.SessionId); }
            dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
        }
        return dic;
    }

    #endregion // ENCODE
}

} // Shared
