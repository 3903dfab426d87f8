/*
 * Converts six shared data types (event triggers, time-limited bonus rewards and info, event
 * reward bases, and comeback bonus rewards and data) between MiniJSON text or dictionaries and
 * typed objects, with one static converter class per type. Decoding goes from the string
 * ParseJsonObject through MiniJSON into a dictionary, then to the dictionary overload, which fills
 * a new object field by field through BaseJsonDeserializer helpers. Encoding runs the other way:
 * EncodeJsonObject builds a string-keyed dictionary and EncodeJsonString hands it to MiniJSON.
 * Types that contain other types call the nested type's converter methods, passing isShorten down.
 * The classes share no state, so they can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;






//----------------------------------------------------------
// EventTriggerData Class.
//----------------------------------------------------------
namespace Shared
{
    /// <summary>
    /// Maps an EventTriggerData to and from a dictionary using thirteen fixed keys that match its
    /// property names. Type and TriggerBy are enums, so they are read with ParseEnum and written
    /// with ToString.
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_EventTriggerData
    {
        /// <summary>
        /// Always returns the empty string, so callers get no service name from this type.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds a new, empty dictionary on every call and never reads isPropertyToShorten, so
        /// both settings give the same empty map, and a caller may change the result without
        /// affecting later calls.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();

            return d;
        }

        public static bool ParseJsonObject(string jsonString, out EventTriggerData deserializedObject, bool isShorten = true)
        {
            // The cast leaves d null for anything that does not decode to a JSON object, such as a
            // top-level array like "[1,2]" or a bare number.
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // A failed decode and an empty object such as "{}" both return false, but the out
            // value is still a fresh default EventTriggerData and never null, so callers must test
            // the return value rather than the object.
            if(d == null || d.Count == 0)
            {
                deserializedObject = new EventTriggerData();
                return false;
            }

            // A non-empty object goes to the dictionary overload, and that overload's result
            // becomes this method's result.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always starts from a new object and returns true. It does not report whether any
        /// expected key was present, so a dictionary holding only unrelated keys still succeeds,
        /// with each property set to whatever the helpers return.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out EventTriggerData deserializedObject, bool isShorten = true)
        {
            deserializedObject = new EventTriggerData();
            
            // Both branches read the same keys, so isShorten does not change the result for this
            // type. A new field must be added to both branches to keep them in step.
            if (isShorten == true)
            {
                // Enum fields use ParseEnum rather than ParseValue to match EncodeJsonObject,
                // which stores them as enum ToString text.
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<EventTriggerType>(d, "Type");
                deserializedObject.EventKey = BaseJsonDeserializer.ParseValue<string>(d, "EventKey");
                deserializedObject.TriggerUid = BaseJsonDeserializer.ParseValue<string>(d, "TriggerUid");
                deserializedObject.IsActive = BaseJsonDeserializer.ParseValue<bool>(d, "IsActive");
                deserializedObject.ModifiedByServer = BaseJsonDeserializer.ParseValue<bool>(d, "ModifiedByServer");
                deserializedObject.DurationMin = BaseJsonDeserializer.ParseValue<int>(d, "DurationMin");
                deserializedObject.Arg1 = BaseJsonDeserializer.ParseValue<int>(d, "Arg1");
                deserializedObject.Data1 = BaseJsonDeserializer.ParseValue<int>(d, "Data1");
                deserializedObject.TriggerBy = BaseJsonDeserializer.ParseEnum<EventTriggerByType>(d, "TriggerBy");
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
                // StartTime and EndTime are read as 64-bit integers, because reading them as int
                // would not hold values above 2147483647.
                deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "StartTime");
                deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTime");
            }
            else
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseEnum<EventTriggerType>(d, "Type");
                deserializedObject.EventKey = BaseJsonDeserializer.ParseValue<string>(d, "EventKey");
                deserializedObject.TriggerUid = BaseJsonDeserializer.ParseValue<string>(d, "TriggerUid");
                deserializedObject.IsActive = BaseJsonDeserializer.ParseValue<bool>(d, "IsActive");
                deserializedObject.ModifiedByServer = BaseJsonDeserializer.ParseValue<bool>(d, "ModifiedByServer");
                deserializedObject.DurationMin = BaseJsonDeserializer.ParseValue<int>(d, "DurationMin");
                deserializedObject.Arg1 = BaseJsonDeserializer.ParseValue<int>(d, "Arg1");
                deserializedObject.Data1 = BaseJsonDeserializer.ParseValue<int>(d, "Data1");
                deserializedObject.TriggerBy = BaseJsonDeserializer.ParseEnum<EventTriggerByType>(d, "TriggerBy");
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
                deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "StartTime");
                deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTime");
            }

            return true;
        }

        /// <summary>
        /// Works through EncodeJsonObject, so a null object serializes to "{}" instead of throwing.
        /// </summary>
        public static string EncodeJsonString(EventTriggerData deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = EncodeJsonObject(deserializedObject, isShorten);
            return MiniJSON.Json.Serialize(d);
        }

        /// <summary>
        /// Builds the dictionary that MiniJSON serializes. Value types become invariant-culture
        /// strings, enums become names, and null strings are left out. Each key is added once per
        /// branch; adding a field under an existing key would make Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(EventTriggerData deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();

            // 치명적 오류. 이런게 넘어오면 안됨.
            if (deserializedObject == null)
                return d;

            // As in the parser, both branches write identical keys, so the flag does not alter the
            // output here.
            if (isShorten == true)
            {
                // Enum ToString writes the member name, or the underlying number when the value
                // has no named member.
                d.Add("Type", deserializedObject.Type.ToString());
                // Null strings are skipped, so the key is absent from the output rather than
                // holding a JSON null.
                if(deserializedObject.EventKey != null)
                    d.Add("EventKey", deserializedObject.EventKey);
                if(deserializedObject.TriggerUid != null)
                    d.Add("TriggerUid", deserializedObject.TriggerUid);
                // InvariantCulture keeps the text independent of the current culture's number
                // format, such as its negative sign. DurationMin 1500 becomes "1500" on every
                // machine, and bool IsActive true becomes "True".
                d.Add("IsActive", deserializedObject.IsActive.ToString(CultureInfo.InvariantCulture));
                d.Add("ModifiedByServer", deserializedObject.ModifiedByServer.ToString(CultureInfo.InvariantCulture));
                d.Add("DurationMin", deserializedObject.DurationMin.ToString(CultureInfo.InvariantCulture));
                d.Add("Arg1", deserializedObject.Arg1.ToString(CultureInfo.InvariantCulture));
                d.Add("Data1", deserializedObject.Data1.ToString(CultureInfo.InvariantCulture));
                d.Add("TriggerBy", deserializedObject.TriggerBy.ToString());
                d.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.Name != null)
                    d.Add("Name", deserializedObject.Name);
                // Int64 times are written as plain decimal strings, so 1700000000 is stored as
                // "1700000000", a string and not a JSON number.
                d.Add("StartTime", deserializedObject.StartTime.ToString(CultureInfo.InvariantCulture));
                d.Add("EndTime", deserializedObject.EndTime.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                d.Add("Type", deserializedObject.Type.ToString());
                if(deserializedObject.EventKey != null)
                    d.Add("EventKey", deserializedObject.EventKey);
                if(deserializedObject.TriggerUid != null)
                    d.Add("TriggerUid", deserializedObject.TriggerUid);
                d.Add("IsActive", deserializedObject.IsActive.ToString(CultureInfo.InvariantCulture));
                d.Add("ModifiedByServer", deserializedObject.ModifiedByServer.ToString(CultureInfo.InvariantCulture));
                d.Add("DurationMin", deserializedObject.DurationMin.ToString(CultureInfo.InvariantCulture));
                d.Add("Arg1", deserializedObject.Arg1.ToString(CultureInfo.InvariantCulture));
                d.Add("Data1", deserializedObject.Data1.ToString(CultureInfo.InvariantCulture));
                d.Add("TriggerBy", deserializedObject.TriggerBy.ToString());
                d.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.Name != null)
                    d.Add("Name", deserializedObject.Name);
                d.Add("StartTime", deserializedObject.StartTime.ToString(CultureInfo.InvariantCulture));
                d.Add("EndTime", deserializedObject.EndTime.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}














//----------------------------------------------------------
// TimeLimitedBonusRewardData Class.
//----------------------------------------------------------
namespace Shared
{
    /// <summary>
    /// Converts TimeLimitedBonusRewardData, which has three integer fields: Type, Number and Count.
    /// Here Type is a plain int, unlike in EventTriggerData, so it goes through
    /// ParseValue&lt;int&gt; and is written as a number string.
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_TimeLimitedBonusRewardData
    {
        /// <summary>
        /// Always returns the empty string, as in the other converters.
        /// </summary>
        public static string GetServiceName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns a new empty map on every call; the flag is not read.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();

            return d;
        }

        public static bool ParseJsonObject(string jsonString, out TimeLimitedBonusRewardData deserializedObject, bool isShorten = true)
        {
            // The cast yields null for input such as "[]" or text that does not decode to an
            // object, which takes the false path below.
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // An empty object such as "{}" also returns false, but the out value is still a usable
            // default object.
            if(d == null || d.Count == 0)
            {
                deserializedObject = new TimeLimitedBonusRewardData();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Returns true as soon as the three fields are assigned; no field is checked for range,
        /// and a missing key does not change the result.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out TimeLimitedBonusRewardData deserializedObject, bool isShorten = true)
        {
            deserializedObject = new TimeLimitedBonusRewardData();
            
            // Both branches read the same three keys, so the flag has no effect on this type.
            if (isShorten == true)
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseValue<int>(d, "Type");
                deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
            }
            else
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseValue<int>(d, "Type");
                deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
            }

            return true;
        }

        public static string EncodeJsonString(TimeLimitedBonusRewardData deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = EncodeJsonObject(deserializedObject, isShorten);
            return MiniJSON.Json.Serialize(d);
        }

        /// <summary>
        /// Every field is a value type, so all three keys are written whenever the object is not
        /// null. For example, Type 2, Number 10 and Count 3 produce "2", "10" and "3".
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(TimeLimitedBonusRewardData deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();

            // 치명적 오류. 이런게 넘어오면 안됨.
            if (deserializedObject == null)
                return d;

            if (isShorten == true)
            {
                d.Add("Type", deserializedObject.Type.ToString(CultureInfo.InvariantCulture));
                d.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
                d.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                d.Add("Type", deserializedObject.Type.ToString(CultureInfo.InvariantCulture));
                d.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
                d.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}














//----------------------------------------------------------
// TimeLimitedBonusInfo Class.
//----------------------------------------------------------
namespace Shared
{
    /// <summary>
    /// Converts TimeLimitedBonusInfo, which holds two nested objects, AddedItemData and
    /// AddedCardInfo, plus Index, Name, StartTime and EndTime. The nested parts are handled by the
    /// RewardItemData and UserCardInfo converters.
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_TimeLimitedBonusInfo
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();

            return d;
        }

        public static bool ParseJsonObject(string jsonString, out TimeLimitedBonusInfo deserializedObject, bool isShorten = true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            // Returns false with a default object for null, non-object or empty input, before any
            // nested parsing is tried.
            if(d == null || d.Count == 0)
            {
                deserializedObject = new TimeLimitedBonusInfo();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// The nested converters are used here, so parsing this type depends on those converters
        /// keeping their own key sets.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out TimeLimitedBonusInfo deserializedObject, bool isShorten = true)
        {
            deserializedObject = new TimeLimitedBonusInfo();
            
            if (isShorten == true)
            {
                // ParseClass receives isShorten and the nested converter's ParseJsonObject.
                // Because both branches are otherwise identical, the flag matters here only
                // through these nested calls.
                deserializedObject.AddedItemData = BaseJsonDeserializer.ParseClass<RewardItemData>(d, "AddedItemData", isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.ParseJsonObject);
                deserializedObject.AddedCardInfo = BaseJsonDeserializer.ParseClass<UserCardInfo>(d, "AddedCardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
                // Times are read as Int64, as in EventTriggerData, so values beyond the int range
                // survive.
                deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "StartTime");
                deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTime");
            }
            else
            {
                deserializedObject.AddedItemData = BaseJsonDeserializer.ParseClass<RewardItemData>(d, "AddedItemData", isShorten, JsonDeserializer_Shared_DataClass_RewardItemData.ParseJsonObject);
                deserializedObject.AddedCardInfo = BaseJsonDeserializer.ParseClass<UserCardInfo>(d, "AddedCardInfo", isShorten, JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject);
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
                deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "StartTime");
                deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTime");
            }

            return true;
        }

        /// <summary>
        /// A null object gives "{}", and nested objects appear inside the text as JSON objects, not
        /// as quoted strings.
        /// </summary>
        public static string EncodeJsonString(TimeLimitedBonusInfo deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = EncodeJsonObject(deserializedObject, isShorten);
            return MiniJSON.Json.Serialize(d);
        }

        /// <summary>
        /// Nested objects are stored as the dictionaries their converters return, so MiniJSON
        /// writes them as nested JSON objects.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(TimeLimitedBonusInfo deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();

            // 치명적 오류. 이런게 넘어오면 안됨.
            if (deserializedObject == null)
                return d;

            if (isShorten == true)
            {
                // A null nested object leaves its key out entirely; parsing such output then
                // relies on ParseClass for the missing key.
                if(deserializedObject.AddedItemData != null)
                    d.Add("AddedItemData", JsonDeserializer_Shared_DataClass_RewardItemData.EncodeJsonObject(deserializedObject.AddedItemData, isShorten));
                if(deserializedObject.AddedCardInfo != null)
                    d.Add("AddedCardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.AddedCardInfo, isShorten));
                // Index is written as an invariant string, so 7 becomes "7".
                d.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.Name != null)
                    d.Add("Name", deserializedObject.Name);
                d.Add("StartTime", deserializedObject.StartTime.ToString(CultureInfo.InvariantCulture));
                d.Add("EndTime", deserializedObject.EndTime.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                if(deserializedObject.AddedItemData != null)
                    d.Add("AddedItemData", JsonDeserializer_Shared_DataClass_RewardItemData.EncodeJsonObject(deserializedObject.AddedItemData, isShorten));
                if(deserializedObject.AddedCardInfo != null)
                    d.Add("AddedCardInfo", JsonDeserializer_Shared_DataClass_UserCardInfo.EncodeJsonObject(deserializedObject.AddedCardInfo, isShorten));
                d.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.Name != null)
                    d.Add("Name", deserializedObject.Name);
                d.Add("StartTime", deserializedObject.StartTime.ToString(CultureInfo.InvariantCulture));
                d.Add("EndTime", deserializedObject.EndTime.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}














//----------------------------------------------------------
// EventRewardBase Class.
//----------------------------------------------------------
namespace Shared
{
    /// <summary>
    /// Converts EventRewardBase using the same three int keys as TimeLimitedBonusRewardData, so the
    /// dictionary written for one type has the key layout the other type's parser reads.
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_EventRewardBase
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();

            return d;
        }

        /// <summary>
        /// False means the text was null, did not decode to an object, or decoded to an empty
        /// object; the out value is then a default EventRewardBase.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out EventRewardBase deserializedObject, bool isShorten = true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if(d == null || d.Count == 0)
            {
                deserializedObject = new EventRewardBase();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true after reading Type, Number and Count.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out EventRewardBase deserializedObject, bool isShorten = true)
        {
            deserializedObject = new EventRewardBase();
            
            // Identical branches: the flag does not change which keys are read.
            if (isShorten == true)
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseValue<int>(d, "Type");
                deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
            }
            else
            {
                deserializedObject.Type = BaseJsonDeserializer.ParseValue<int>(d, "Type");
                deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
            }

            return true;
        }

        /// <summary>
        /// A null object yields "{}"; otherwise the three fields appear as strings.
        /// </summary>
        public static string EncodeJsonString(EventRewardBase deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = EncodeJsonObject(deserializedObject, isShorten);
            return MiniJSON.Json.Serialize(d);
        }

        /// <summary>
        /// With Type 1, Number 100 and Count 5, the dictionary holds "1", "100" and "5" under the
        /// matching keys.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(EventRewardBase deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();

            // 치명적 오류. 이런게 넘어오면 안됨.
            if (deserializedObject == null)
                return d;

            if (isShorten == true)
            {
                d.Add("Type", deserializedObject.Type.ToString(CultureInfo.InvariantCulture));
                d.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
                d.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                d.Add("Type", deserializedObject.Type.ToString(CultureInfo.InvariantCulture));
                d.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
                d.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}














//----------------------------------------------------------
// EventComebackBonusReward Class.
//----------------------------------------------------------
namespace Shared
{
    /// <summary>
    /// Converts EventComebackBonusReward, which adds a bool Highlight to the Type, Number and Count
    /// fields used by EventRewardBase. EventComebackBonusData uses it for each entry of its
    /// RewardInfos list.
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_EventComebackBonusReward
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();

            return d;
        }

        /// <summary>
        /// Used directly for a single reward in JSON text; the list in EventComebackBonusData goes
        /// through the dictionary overload instead.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out EventComebackBonusReward deserializedObject, bool isShorten = true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if(d == null || d.Count == 0)
            {
                deserializedObject = new EventComebackBonusReward();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Each key is read on its own, so the order of the four assignments does not affect the
        /// result.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out EventComebackBonusReward deserializedObject, bool isShorten = true)
        {
            deserializedObject = new EventComebackBonusReward();
            
            if (isShorten == true)
            {
                // Highlight is read as bool; EncodeJsonObject writes it as the text "True" or
                // "False".
                deserializedObject.Highlight = BaseJsonDeserializer.ParseValue<bool>(d, "Highlight");
                deserializedObject.Type = BaseJsonDeserializer.ParseValue<int>(d, "Type");
                deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
            }
            else
            {
                deserializedObject.Highlight = BaseJsonDeserializer.ParseValue<bool>(d, "Highlight");
                deserializedObject.Type = BaseJsonDeserializer.ParseValue<int>(d, "Type");
                deserializedObject.Number = BaseJsonDeserializer.ParseValue<int>(d, "Number");
                deserializedObject.Count = BaseJsonDeserializer.ParseValue<int>(d, "Count");
            }

            return true;
        }

        /// <summary>
        /// Output for a null reward is "{}"; otherwise all four keys are present.
        /// </summary>
        public static string EncodeJsonString(EventComebackBonusReward deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = EncodeJsonObject(deserializedObject, isShorten);
            return MiniJSON.Json.Serialize(d);
        }

        /// <summary>
        /// This is the element encoder that EncodeArray calls for each reward in
        /// EventComebackBonusData.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(EventComebackBonusReward deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();

            // 치명적 오류. 이런게 넘어오면 안됨.
            if (deserializedObject == null)
                return d;

            if (isShorten == true)
            {
                // bool.ToString gives "True" or "False" whatever the culture, so a highlighted
                // reward is stored as "True".
                d.Add("Highlight", deserializedObject.Highlight.ToString(CultureInfo.InvariantCulture));
                d.Add("Type", deserializedObject.Type.ToString(CultureInfo.InvariantCulture));
                d.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
                d.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                d.Add("Highlight", deserializedObject.Highlight.ToString(CultureInfo.InvariantCulture));
                d.Add("Type", deserializedObject.Type.ToString(CultureInfo.InvariantCulture));
                d.Add("Number", deserializedObject.Number.ToString(CultureInfo.InvariantCulture));
                d.Add("Count", deserializedObject.Count.ToString(CultureInfo.InvariantCulture));
            }

            return d;
        }
    }
}














//----------------------------------------------------------
// EventComebackBonusData Class.
//----------------------------------------------------------
namespace Shared
{
    /// <summary>
    /// Converts EventComebackBonusData: a description, a list of EventComebackBonusReward entries,
    /// and the Index, Name, StartTime and EndTime fields also used by EventTriggerData and
    /// TimeLimitedBonusInfo.
    /// </summary>
    public static class JsonDeserializer_Shared_DataClass_EventComebackBonusData
    {
        public static string GetServiceName()
        {
            return string.Empty;
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();

            return d;
        }

        /// <summary>
        /// Empty or non-object input returns false with a default object whose RewardInfos is
        /// whatever the type's constructor sets.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out EventComebackBonusData deserializedObject, bool isShorten = true)
        {
            IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
            if(d == null || d.Count == 0)
            {
                deserializedObject = new EventComebackBonusData();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// The reward list is parsed by delegation, so a change to EventComebackBonusReward's keys
        /// changes what this method reads.
        /// </summary>
        public static bool ParseJsonObject(IDictionary d, out EventComebackBonusData deserializedObject, bool isShorten = true)
        {
            deserializedObject = new EventComebackBonusData();
            
            if (isShorten == true)
            {
                deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
                // ParseArray applies EventComebackBonusReward's ParseJsonObject to the entries
                // under "RewardInfos", passing isShorten along to each one.
                deserializedObject.RewardInfos = BaseJsonDeserializer.ParseArray<EventComebackBonusReward>(d, "RewardInfos", isShorten, JsonDeserializer_Shared_DataClass_EventComebackBonusReward.ParseJsonObject);
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
                deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "StartTime");
                // Int64 end time, read like StartTime.
                deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTime");
            }
            else
            {
                deserializedObject.Desc = BaseJsonDeserializer.ParseValue<string>(d, "Desc");
                deserializedObject.RewardInfos = BaseJsonDeserializer.ParseArray<EventComebackBonusReward>(d, "RewardInfos", isShorten, JsonDeserializer_Shared_DataClass_EventComebackBonusReward.ParseJsonObject);
                deserializedObject.Index = BaseJsonDeserializer.ParseValue<int>(d, "Index");
                deserializedObject.Name = BaseJsonDeserializer.ParseValue<string>(d, "Name");
                deserializedObject.StartTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "StartTime");
                deserializedObject.EndTime = BaseJsonDeserializer.ParseValue<System.Int64>(d, "EndTime");
            }

            return true;
        }

        /// <summary>
        /// The reward list is serialized as a nested JSON array of objects inside the result.
        /// </summary>
        public static string EncodeJsonString(EventComebackBonusData deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = EncodeJsonObject(deserializedObject, isShorten);
            return MiniJSON.Json.Serialize(d);
        }

        /// <summary>
        /// Desc and Name are written only when they are not null, while RewardInfos is always
        /// added.
        /// </summary>
        public static Dictionary<string, object> EncodeJsonObject(EventComebackBonusData deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();

            // 치명적 오류. 이런게 넘어오면 안됨.
            if (deserializedObject == null)
                return d;

            if (isShorten == true)
            {
                // A null description leaves the "Desc" key out, so the parser then gets whatever
                // ParseValue gives for a missing key.
                if(deserializedObject.Desc != null)
                    d.Add("Desc", deserializedObject.Desc);
                // The key is added whatever RewardInfos holds, with the value EncodeArray returns.
                // Each element passes through EventComebackBonusReward.EncodeJsonObject, so a
                // reward with Highlight true, Type 1, Number 5 and Count 2 becomes an object
                // holding "True", "1", "5" and "2".
                d.Add("RewardInfos", BaseJsonDeserializer.EncodeArray<EventComebackBonusReward>(deserializedObject.RewardInfos, isShorten, JsonDeserializer_Shared_DataClass_EventComebackBonusReward.EncodeJsonObject));
                d.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.Name != null)
                    d.Add("Name", deserializedObject.Name);
                d.Add("StartTime", deserializedObject.StartTime.ToString(CultureInfo.InvariantCulture));
                // EndTime is written as an invariant string, like StartTime.
                d.Add("EndTime", deserializedObject.EndTime.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                if(deserializedObject.Desc != null)
                    d.Add("Desc", deserializedObject.Desc);
                d.Add("RewardInfos", BaseJsonDeserializer.EncodeArray<EventComebackBonusReward>(deserializedObject.RewardInfos, isShorten, JsonDeserializer_Shared_DataClass_EventComebackBonusReward.EncodeJsonObject));
                d.Add("Index", deserializedObject.Index.ToString(CultureInfo.InvariantCulture));
                if(deserializedObject.Name != null)
                    d.Add("Name", deserializedObject.Name);
                d.Add("StartTime", deserializedObject.StartTime.ToString(CultureInfo.InvariantCulture));
                d.Add("EndTime", deserializedObject.EndTime.ToString(CultureInfo.InvariantCulture));
            }

            // The caller owns the returned dictionary; it is built fresh on each call and is not
            // cached.
            return d;
        }
    }
}
