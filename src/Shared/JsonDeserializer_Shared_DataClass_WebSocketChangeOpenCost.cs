/*
 * Maps WebSocketChangeOpenCost objects, which hold three ints, a bool and two strings, to and from
 * MiniJSON data. The string form of ParseJsonObject deserializes and checks the top level, then
 * defers to the dictionary form, which fills a new object key by key through BaseJsonDeserializer.
 * EncodeJsonObject builds the dictionary that EncodeJsonString serializes. Both branches on
 * isShorten read and write the same full key names, so the flag has no visible effect. The class
 * is static and holds no state.
 */
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_DataClass_WebSocketChangeOpenCost
    {
        public static string GetServiceName()
        {
            return (string.Empty);
        }

        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            // Nothing is ever added, so callers receive an empty, newly made dictionary for either
            // flag value.
            var dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
            }
            else
            {
            }
            return (dic);
        }

        public static bool ParseJsonObject(string jsonString, out Shared.DataClass.WebSocketChangeOpenCost deserializedObject, bool isShorten = true)
        {
            var d = Json.Deserialize(jsonString) as IDictionary;
            // Rejects anything that is not a JSON object with at least one member, e.g. "[]" or
            // "{}", returning false with a default-constructed object in the out slot.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.DataClass.WebSocketChangeOpenCost();
                return (false);
            }
            return (ParseJsonObject(d, out deserializedObject, isShorten));
        }
        public static bool ParseJsonObject(IDictionary d, out Shared.DataClass.WebSocketChangeOpenCost deserializedObject, bool isShorten = true)
        {
            // Returns true once all six fields are assigned. Absent keys are not detected here, so
            // success says only that the input was a non-empty object.
            deserializedObject = new Shared.DataClass.WebSocketChangeOpenCost();
            if (isShorten)
            {
                deserializedObject.CostBp = BaseJsonDeserializer.ParseValue<int>(d, "CostBp");
                deserializedObject.DiscountValue = BaseJsonDeserializer.ParseValue<int>(d, "DiscountValue");
                deserializedObject.ThisTimeDiscountValue = BaseJsonDeserializer.ParseValue<int>(d, "ThisTimeDiscountValue");
                deserializedObject.FullParty = BaseJsonDeserializer.ParseValue<bool>(d, "FullParty");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
            else
            {
                deserializedObject.CostBp = BaseJsonDeserializer.ParseValue<int>(d, "CostBp");
                deserializedObject.DiscountValue = BaseJsonDeserializer.ParseValue<int>(d, "DiscountValue");
                deserializedObject.ThisTimeDiscountValue = BaseJsonDeserializer.ParseValue<int>(d, "ThisTimeDiscountValue");
                deserializedObject.FullParty = BaseJsonDeserializer.ParseValue<bool>(d, "FullParty");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
                deserializedObject.TargetLoginId = BaseJsonDeserializer.ParseValue<string>(d, "TargetLoginId");
            }
			return (true);
        }

        public static string EncodeJsonString(Shared.DataClass.WebSocketChangeOpenCost deserializedObject, bool isShorten = true)
        {
            return (Json.Serialize(EncodeJsonObject(deserializedObject, isShorten)));
        }
        public static Dictionary<string, object> EncodeJsonObject(Shared.DataClass.WebSocketChangeOpenCost deserializedObject, bool isShorten = true)
        {
			var serializer = new Dictionary<string, object>();
            // Null input yields an empty dictionary and hence "{}" from EncodeJsonString, which
            // the string parser above would reject with false.
            if (deserializedObject == null)
            {
                return (serializer);
            }

            if (isShorten)
            {
                // Numbers are stored as invariant-culture strings, so CostBp 1500 is written as
                // "1500" rather than as a JSON number, and negative values always use a plain '-'
                // whatever the thread culture.
                serializer.Add("CostBp", deserializedObject.CostBp.ToString(CultureInfo.InvariantCulture));
                serializer.Add("DiscountValue", deserializedObject.DiscountValue.ToString(CultureInfo.InvariantCulture));
                serializer.Add("ThisTimeDiscountValue", deserializedObject.ThisTimeDiscountValue.ToString(CultureInfo.InvariantCulture));
                // bool.ToString gives "True" or "False" with a capital letter, inside quotes, not
                // the JSON literals true or false.
                serializer.Add("FullParty", deserializedObject.FullParty.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }
            else
            {
                // Same keys as the short branch, so a new field must be added to both branches to
                // keep the two modes in step.
                serializer.Add("CostBp", deserializedObject.CostBp.ToString(CultureInfo.InvariantCulture));
                serializer.Add("DiscountValue", deserializedObject.DiscountValue.ToString(CultureInfo.InvariantCulture));
                serializer.Add("ThisTimeDiscountValue", deserializedObject.ThisTimeDiscountValue.ToString(CultureInfo.InvariantCulture));
                serializer.Add("FullParty", deserializedObject.FullParty.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                serializer.Add("LoginId", deserializedObject.LoginId);
                if (deserializedObject.TargetLoginId != null)
                serializer.Add("TargetLoginId", deserializedObject.TargetLoginId);
            }

            return (serializer);
        }
    }
}
