/*
 * Converts Shared.DataClass.UserBattleDataTransfer to and from MiniJSON dictionaries and JSON
 * text. Text comes in through the string ParseJsonObject, which turns it into an IDictionary and
 * passes it to the dictionary overload. That overload fills each field through
 * BaseJsonDeserializer helpers and hands buff lists, skill lists and CardInfo to their own
 * deserializer classes. Encoding runs the other way: EncodeJsonString serializes the dictionary
 * that EncodeJsonObject builds. EncodeJsonObject writes scalars as invariant-culture strings and
 * nested objects through the matching EncodeJsonObject methods. A round trip keeps a field only if
 * the key it is read under matches the key it is written under.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_UserBattleDataTransfer
    {
        public static string GetServiceName ()
        {
            return string.Empty;
        }

        public static Dictionary <String, String> GetConvertDictionary (bool isPropertyToShorten =true)
        {
            var dic = new Dictionary <String, String> ();
            if (isPropertyToShorten) {

            } else {

            }

            return dic;
        }

        /// <summary>
        /// Entry point for raw JSON text. It returns false only when the text gives no usable
        /// dictionary; otherwise the result comes from the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject (string jsonString, out Shared.DataClass.UserBattleDataTransfer deserializedObject, bool isShorten =true)
        {
            // The `as` cast yields null for any top-level value that is not a JSON object, such as
            // an array or a number, so such input takes the failure path below instead of
            // throwing.
            IDictionary d = Json.Deserialize (jsonString) as IDictionary;

            // Both a non-object and an empty object "{}" land here. The out value is still a
            // freshly constructed default object, so callers get a non-null instance even when
            // false is returned.
            if (d == null || d.Count == 0) {
                deserializedObject = new Shared.DataClass.UserBattleDataTransfer ();
                return false;
            }

            return ParseJsonObject (d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true. It never checks for keys itself, so what a missing or mistyped key
        /// yields is decided by the BaseJsonDeserializer helpers.
        /// </summary>
        public static bool ParseJsonObject (IDictionary d, out Shared.DataClass.UserBattleDataTransfer deserializedObject, bool isShorten =true)
        {
            // The out parameter is assigned before any field is read. Every field therefore starts
            // at the class defaults, and each helper call overwrites it.
            deserializedObject = new Shared.DataClass.UserBattleDataTransfer ();
            // Both branches read the same key names in the same order. isShorten only changes what
            // is forwarded to ParseArray and ParseClass for the nested types, so a renamed key
            // must be changed in both branches.
            if (isShorten) {
                deserializedObject.UserBuffData = BaseJsonDeserializer.ParseArray <Shared.DataClass.UserBuffData> (d, "UserBuffData", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserBuffData.ParseJsonObject);
                deserializedObject.UserSkillDataGroup = BaseJsonDeserializer.ParseArray <Shared.DataClass.UserSkillData> (d, "UserSkillDataGroup", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserSkillData.ParseJsonObject);
                // UserSkillDataGroup and UserSkillData share the same element type and element
                // parser but are read from separate keys into separate fields.
                deserializedObject.UserSkillData = BaseJsonDeserializer.ParseArray <Shared.DataClass.UserSkillData> (d, "UserSkillData", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserSkillData.ParseJsonObject);
                deserializedObject.CurHp = BaseJsonDeserializer.ParseValue <Int64> (d, "CurHp");
                deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue <Int64> (d, "MaxHp");
                deserializedObject.ShieldHp = BaseJsonDeserializer.ParseValue <Int64> (d, "ShieldHp");
                deserializedObject.AtkRate = BaseJsonDeserializer.ParseValue <Int32> (d, "AtkRate");
                deserializedObject.HpRate = BaseJsonDeserializer.ParseValue <Int32> (d, "HpRate");
                deserializedObject.HealRate = BaseJsonDeserializer.ParseValue <Int32> (d, "HealRate");
                deserializedObject.DamageRate = BaseJsonDeserializer.ParseValue <Int32> (d, "DamageRate");
                // Role goes through ParseEnum rather than ParseValue, which pairs with the encoder
                // writing the enum through ToString.
                deserializedObject.Role = BaseJsonDeserializer.ParseEnum <Shared.DataClass.CardRoleType> (d, "Role");
                deserializedObject.Level = BaseJsonDeserializer.ParseValue <Int32> (d, "Level");
                // CardInfo is a single nested object, not a list. It is parsed by the ShowCardInfo
                // deserializer, which receives the same isShorten flag.
                deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass <Shared.DataClass.ShowCardInfo> (d, "CardInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
                deserializedObject.NickName = BaseJsonDeserializer.ParseValue <String> (d, "NickName");
                deserializedObject.AvatarSkinIndex = BaseJsonDeserializer.ParseValue <Int32> (d, "AvatarSkinIndex");
                deserializedObject.OpenUser = BaseJsonDeserializer.ParseValue <bool> (d, "OpenUser");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue <String> (d, "LoginId");
                deserializedObject.Dummy = BaseJsonDeserializer.ParseValue <bool> (d, "Dummy");

            } else {
                deserializedObject.UserBuffData = BaseJsonDeserializer.ParseArray <Shared.DataClass.UserBuffData> (d, "UserBuffData", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserBuffData.ParseJsonObject);
                deserializedObject.UserSkillDataGroup = BaseJsonDeserializer.ParseArray <Shared.DataClass.UserSkillData> (d, "UserSkillDataGroup", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserSkillData.ParseJsonObject);
                deserializedObject.UserSkillData = BaseJsonDeserializer.ParseArray <Shared.DataClass.UserSkillData> (d, "UserSkillData", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserSkillData.ParseJsonObject);
                deserializedObject.CurHp = BaseJsonDeserializer.ParseValue <Int64> (d, "CurHp");
                deserializedObject.MaxHp = BaseJsonDeserializer.ParseValue <Int64> (d, "MaxHp");
                deserializedObject.ShieldHp = BaseJsonDeserializer.ParseValue <Int64> (d, "ShieldHp");
                deserializedObject.AtkRate = BaseJsonDeserializer.ParseValue <Int32> (d, "AtkRate");
                deserializedObject.HpRate = BaseJsonDeserializer.ParseValue <Int32> (d, "HpRate");
                deserializedObject.HealRate = BaseJsonDeserializer.ParseValue <Int32> (d, "HealRate");
                deserializedObject.DamageRate = BaseJsonDeserializer.ParseValue <Int32> (d, "DamageRate");
                deserializedObject.Role = BaseJsonDeserializer.ParseEnum <Shared.DataClass.CardRoleType> (d, "Role");
                deserializedObject.Level = BaseJsonDeserializer.ParseValue <Int32> (d, "Level");
                deserializedObject.CardInfo = BaseJsonDeserializer.ParseClass <Shared.DataClass.ShowCardInfo> (d, "CardInfo", isShorten, Shared.JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject);
                deserializedObject.NickName = BaseJsonDeserializer.ParseValue <String> (d, "NickName");
                deserializedObject.AvatarSkinIndex = BaseJsonDeserializer.ParseValue <Int32> (d, "AvatarSkinIndex");
                deserializedObject.OpenUser = BaseJsonDeserializer.ParseValue <bool> (d, "OpenUser");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue <String> (d, "LoginId");
                deserializedObject.Dummy = BaseJsonDeserializer.ParseValue <bool> (d, "Dummy");
            }
            return true;
        }

        /// <summary>
        /// Produces JSON text from the dictionary built by EncodeJsonObject. A null object
        /// therefore serializes as an empty JSON object.
        /// </summary>
        public static string EncodeJsonString (Shared.DataClass.UserBattleDataTransfer deserializedObject, bool isShorten =true)
        {
            return Json.Serialize (EncodeJsonObject (deserializedObject, isShorten));
        }

        public static Dictionary <string, object> EncodeJsonObject (Shared.DataClass.UserBattleDataTransfer deserializedObject, bool isShorten =true)
        {
            var json = new Dictionary <string, object> ();

            // A null input gives an empty dictionary instead of throwing, so the caller cannot
            // tell it apart from an object that wrote no keys.
            if (deserializedObject == null) {
                return json;
            }

            // The two branches write identical keys, mirroring the parser. isShorten only reaches
            // the nested EncodeArray and EncodeJsonObject calls.
            if (isShorten) {

                // The three list keys are added unconditionally. Unlike CardInfo, NickName and
                // LoginId, they are not skipped when the field is null; whatever EncodeArray
                // returns for null is stored as is.
                json.Add ("UserBuffData", BaseJsonDeserializer.EncodeArray <Shared.DataClass.UserBuffData> (deserializedObject.UserBuffData, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserBuffData.EncodeJsonObject));
                json.Add ("UserSkillDataGroup", BaseJsonDeserializer.EncodeArray <Shared.DataClass.UserSkillData> (deserializedObject.UserSkillDataGroup, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserSkillData.EncodeJsonObject));
                json.Add ("UserSkillData", BaseJsonDeserializer.EncodeArray <Shared.DataClass.UserSkillData> (deserializedObject.UserSkillData, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserSkillData.EncodeJsonObject));
                // Numbers are stored as strings rather than JSON numbers: a CurHp of 1500 becomes
                // the text "1500". The invariant culture keeps characters such as the negative
                // sign independent of the machine's locale.
                json.Add ("CurHp", deserializedObject.CurHp.ToString (CultureInfo.InvariantCulture));
                json.Add ("MaxHp", deserializedObject.MaxHp.ToString (CultureInfo.InvariantCulture));
                json.Add ("ShieldHp", deserializedObject.ShieldHp.ToString (CultureInfo.InvariantCulture));
                json.Add ("AtkRate", deserializedObject.AtkRate.ToString (CultureInfo.InvariantCulture));
                json.Add ("HpRate", deserializedObject.HpRate.ToString (CultureInfo.InvariantCulture));
                json.Add ("HealRate", deserializedObject.HealRate.ToString (CultureInfo.InvariantCulture));
                json.Add ("DamageRate", deserializedObject.DamageRate.ToString (CultureInfo.InvariantCulture));
                // Enum ToString writes the member name. A value with no named member is written as
                // its digits instead.
                json.Add ("Role", deserializedObject.Role.ToString ());
                json.Add ("Level", deserializedObject.Level.ToString (CultureInfo.InvariantCulture));
                // CardInfo, NickName and LoginId are left out entirely when null, so the output
                // has no key for them rather than a null value.
                if (deserializedObject.CardInfo != null) {
                    json.Add ("CardInfo", Shared.JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject (deserializedObject.CardInfo, isShorten));
                }
                if (deserializedObject.NickName != null) {
                    json.Add ("NickName", deserializedObject.NickName);
                }
                json.Add ("AvatarSkinIndex", deserializedObject.AvatarSkinIndex.ToString (CultureInfo.InvariantCulture));
                // Boolean.ToString writes "True" or "False" with a capital letter, as a string
                // rather than a JSON true or false.
                json.Add ("OpenUser", deserializedObject.OpenUser.ToString (CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) {
                    json.Add ("LoginId", deserializedObject.LoginId);
                }
                // Dictionary.Add throws on a repeated key, so each key must appear once per
                // branch.
                json.Add ("Dummy", deserializedObject.Dummy.ToString (CultureInfo.InvariantCulture));

            } else {
                // Mirror of the branch above. Keep any added, removed or renamed key in step with
                // it and with both parse branches.
                json.Add ("UserBuffData", BaseJsonDeserializer.EncodeArray <Shared.DataClass.UserBuffData> (deserializedObject.UserBuffData, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserBuffData.EncodeJsonObject));
                json.Add ("UserSkillDataGroup", BaseJsonDeserializer.EncodeArray <Shared.DataClass.UserSkillData> (deserializedObject.UserSkillDataGroup, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserSkillData.EncodeJsonObject));
                json.Add ("UserSkillData", BaseJsonDeserializer.EncodeArray <Shared.DataClass.UserSkillData> (deserializedObject.UserSkillData, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserSkillData.EncodeJsonObject));
                json.Add ("CurHp", deserializedObject.CurHp.ToString (CultureInfo.InvariantCulture));
                json.Add ("MaxHp", deserializedObject.MaxHp.ToString (CultureInfo.InvariantCulture));
                json.Add ("ShieldHp", deserializedObject.ShieldHp.ToString (CultureInfo.InvariantCulture));
                json.Add ("AtkRate", deserializedObject.AtkRate.ToString (CultureInfo.InvariantCulture));
                json.Add ("HpRate", deserializedObject.HpRate.ToString (CultureInfo.InvariantCulture));
                json.Add ("HealRate", deserializedObject.HealRate.ToString (CultureInfo.InvariantCulture));
                json.Add ("DamageRate", deserializedObject.DamageRate.ToString (CultureInfo.InvariantCulture));
                json.Add ("Role", deserializedObject.Role.ToString ());
                json.Add ("Level", deserializedObject.Level.ToString (CultureInfo.InvariantCulture));
                if (deserializedObject.CardInfo != null) {
                    json.Add ("CardInfo", Shared.JsonDeserializer_Shared_DataClass_ShowCardInfo.EncodeJsonObject (deserializedObject.CardInfo, isShorten));
                }
                if (deserializedObject.NickName != null) {
                    json.Add ("NickName", deserializedObject.NickName);
                }
                json.Add ("AvatarSkinIndex", deserializedObject.AvatarSkinIndex.ToString (CultureInfo.InvariantCulture));
                json.Add ("OpenUser", deserializedObject.OpenUser.ToString (CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null) {
                    json.Add ("LoginId", deserializedObject.LoginId);
                }
                json.Add ("Dummy", deserializedObject.Dummy.ToString (CultureInfo.InvariantCulture));
            }

            // Insertion order matches the field order above, but consumers should look values up
            // by key, since a dictionary does not promise any order.
            return json;
        }
    }
}
