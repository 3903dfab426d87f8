/*
 * Converts a challenge user record to and from MiniJSON data. Parsing starts from JSON text or an
 * already decoded dictionary. The text overload decodes the text and rejects anything that is not
 * a non-empty object, then hands the dictionary to the second overload. That overload copies each
 * key into a fresh ChallengeUserRefineData and passes its two card arrays to the
 * UserCardDataBattle converter. Encoding goes the other way: EncodeJsonObject builds a
 * string-keyed dictionary and EncodeJsonString serializes it. Numbers and flags in that dictionary
 * are invariant-culture strings, not JSON numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_ChallengeUserRefineData
    {
        #region Common

        /// <summary>
        /// Returns the empty string and takes no input.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Both values of the flag give an empty map, because the if block adds nothing, so no
        /// property name is mapped to another.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var convertDictionary = new Dictionary<string, string>();
            if (isPropertyToShorten == true)
            {
            }
            return convertDictionary;
        }

        /// <summary>
        /// Returns false for any text that does not decode to a non-empty JSON object, such as "{}"
        /// or "[1,2]". In that case the out value is still a new default object, so callers get a
        /// usable instance either way. Otherwise the result comes from the dictionary overload.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.ChallengeUserRefineData deserializedObject, bool isShorten = true)
        {
            var d = (Json.Deserialize(jsonString) as IDictionary);
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.ChallengeUserRefineData();
                return false;
            }
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Fills a new object from d. The method's only return statement yields true. The two
        /// branches read the same key names, so isShorten only changes what is passed to the nested
        /// card parser for ActiveCard and PassiveCard.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.ChallengeUserRefineData deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.DataClass.ChallengeUserRefineData();
            if (isShorten == true)
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
                deserializedObject.UsePassiveLeader = BaseJsonDeserializer.ParseValue<bool>(d, "UsePassiveLeader");
                deserializedObject.ActiveCard = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardDataBattle>(d, "ActiveCard", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject);
                deserializedObject.PassiveCard = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardDataBattle>(d, "PassiveCard", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject);
                deserializedObject.Role = BaseJsonDeserializer.ParseEnum<Shared.DataClass.CardRoleType>(d, "Role");
                deserializedObject.BaseHp = BaseJsonDeserializer.ParseValue<int>(d, "BaseHp");
                deserializedObject.BaseAtk = BaseJsonDeserializer.ParseValue<int>(d, "BaseAtk");
                // TotalHp and TotalAtk are read as long, while BaseHp and BaseAtk are read as int,
                // so the totals can hold values past the int range.
                deserializedObject.TotalHp = BaseJsonDeserializer.ParseValue<long>(d, "TotalHp");
                deserializedObject.TotalAtk = BaseJsonDeserializer.ParseValue<long>(d, "TotalAtk");
            }
            else
            {
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
                deserializedObject.UsePassiveLeader = BaseJsonDeserializer.ParseValue<bool>(d, "UsePassiveLeader");
                deserializedObject.ActiveCard = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardDataBattle>(d, "ActiveCard", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject);
                deserializedObject.PassiveCard = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserCardDataBattle>(d, "PassiveCard", isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject);
                deserializedObject.Role = BaseJsonDeserializer.ParseEnum<Shared.DataClass.CardRoleType>(d, "Role");
                deserializedObject.BaseHp = BaseJsonDeserializer.ParseValue<int>(d, "BaseHp");
                deserializedObject.BaseAtk = BaseJsonDeserializer.ParseValue<int>(d, "BaseAtk");
                deserializedObject.TotalHp = BaseJsonDeserializer.ParseValue<long>(d, "TotalHp");
                deserializedObject.TotalAtk = BaseJsonDeserializer.ParseValue<long>(d, "TotalAtk");
            }
            return true;
        }
        /// <summary>
        /// Builds the dictionary with EncodeJsonObject and serializes it with MiniJSON. A null
        /// object encodes to an empty dictionary and therefore to "{}".
        /// </summary>
        public static string EncodeJsonString(Shared.DataClass.ChallengeUserRefineData deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }
        /// <summary>
        /// Returns an empty dictionary for null. Otherwise scalars are stored as invariant-culture
        /// strings: Index 1234 becomes "1234" whatever the thread culture, a true flag becomes
        /// "True", and Role becomes its enum name through ToString. Both branches write the same
        /// keys in the same order.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.ChallengeUserRefineData deserializedObject, bool isShorten = true)
        {
            var jsonObject = new Dictionary<string, object>();
            if (deserializedObject == null)
            {
                return jsonObject;
            }
            if (isShorten == true)
            {
                jsonObject.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                // Name is left out when it is null rather than written as a null value, so a
                // nameless object encodes with no Name key at all.
                if (deserializedObject.Name != null)
                {
                    jsonObject.Add("Name", deserializedObject.Name);
                }
                jsonObject.Add("UsePassiveLeader", deserializedObject.UsePassiveLeader.ToString(CultureInfo.InvariantCulture));
                // Each card list is encoded element by element with the UserCardDataBattle
                // encoder, and the same isShorten flag is passed down.
                jsonObject.Add("ActiveCard", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardDataBattle>(deserializedObject.ActiveCard, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardDataBattle.EncodeJsonObject));
                jsonObject.Add("PassiveCard", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardDataBattle>(deserializedObject.PassiveCard, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardDataBattle.EncodeJsonObject));
                jsonObject.Add("Role", deserializedObject.Role.ToString());
                jsonObject.Add("BaseHp", deserializedObject.BaseHp.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("BaseAtk", deserializedObject.BaseAtk.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("TotalHp", deserializedObject.TotalHp.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("TotalAtk", deserializedObject.TotalAtk.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                jsonObject.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.Name != null)
                {
                    jsonObject.Add("Name", deserializedObject.Name);
                }
                jsonObject.Add("UsePassiveLeader", deserializedObject.UsePassiveLeader.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("ActiveCard", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardDataBattle>(deserializedObject.ActiveCard, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardDataBattle.EncodeJsonObject));
                jsonObject.Add("PassiveCard", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserCardDataBattle>(deserializedObject.PassiveCard, isShorten, Shared.JsonDeserializer_Shared_DataClass_UserCardDataBattle.EncodeJsonObject));
                jsonObject.Add("Role", deserializedObject.Role.ToString());
                jsonObject.Add("BaseHp", deserializedObject.BaseHp.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("BaseAtk", deserializedObject.BaseAtk.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("TotalHp", deserializedObject.TotalHp.ToString(CultureInfo.InvariantCulture));
                jsonObject.Add("TotalAtk", deserializedObject.TotalAtk.ToString(CultureInfo.InvariantCulture));
            }
            return jsonObject;
        }
        #endregion
    }
}
