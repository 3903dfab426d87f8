/*
 * Converts SkillData between three forms: MiniJSON text, the IDictionary trees that MiniJSON reads
 * and writes, and the typed object. To decode, the string overload calls Json.Deserialize and
 * passes the result to the dictionary overload. That overload fills a fresh SkillData field by
 * field through the BaseJsonDeserializer helpers and hands the four buff slots to the
 * SkillBuffInfo converter. To encode, EncodeJsonString wraps EncodeJsonObject, which builds a
 * Dictionary<string, object> for Json.Serialize. The class keeps no state, so its methods need no
 * call order, and the isShorten flag is passed down both paths into the nested SkillBuffInfo
 * calls.
 */
using MiniJSON;
using Shared.DataClass;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_SkillData
    {
        /// <summary>
        /// Always returns string.Empty, whatever the inputs or prior calls.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds and returns a new, empty dictionary on each call, whatever isPropertyToShorten
        /// is. A caller that adds entries changes only its own copy, and later calls still start
        /// empty.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            return d;
        }

        /// <summary>
        /// Entry point for text. It returns true with a filled SkillData, or false with a
        /// default-constructed one. The out value is assigned on both paths, so callers must check
        /// the return value rather than test the object for null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out SkillData deserializedObject, bool isShorten = true)
        {
            // The 'as' cast turns any top-level value that is not an IDictionary into null instead
            // of throwing. An array, a bare number or a string therefore falls into the failure
            // branch below.
            IDictionary dictionary = Json.Deserialize(jsonString) as IDictionary;
            // An object with no members is rejected too, so the text "{}" yields false although it
            // is valid JSON. EncodeJsonString produces exactly that text for a null SkillData, so
            // that round trip ends in false plus a default SkillData.
            if (dictionary == null || dictionary.Count == 0)
            {
                // A new instance rather than null means a caller that ignores the false result
                // still gets whatever the parameterless constructor sets up.
                deserializedObject = new SkillData();
                return false;
            }
            // Hands the parsed tree to the dictionary overload with isShorten unchanged, so this
            // method's result is exactly that overload's result.
            return JsonDeserializer_Shared_DataClass_SkillData.ParseJsonObject(dictionary, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Fills a new SkillData from an already parsed JSON object and returns true whenever it
        /// runs to the end. Unlike the string overload, it does not reject an empty dictionary.
        /// Each field gets whatever the BaseJsonDeserializer helpers return for a key they cannot
        /// find.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out SkillData deserializedObject, bool isShorten = true)
        {
            // Each call builds its own instance, so parsed objects never share state with one
            // another or with earlier results.
            deserializedObject = new SkillData();
            // Both branches read the same keys in the same order. Here the flag only matters
            // because it is forwarded to the SkillBuffInfo parser for the four nested buff
            // objects.
            if (isShorten)
            {
                // Numeric and boolean fields go through ParseValue<T>. The encoder below writes
                // them as invariant-culture strings such as "1234" or "True", not as JSON numbers
                // or literals, so any change to how these fields are written must stay readable by
                // this call.
                deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<int>(d, "SkillId");
                deserializedObject.SkillLevel = BaseJsonDeserializer.ParseValue<int>(d, "SkillLevel");
                // String fields use a key equal to the property name. The encoder leaves out a key
                // whose value is null, so decoding that output finds no key here rather than a
                // JSON null.
                deserializedObject.NameKor = BaseJsonDeserializer.ParseValue<string>(d, "NameKor");
                deserializedObject.ShortName = BaseJsonDeserializer.ParseValue<string>(d, "ShortName");
                deserializedObject.NameDescKor = BaseJsonDeserializer.ParseValue<string>(d, "NameDescKor");
                deserializedObject.UseUserAllHitEffect = BaseJsonDeserializer.ParseValue<bool>(d, "UseUserAllHitEffect");
                deserializedObject.HideCastingPostfix = BaseJsonDeserializer.ParseValue<bool>(d, "HideCastingPostfix");
                deserializedObject.CardCastingEffectName = BaseJsonDeserializer.ParseValue<string>(d, "CardCastingEffectName");
                deserializedObject.CardEffectName = BaseJsonDeserializer.ParseValue<string>(d, "CardEffectName");
                deserializedObject.PortraitCastingEffectName = BaseJsonDeserializer.ParseValue<string>(d, "PortraitCastingEffectName");
                deserializedObject.PortraitEffectName = BaseJsonDeserializer.ParseValue<string>(d, "PortraitEffectName");
                deserializedObject.EnemyEffectName = BaseJsonDeserializer.ParseValue<string>(d, "EnemyEffectName");
                deserializedObject.UserHitEffectName = BaseJsonDeserializer.ParseValue<string>(d, "UserHitEffectName");
                deserializedObject.UserBuffStayEffectName = BaseJsonDeserializer.ParseValue<string>(d, "UserBuffStayEffectName");
                deserializedObject.EnemyHitEffectName = BaseJsonDeserializer.ParseValue<string>(d, "EnemyHitEffectName");
                deserializedObject.EnemyBuffStayEffectName = BaseJsonDeserializer.ParseValue<string>(d, "EnemyBuffStayEffectName");
                deserializedObject.SimpleCardCastingEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleCardCastingEffectName");
                deserializedObject.SimpleCardEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleCardEffectName");
                deserializedObject.SimplePortraitCastingEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimplePortraitCastingEffectName");
                deserializedObject.SimplePortraitEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimplePortraitEffectName");
                deserializedObject.SimpleEnemyEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleEnemyEffectName");
                deserializedObject.SimpleUserHitEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleUserHitEffectName");
                deserializedObject.SimpleUserBuffStayEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleUserBuffStayEffectName");
                deserializedObject.SimpleEnemyHitEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleEnemyHitEffectName");
                deserializedObject.SimpleEnemyBuffStayEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleEnemyBuffStayEffectName");
                // ShowAlert, ShowTarget, TargetDied and the four Block fields are read as int, not
                // bool. The encoder therefore writes them as digit strings such as "0" or "1"
                // rather than "True" or "False".
                deserializedObject.ShowAlert = BaseJsonDeserializer.ParseValue<int>(d, "ShowAlert");
                deserializedObject.ShowTarget = BaseJsonDeserializer.ParseValue<int>(d, "ShowTarget");
                deserializedObject.SkillGrade = BaseJsonDeserializer.ParseValue<int>(d, "SkillGrade");
                // TargetType is the only enum field, so it needs ParseEnum instead of ParseValue.
                // It must accept whatever the encoder's Enum.ToString() call produces.
                deserializedObject.TargetType = BaseJsonDeserializer.ParseEnum<SkillTargetType>(d, "TargetType");
                deserializedObject.TargetCount = BaseJsonDeserializer.ParseValue<int>(d, "TargetCount");
                deserializedObject.TargetDied = BaseJsonDeserializer.ParseValue<int>(d, "TargetDied");
                // The fields ending in Ms and CooltimeGroup are plain ints bounded by int range.
                // They are written without grouping separators, so 1500 becomes "1500" rather than
                // "1,500".
                deserializedObject.CastingTimeMs = BaseJsonDeserializer.ParseValue<int>(d, "CastingTimeMs");
                deserializedObject.DelayTimeMs = BaseJsonDeserializer.ParseValue<int>(d, "DelayTimeMs");
                deserializedObject.CooltimeMs = BaseJsonDeserializer.ParseValue<int>(d, "CooltimeMs");
                deserializedObject.CooltimeGroup = BaseJsonDeserializer.ParseValue<int>(d, "CooltimeGroup");
                deserializedObject.BlockInterrupt = BaseJsonDeserializer.ParseValue<int>(d, "BlockInterrupt");
                deserializedObject.BlockDodge = BaseJsonDeserializer.ParseValue<int>(d, "BlockDodge");
                deserializedObject.BlockReflect = BaseJsonDeserializer.ParseValue<int>(d, "BlockReflect");
                deserializedObject.BlockTaunt = BaseJsonDeserializer.ParseValue<int>(d, "BlockTaunt");
                // Nested objects are delegated. ParseClass gets the key, the isShorten flag and a
                // ParserDelegate bound to SkillBuffInfo's own ParseJsonObject, so the layout of
                // each buff slot is defined by that converter. All four slots use the same parser.
                deserializedObject.FixBuffData1 = BaseJsonDeserializer.ParseClass<SkillBuffInfo>(d, "FixBuffData1", isShorten, new BaseJsonDeserializer.ParserDelegate<SkillBuffInfo>(JsonDeserializer_Shared_DataClass_SkillBuffInfo.ParseJsonObject));
                deserializedObject.FixBuffData2 = BaseJsonDeserializer.ParseClass<SkillBuffInfo>(d, "FixBuffData2", isShorten, new BaseJsonDeserializer.ParserDelegate<SkillBuffInfo>(JsonDeserializer_Shared_DataClass_SkillBuffInfo.ParseJsonObject));
                deserializedObject.NormalBuffData1 = BaseJsonDeserializer.ParseClass<SkillBuffInfo>(d, "NormalBuffData1", isShorten, new BaseJsonDeserializer.ParserDelegate<SkillBuffInfo>(JsonDeserializer_Shared_DataClass_SkillBuffInfo.ParseJsonObject));
                deserializedObject.NormalBuffData2 = BaseJsonDeserializer.ParseClass<SkillBuffInfo>(d, "NormalBuffData2", isShorten, new BaseJsonDeserializer.ParserDelegate<SkillBuffInfo>(JsonDeserializer_Shared_DataClass_SkillBuffInfo.ParseJsonObject));
                deserializedObject.ShowMobSkillDesc = BaseJsonDeserializer.ParseValue<bool>(d, "ShowMobSkillDesc");
                deserializedObject.FixDesc = BaseJsonDeserializer.ParseValue<string>(d, "FixDesc");
                deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
            }
            else
            {
                // Mirror of the branch above. A key changed there and not here would make the
                // parsed result depend on isShorten, so edit both lists together.
                deserializedObject.SkillId = BaseJsonDeserializer.ParseValue<int>(d, "SkillId");
                deserializedObject.SkillLevel = BaseJsonDeserializer.ParseValue<int>(d, "SkillLevel");
                deserializedObject.NameKor = BaseJsonDeserializer.ParseValue<string>(d, "NameKor");
                deserializedObject.ShortName = BaseJsonDeserializer.ParseValue<string>(d, "ShortName");
                deserializedObject.NameDescKor = BaseJsonDeserializer.ParseValue<string>(d, "NameDescKor");
                deserializedObject.UseUserAllHitEffect = BaseJsonDeserializer.ParseValue<bool>(d, "UseUserAllHitEffect");
                deserializedObject.HideCastingPostfix = BaseJsonDeserializer.ParseValue<bool>(d, "HideCastingPostfix");
                deserializedObject.CardCastingEffectName = BaseJsonDeserializer.ParseValue<string>(d, "CardCastingEffectName");
                deserializedObject.CardEffectName = BaseJsonDeserializer.ParseValue<string>(d, "CardEffectName");
                deserializedObject.PortraitCastingEffectName = BaseJsonDeserializer.ParseValue<string>(d, "PortraitCastingEffectName");
                deserializedObject.PortraitEffectName = BaseJsonDeserializer.ParseValue<string>(d, "PortraitEffectName");
                deserializedObject.EnemyEffectName = BaseJsonDeserializer.ParseValue<string>(d, "EnemyEffectName");
                deserializedObject.UserHitEffectName = BaseJsonDeserializer.ParseValue<string>(d, "UserHitEffectName");
                deserializedObject.UserBuffStayEffectName = BaseJsonDeserializer.ParseValue<string>(d, "UserBuffStayEffectName");
                deserializedObject.EnemyHitEffectName = BaseJsonDeserializer.ParseValue<string>(d, "EnemyHitEffectName");
                deserializedObject.EnemyBuffStayEffectName = BaseJsonDeserializer.ParseValue<string>(d, "EnemyBuffStayEffectName");
                deserializedObject.SimpleCardCastingEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleCardCastingEffectName");
                deserializedObject.SimpleCardEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleCardEffectName");
                deserializedObject.SimplePortraitCastingEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimplePortraitCastingEffectName");
                deserializedObject.SimplePortraitEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimplePortraitEffectName");
                deserializedObject.SimpleEnemyEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleEnemyEffectName");
                deserializedObject.SimpleUserHitEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleUserHitEffectName");
                deserializedObject.SimpleUserBuffStayEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleUserBuffStayEffectName");
                deserializedObject.SimpleEnemyHitEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleEnemyHitEffectName");
                deserializedObject.SimpleEnemyBuffStayEffectName = BaseJsonDeserializer.ParseValue<string>(d, "SimpleEnemyBuffStayEffectName");
                deserializedObject.ShowAlert = BaseJsonDeserializer.ParseValue<int>(d, "ShowAlert");
                deserializedObject.ShowTarget = BaseJsonDeserializer.ParseValue<int>(d, "ShowTarget");
                deserializedObject.SkillGrade = BaseJsonDeserializer.ParseValue<int>(d, "SkillGrade");
                deserializedObject.TargetType = BaseJsonDeserializer.ParseEnum<SkillTargetType>(d, "TargetType");
                deserializedObject.TargetCount = BaseJsonDeserializer.ParseValue<int>(d, "TargetCount");
                deserializedObject.TargetDied = BaseJsonDeserializer.ParseValue<int>(d, "TargetDied");
                deserializedObject.CastingTimeMs = BaseJsonDeserializer.ParseValue<int>(d, "CastingTimeMs");
                deserializedObject.DelayTimeMs = BaseJsonDeserializer.ParseValue<int>(d, "DelayTimeMs");
                deserializedObject.CooltimeMs = BaseJsonDeserializer.ParseValue<int>(d, "CooltimeMs");
                deserializedObject.CooltimeGroup = BaseJsonDeserializer.ParseValue<int>(d, "CooltimeGroup");
                deserializedObject.BlockInterrupt = BaseJsonDeserializer.ParseValue<int>(d, "BlockInterrupt");
                deserializedObject.BlockDodge = BaseJsonDeserializer.ParseValue<int>(d, "BlockDodge");
                deserializedObject.BlockReflect = BaseJsonDeserializer.ParseValue<int>(d, "BlockReflect");
                deserializedObject.BlockTaunt = BaseJsonDeserializer.ParseValue<int>(d, "BlockTaunt");
                // Here isShorten is false, and ParseClass passes that false value on to the
                // SkillBuffInfo parser for each of the four buff slots.
                deserializedObject.FixBuffData1 = BaseJsonDeserializer.ParseClass<SkillBuffInfo>(d, "FixBuffData1", isShorten, new BaseJsonDeserializer.ParserDelegate<SkillBuffInfo>(JsonDeserializer_Shared_DataClass_SkillBuffInfo.ParseJsonObject));
                deserializedObject.FixBuffData2 = BaseJsonDeserializer.ParseClass<SkillBuffInfo>(d, "FixBuffData2", isShorten, new BaseJsonDeserializer.ParserDelegate<SkillBuffInfo>(JsonDeserializer_Shared_DataClass_SkillBuffInfo.ParseJsonObject));
                deserializedObject.NormalBuffData1 = BaseJsonDeserializer.ParseClass<SkillBuffInfo>(d, "NormalBuffData1", isShorten, new BaseJsonDeserializer.ParserDelegate<SkillBuffInfo>(JsonDeserializer_Shared_DataClass_SkillBuffInfo.ParseJsonObject));
                deserializedObject.NormalBuffData2 = BaseJsonDeserializer.ParseClass<SkillBuffInfo>(d, "NormalBuffData2", isShorten, new BaseJsonDeserializer.ParserDelegate<SkillBuffInfo>(JsonDeserializer_Shared_DataClass_SkillBuffInfo.ParseJsonObject));
                deserializedObject.ShowMobSkillDesc = BaseJsonDeserializer.ParseValue<bool>(d, "ShowMobSkillDesc");
                deserializedObject.FixDesc = BaseJsonDeserializer.ParseValue<string>(d, "FixDesc");
                deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
            }
            // No read value is checked before returning. True means only that every helper call
            // completed, not that keys such as SkillId were present.
            return true;
        }

        /// <summary>
        /// Text counterpart of EncodeJsonObject, so a null SkillData becomes "{}" rather than an
        /// exception.
        /// </summary>
        public static string EncodeJsonString(SkillData deserializedObject, bool isShorten = true)
        {
            // Json.Serialize receives only strings and nested dictionaries from this converter.
            // Its output for SkillData's own scalar fields therefore never contains JSON numbers
            // or booleans, only quoted strings.
            return Json.Serialize(JsonDeserializer_Shared_DataClass_SkillData.EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Builds a Dictionary&lt;string, object&gt; that Json.Serialize can walk. Values are
        /// strings or, for the buff slots, the dictionaries returned by the SkillBuffInfo encoder.
        /// Numbers, bools and the enum are stored as text, not as boxed values.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(SkillData deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // A null input gives an empty dictionary instead of an exception. The parsing side
            // cannot tell that result apart from a serialized object that has no fields.
            if (deserializedObject == null)
            {
                return dictionary;
            }
            // As in parsing, both branches write the same keys and differ only in the isShorten
            // value passed to the nested encoder. Dictionary.Add throws on a repeated key, so each
            // key may be added at most once per branch.
            if (isShorten)
            {
                // Value-type fields are always written, even when zero, so SkillId 0 becomes "0".
                // InvariantCulture keeps the text independent of the thread's culture, so -250 is
                // always "-250" with an ASCII hyphen-minus.
                dictionary.Add("SkillId", deserializedObject.SkillId.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("SkillLevel", deserializedObject.SkillLevel.ToString(CultureInfo.InvariantCulture));
                // Reference-type fields are written only when they are not null, so to a reader a
                // null field looks the same as a missing key. An empty string is not null and is
                // written as "".
                if (deserializedObject.NameKor != null)
                {
                    dictionary.Add("NameKor", deserializedObject.NameKor);
                }
                if (deserializedObject.ShortName != null)
                {
                    dictionary.Add("ShortName", deserializedObject.ShortName);
                }
                if (deserializedObject.NameDescKor != null)
                {
                    dictionary.Add("NameDescKor", deserializedObject.NameDescKor);
                }
                // bool.ToString gives "True" or "False" with a capital first letter, not the JSON
                // literals true and false. The provider argument does not change that text.
                dictionary.Add("UseUserAllHitEffect", deserializedObject.UseUserAllHitEffect.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("HideCastingPostfix", deserializedObject.HideCastingPostfix.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.CardCastingEffectName != null)
                {
                    dictionary.Add("CardCastingEffectName", deserializedObject.CardCastingEffectName);
                }
                if (deserializedObject.CardEffectName != null)
                {
                    dictionary.Add("CardEffectName", deserializedObject.CardEffectName);
                }
                if (deserializedObject.PortraitCastingEffectName != null)
                {
                    dictionary.Add("PortraitCastingEffectName", deserializedObject.PortraitCastingEffectName);
                }
                if (deserializedObject.PortraitEffectName != null)
                {
                    dictionary.Add("PortraitEffectName", deserializedObject.PortraitEffectName);
                }
                if (deserializedObject.EnemyEffectName != null)
                {
                    dictionary.Add("EnemyEffectName", deserializedObject.EnemyEffectName);
                }
                if (deserializedObject.UserHitEffectName != null)
                {
                    dictionary.Add("UserHitEffectName", deserializedObject.UserHitEffectName);
                }
                if (deserializedObject.UserBuffStayEffectName != null)
                {
                    dictionary.Add("UserBuffStayEffectName", deserializedObject.UserBuffStayEffectName);
                }
                if (deserializedObject.EnemyHitEffectName != null)
                {
                    dictionary.Add("EnemyHitEffectName", deserializedObject.EnemyHitEffectName);
                }
                if (deserializedObject.EnemyBuffStayEffectName != null)
                {
                    dictionary.Add("EnemyBuffStayEffectName", deserializedObject.EnemyBuffStayEffectName);
                }
                if (deserializedObject.SimpleCardCastingEffectName != null)
                {
                    dictionary.Add("SimpleCardCastingEffectName", deserializedObject.SimpleCardCastingEffectName);
                }
                if (deserializedObject.SimpleCardEffectName != null)
                {
                    dictionary.Add("SimpleCardEffectName", deserializedObject.SimpleCardEffectName);
                }
                if (deserializedObject.SimplePortraitCastingEffectName != null)
                {
                    dictionary.Add("SimplePortraitCastingEffectName", deserializedObject.SimplePortraitCastingEffectName);
                }
                if (deserializedObject.SimplePortraitEffectName != null)
                {
                    dictionary.Add("SimplePortraitEffectName", deserializedObject.SimplePortraitEffectName);
                }
                if (deserializedObject.SimpleEnemyEffectName != null)
                {
                    dictionary.Add("SimpleEnemyEffectName", deserializedObject.SimpleEnemyEffectName);
                }
                if (deserializedObject.SimpleUserHitEffectName != null)
                {
                    dictionary.Add("SimpleUserHitEffectName", deserializedObject.SimpleUserHitEffectName);
                }
                if (deserializedObject.SimpleUserBuffStayEffectName != null)
                {
                    dictionary.Add("SimpleUserBuffStayEffectName", deserializedObject.SimpleUserBuffStayEffectName);
                }
                if (deserializedObject.SimpleEnemyHitEffectName != null)
                {
                    dictionary.Add("SimpleEnemyHitEffectName", deserializedObject.SimpleEnemyHitEffectName);
                }
                if (deserializedObject.SimpleEnemyBuffStayEffectName != null)
                {
                    dictionary.Add("SimpleEnemyBuffStayEffectName", deserializedObject.SimpleEnemyBuffStayEffectName);
                }
                // These int flags are written as their numeric text, so a value of 2 becomes "2".
                // Nothing limits them to 0 or 1 here.
                dictionary.Add("ShowAlert", deserializedObject.ShowAlert.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("ShowTarget", deserializedObject.ShowTarget.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("SkillGrade", deserializedObject.SkillGrade.ToString(CultureInfo.InvariantCulture));
                // Enum.ToString() takes no culture. It writes the member name, or the number as
                // digits for a value with no named member, and ParseEnum must accept either form
                // on the way back.
                dictionary.Add("TargetType", deserializedObject.TargetType.ToString());
                dictionary.Add("TargetCount", deserializedObject.TargetCount.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("TargetDied", deserializedObject.TargetDied.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("CastingTimeMs", deserializedObject.CastingTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("DelayTimeMs", deserializedObject.DelayTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("CooltimeMs", deserializedObject.CooltimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("CooltimeGroup", deserializedObject.CooltimeGroup.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("BlockInterrupt", deserializedObject.BlockInterrupt.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("BlockDodge", deserializedObject.BlockDodge.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("BlockReflect", deserializedObject.BlockReflect.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("BlockTaunt", deserializedObject.BlockTaunt.ToString(CultureInfo.InvariantCulture));
                // Each buff slot is encoded by the SkillBuffInfo converter with the same isShorten
                // flag and stored as a nested dictionary. A null slot is left out, so the reader's
                // ParseClass sees no key for it.
                if (deserializedObject.FixBuffData1 != null)
                {
                    dictionary.Add("FixBuffData1", JsonDeserializer_Shared_DataClass_SkillBuffInfo.EncodeJsonObject(deserializedObject.FixBuffData1, isShorten));
                }
                if (deserializedObject.FixBuffData2 != null)
                {
                    dictionary.Add("FixBuffData2", JsonDeserializer_Shared_DataClass_SkillBuffInfo.EncodeJsonObject(deserializedObject.FixBuffData2, isShorten));
                }
                if (deserializedObject.NormalBuffData1 != null)
                {
                    dictionary.Add("NormalBuffData1", JsonDeserializer_Shared_DataClass_SkillBuffInfo.EncodeJsonObject(deserializedObject.NormalBuffData1, isShorten));
                }
                if (deserializedObject.NormalBuffData2 != null)
                {
                    dictionary.Add("NormalBuffData2", JsonDeserializer_Shared_DataClass_SkillBuffInfo.EncodeJsonObject(deserializedObject.NormalBuffData2, isShorten));
                }
                // ShowMobSkillDesc is the only bool after the buff slots and gets the same
                // "True"/"False" text as the two bools near the top.
                dictionary.Add("ShowMobSkillDesc", deserializedObject.ShowMobSkillDesc.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.FixDesc != null)
                {
                    dictionary.Add("FixDesc", deserializedObject.FixDesc);
                }
                if (deserializedObject.Desc != null)
                {
                    dictionary.Add("Desc", deserializedObject.Desc);
                }
            }
            else
            {
                // Here isShorten is false. Keys and formatting below match the other branch, and
                // the false flag reaches only the nested buff encoders further down.
                dictionary.Add("SkillId", deserializedObject.SkillId.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("SkillLevel", deserializedObject.SkillLevel.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.NameKor != null)
                {
                    dictionary.Add("NameKor", deserializedObject.NameKor);
                }
                if (deserializedObject.ShortName != null)
                {
                    dictionary.Add("ShortName", deserializedObject.ShortName);
                }
                if (deserializedObject.NameDescKor != null)
                {
                    dictionary.Add("NameDescKor", deserializedObject.NameDescKor);
                }
                dictionary.Add("UseUserAllHitEffect", deserializedObject.UseUserAllHitEffect.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("HideCastingPostfix", deserializedObject.HideCastingPostfix.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.CardCastingEffectName != null)
                {
                    dictionary.Add("CardCastingEffectName", deserializedObject.CardCastingEffectName);
                }
                if (deserializedObject.CardEffectName != null)
                {
                    dictionary.Add("CardEffectName", deserializedObject.CardEffectName);
                }
                if (deserializedObject.PortraitCastingEffectName != null)
                {
                    dictionary.Add("PortraitCastingEffectName", deserializedObject.PortraitCastingEffectName);
                }
                if (deserializedObject.PortraitEffectName != null)
                {
                    dictionary.Add("PortraitEffectName", deserializedObject.PortraitEffectName);
                }
                if (deserializedObject.EnemyEffectName != null)
                {
                    dictionary.Add("EnemyEffectName", deserializedObject.EnemyEffectName);
                }
                if (deserializedObject.UserHitEffectName != null)
                {
                    dictionary.Add("UserHitEffectName", deserializedObject.UserHitEffectName);
                }
                if (deserializedObject.UserBuffStayEffectName != null)
                {
                    dictionary.Add("UserBuffStayEffectName", deserializedObject.UserBuffStayEffectName);
                }
                if (deserializedObject.EnemyHitEffectName != null)
                {
                    dictionary.Add("EnemyHitEffectName", deserializedObject.EnemyHitEffectName);
                }
                if (deserializedObject.EnemyBuffStayEffectName != null)
                {
                    dictionary.Add("EnemyBuffStayEffectName", deserializedObject.EnemyBuffStayEffectName);
                }
                if (deserializedObject.SimpleCardCastingEffectName != null)
                {
                    dictionary.Add("SimpleCardCastingEffectName", deserializedObject.SimpleCardCastingEffectName);
                }
                if (deserializedObject.SimpleCardEffectName != null)
                {
                    dictionary.Add("SimpleCardEffectName", deserializedObject.SimpleCardEffectName);
                }
                if (deserializedObject.SimplePortraitCastingEffectName != null)
                {
                    dictionary.Add("SimplePortraitCastingEffectName", deserializedObject.SimplePortraitCastingEffectName);
                }
                if (deserializedObject.SimplePortraitEffectName != null)
                {
                    dictionary.Add("SimplePortraitEffectName", deserializedObject.SimplePortraitEffectName);
                }
                if (deserializedObject.SimpleEnemyEffectName != null)
                {
                    dictionary.Add("SimpleEnemyEffectName", deserializedObject.SimpleEnemyEffectName);
                }
                if (deserializedObject.SimpleUserHitEffectName != null)
                {
                    dictionary.Add("SimpleUserHitEffectName", deserializedObject.SimpleUserHitEffectName);
                }
                if (deserializedObject.SimpleUserBuffStayEffectName != null)
                {
                    dictionary.Add("SimpleUserBuffStayEffectName", deserializedObject.SimpleUserBuffStayEffectName);
                }
                if (deserializedObject.SimpleEnemyHitEffectName != null)
                {
                    dictionary.Add("SimpleEnemyHitEffectName", deserializedObject.SimpleEnemyHitEffectName);
                }
                if (deserializedObject.SimpleEnemyBuffStayEffectName != null)
                {
                    dictionary.Add("SimpleEnemyBuffStayEffectName", deserializedObject.SimpleEnemyBuffStayEffectName);
                }
                dictionary.Add("ShowAlert", deserializedObject.ShowAlert.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("ShowTarget", deserializedObject.ShowTarget.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("SkillGrade", deserializedObject.SkillGrade.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("TargetType", deserializedObject.TargetType.ToString());
                dictionary.Add("TargetCount", deserializedObject.TargetCount.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("TargetDied", deserializedObject.TargetDied.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("CastingTimeMs", deserializedObject.CastingTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("DelayTimeMs", deserializedObject.DelayTimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("CooltimeMs", deserializedObject.CooltimeMs.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("CooltimeGroup", deserializedObject.CooltimeGroup.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("BlockInterrupt", deserializedObject.BlockInterrupt.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("BlockDodge", deserializedObject.BlockDodge.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("BlockReflect", deserializedObject.BlockReflect.ToString(CultureInfo.InvariantCulture));
                dictionary.Add("BlockTaunt", deserializedObject.BlockTaunt.ToString(CultureInfo.InvariantCulture));
                // In this branch the nested SkillBuffInfo encoder is called with isShorten false
                // for each non-null buff slot.
                if (deserializedObject.FixBuffData1 != null)
                {
                    dictionary.Add("FixBuffData1", JsonDeserializer_Shared_DataClass_SkillBuffInfo.EncodeJsonObject(deserializedObject.FixBuffData1, isShorten));
                }
                if (deserializedObject.FixBuffData2 != null)
                {
                    dictionary.Add("FixBuffData2", JsonDeserializer_Shared_DataClass_SkillBuffInfo.EncodeJsonObject(deserializedObject.FixBuffData2, isShorten));
                }
                if (deserializedObject.NormalBuffData1 != null)
                {
                    dictionary.Add("NormalBuffData1", JsonDeserializer_Shared_DataClass_SkillBuffInfo.EncodeJsonObject(deserializedObject.NormalBuffData1, isShorten));
                }
                if (deserializedObject.NormalBuffData2 != null)
                {
                    dictionary.Add("NormalBuffData2", JsonDeserializer_Shared_DataClass_SkillBuffInfo.EncodeJsonObject(deserializedObject.NormalBuffData2, isShorten));
                }
                dictionary.Add("ShowMobSkillDesc", deserializedObject.ShowMobSkillDesc.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.FixDesc != null)
                {
                    dictionary.Add("FixDesc", deserializedObject.FixDesc);
                }
                if (deserializedObject.Desc != null)
                {
                    dictionary.Add("Desc", deserializedObject.Desc);
                }
            }
            // Each call returns a new dictionary. Its string values are immutable, so later
            // changes to the SkillData's scalar and string fields do not alter a result that was
            // already built.
            return dictionary;
        }
    }
}
