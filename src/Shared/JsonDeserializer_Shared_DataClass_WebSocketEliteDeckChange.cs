/*
 * Converts the elite deck change message to and from MiniJSON dictionaries and JSON text. The
 * message holds a login id, two arrays of battle card data, four Int64 attack and HP totals, a
 * role enum and an active flag. The card arrays are decoded and encoded element by element through
 * the UserCardDataBattle converter, passed in as delegates along with isShorten. The member-change
 * converter also reuses this class for its nested deck object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_WebSocketEliteDeckChange
    {
        public static string GetServiceName()
        {
            return String.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            return dic;
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketEliteDeckChange deserializedObject, bool isShorten = true)
        {
            var d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // A null result from the cast, whether from invalid JSON or a non-object value, and an
            // empty object both return false with a default instance.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.WebSocketEliteDeckChange();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketEliteDeckChange deserializedObject, bool isShorten = true)
        {
            // The fresh instance guarantees the out value. Both branches read the same keys and
            // differ only in the flag passed to the card parser.
            deserializedObject = new Shared.DataClass.WebSocketEliteDeckChange();
            if (isShorten)
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                // Each element of "Active" and "Passive" is decoded by UserCardDataBattle's
                // ParseJsonObject, given to ParseArray as a delegate.
                deserializedObject.Active = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardDataBattle>(d, "Active", isShorten, JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject);
                deserializedObject.Passive = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardDataBattle>(d, "Passive", isShorten, JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject);
                // Base and total stats are read as Int64, so values beyond the Int32 range are
                // kept.
                deserializedObject.BaseAtk = BaseJsonDeserializer.ParseValue<System.Int64>(d, "BaseAtk");
                deserializedObject.BaseHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "BaseHp");
                deserializedObject.TotalAtk = BaseJsonDeserializer.ParseValue<System.Int64>(d, "TotalAtk");
                deserializedObject.TotalHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "TotalHp");
                // Role is read through ParseEnum into CardRoleType.
                deserializedObject.Role = BaseJsonDeserializer.ParseEnum<Shared.DataClass.CardRoleType>(d, "Role");
                deserializedObject.IsActive = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsActive");
            }
            else
            {
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.Active = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardDataBattle>(d, "Active", isShorten, JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject);
                deserializedObject.Passive = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardDataBattle>(d, "Passive", isShorten, JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject);
                deserializedObject.BaseAtk = BaseJsonDeserializer.ParseValue<System.Int64>(d, "BaseAtk");
                deserializedObject.BaseHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "BaseHp");
                deserializedObject.TotalAtk = BaseJsonDeserializer.ParseValue<System.Int64>(d, "TotalAtk");
                deserializedObject.TotalHp = BaseJsonDeserializer.ParseValue<System.Int64>(d, "TotalHp");
                deserializedObject.Role = BaseJsonDeserializer.ParseEnum<Shared.DataClass.CardRoleType>(d, "Role");
                deserializedObject.IsActive = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsActive");
            }

            // Always true here. Only the string overload reports failure.
            return true;
        }

        public static string EncodeJsonString(Shared.DataClass.WebSocketEliteDeckChange deserializedObject, bool isShorten = true)
        {
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketEliteDeckChange deserializedObject, bool isShorten = true)
        {
            var d = new Dictionary<string, object>();
            // A null message gives an empty map, so EncodeJsonString returns "{}".
            if (deserializedObject == null)
                return d;

            if (isShorten)
            {
                // LoginId is the only field dropped when null. Every other key below is always
                // written.
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                // Both card arrays are encoded element by element by passing UserCardDataBattle's
                // EncodeJsonObject to EncodeArray with the same flag.
                d.Add("Active", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardDataBattle>(deserializedObject.Active, isShorten, JsonDeserializer_Shared_DataClass_UserCardDataBattle.EncodeJsonObject));
                d.Add("Passive", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardDataBattle>(deserializedObject.Passive, isShorten, JsonDeserializer_Shared_DataClass_UserCardDataBattle.EncodeJsonObject));
                // The stats are written as invariant-culture strings, for example a TotalAtk of
                // 25000 becomes "25000", with no locale separators.
                d.Add("BaseAtk", deserializedObject.BaseAtk.ToString(CultureInfo.InvariantCulture));
                d.Add("BaseHp", deserializedObject.BaseHp.ToString(CultureInfo.InvariantCulture));
                d.Add("TotalAtk", deserializedObject.TotalAtk.ToString(CultureInfo.InvariantCulture));
                d.Add("TotalHp", deserializedObject.TotalHp.ToString(CultureInfo.InvariantCulture));
                // Role is written by its enum member name.
                d.Add("Role", deserializedObject.Role.ToString());
                // IsActive becomes the string "True" or "False".
                d.Add("IsActive", deserializedObject.IsActive.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // The else branch writes the same keys, so the flag changes only how the card
                // elements are encoded.
                if (deserializedObject.LoginId != null)
                    d.Add("LoginId", deserializedObject.LoginId);
                d.Add("Active", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardDataBattle>(deserializedObject.Active, isShorten, JsonDeserializer_Shared_DataClass_UserCardDataBattle.EncodeJsonObject));
                d.Add("Passive", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardDataBattle>(deserializedObject.Passive, isShorten, JsonDeserializer_Shared_DataClass_UserCardDataBattle.EncodeJsonObject));
                d.Add("BaseAtk", deserializedObject.BaseAtk.ToString(CultureInfo.InvariantCulture));
                d.Add("BaseHp", deserializedObject.BaseHp.ToString(CultureInfo.InvariantCulture));
                d.Add("TotalAtk", deserializedObject.TotalAtk.ToString(CultureInfo.InvariantCulture));
                d.Add("TotalHp", deserializedObject.TotalHp.ToString(CultureInfo.InvariantCulture));
                d.Add("Role", deserializedObject.Role.ToString());
                d.Add("IsActive", deserializedObject.IsActive.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}
