/*
 * Converts a ReceiveAllMissionReward request to and from MiniJSON dictionaries and JSON text. Each
 * method can use short one-letter keys or full property names, chosen by a boolean flag.
 * ParseJsonObject(string) decodes the text and passes the dictionary to
 * ParseJsonObject(IDictionary), which fills a new Request field by field. EncodeJsonString is the
 * reverse: EncodeJsonObject builds the dictionary, and MiniJSON then serializes it.
 * GetConvertDictionary lists only the four renamed properties, so ProcessTimeMs and
 * IsUserRegistered keep their full names in both modes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

namespace Shared
{
    public static class JsonDeserializer_Shared_Mission_ReceiveAllMissionReward_Request
    {
        public static string GetServiceName()
        {
            // Returns the request's own ServiceName constant, while both response converters below
            // return an empty string.
            return Shared.Mission.ReceiveAllMissionReward.Request.ServiceName;
        }

        /// <summary>
        /// When the flag is true, the map goes from full name to short key, for example "LoginId"
        /// to "L". When it is false, the same pairs are reversed for expanding short keys back to
        /// names.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            var dictionary = new Dictionary<string, string>();
            if (isPropertyToShorten == true)
            {
                dictionary.Add("RequestTimeMs", "R");
                dictionary.Add("VersionTimeMs", "V");
                dictionary.Add("LoginId", "L");
                dictionary.Add("SessionId", "S");
            }
            else
            {
                dictionary.Add("R", "RequestTimeMs");
                dictionary.Add("V", "VersionTimeMs");
                dictionary.Add("L", "LoginId");
                dictionary.Add("S", "SessionId");
            }
            return dictionary;
        }

        public static bool ParseJsonObject(String jsonString, out Shared.Mission.ReceiveAllMissionReward.Request deserializedObject, bool isShorten = true)
        {
            // The `as` cast gives null when the text decodes to anything other than a JSON object,
            // such as an array or a number.
            IDictionary d = Json.Deserialize(jsonString) as IDictionary;
            // Both a non-object and an empty object "{}" give false, and the caller still gets a
            // default Request, so the out value is never left unassigned.
            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.Mission.ReceiveAllMissionReward.Request();
                return false;
            }

            // The flag is passed through unchanged, so the keys read must match the mode the
            // sender encoded with.
            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        public static bool ParseJsonObject(IDictionary d, out Shared.Mission.ReceiveAllMissionReward.Request deserializedObject, bool isShorten = true)
        {
            // A new Request is made on each call, and fields whose keys are absent are left to
            // whatever ParseValue yields.
            deserializedObject = new Shared.Mission.ReceiveAllMissionReward.Request();
            if (isShorten == true)
            {
                // In short mode the four mapped fields are read from "R", "V", "L" and "S", while
                // the other two still use their full names.
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<String>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
            }
            return true;
        }

        public static String EncodeJsonString(Shared.Mission.ReceiveAllMissionReward.Request deserializedObject, bool isShorten = true)
        {
            return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.Mission.ReceiveAllMissionReward.Request deserializedObject, bool isShorten = true)
        {
            Dictionary<string, object> serviceJson = new Dictionary<string, object>();
            // A null request becomes an empty dictionary, which serializes to "{}". The string
            // parser above then rejects that as empty.
            if (deserializedObject == null)
            {
                return serviceJson;
            }
            if (isShorten == true)
            {
                // Numbers are stored as invariant-culture strings, so RequestTimeMs 1234 is
                // written as "R": "1234" whatever the machine's culture.
                serviceJson.Add("R", (object)deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("ProcessTimeMs", (object)deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("V", (object)deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // A null LoginId or SessionId leaves its key out entirely, rather than writing a
                // JSON null.
                if (deserializedObject.LoginId != null)
                {
                    serviceJson.Add("L", (object)deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    serviceJson.Add("S", (object)deserializedObject.SessionId);
                }
                // A bool formats as "True" or "False" through ToString.
                serviceJson.Add("IsUserRegistered", (object)deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Same fields and order as the short branch, but every key is the full property
                // name.
                serviceJson.Add("RequestTimeMs", (object)deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("ProcessTimeMs", (object)deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                serviceJson.Add("VersionTimeMs", (object)deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
                {
                    serviceJson.Add("LoginId", (object)deserializedObject.LoginId);
                }
                if (deserializedObject.SessionId != null)
                {
                    serviceJson.Add("SessionId", (object)deserializedObject.SessionId);
                }
                serviceJson.Add("IsUserRegistered", (object)deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return serviceJson;
        }
    }
}
