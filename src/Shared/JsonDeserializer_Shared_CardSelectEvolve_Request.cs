/*
 * Converts card select evolve request objects to and from MiniJSON dictionaries and strings,
 * choosing between single-letter and full-name keys with the isShorten flag. Text goes through
 * MiniJSON into an IDictionary and then field by field through BaseJsonDeserializer.ParseValue.
 * Encoding builds a Dictionary<string, object> that EncodeJsonString serializes. Only
 * RequestTimeMs, VersionTimeMs, LoginId and SessionId change key between layouts, matching
 * GetConvertDictionary.
 */
namespace Shared
{
    public static class JsonDeserializer_Shared_CardSelectEvolve_Request
    {
        /// <summary>
        /// Exposes the request type's ServiceName constant, unlike the response converter above,
        /// which returns an empty string.
        /// </summary>
        public static string GetServiceName()
        {
            return Shared.CardSelectEvolve.Request.ServiceName;
        }

        /// <summary>
        /// Same shape as the response map but with its own letters: here "L" means LoginId and "R"
        /// means RequestTimeMs, so a map from one converter must not be applied to the other type's
        /// keys. ProcessTimeMs has no entry and keeps its full name in both layouts.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            System.Collections.Generic.Dictionary<string, string> convertDic = new System.Collections.Generic.Dictionary<string, string>();

            if (isPropertyToShorten)
            {
                convertDic.Add("RequestTimeMs", "R");
                convertDic.Add("VersionTimeMs", "V");
                convertDic.Add("LoginId", "L");
                convertDic.Add("SessionId", "S");
            }
            else
            {
                convertDic.Add("R", "RequestTimeMs");
                convertDic.Add("V", "VersionTimeMs");
                convertDic.Add("L", "LoginId");
                convertDic.Add("S", "SessionId");
            }

            return convertDic;
        }

        /// <summary>
        /// Returns false with a default request when the text is not a non-empty JSON object; the
        /// as cast turns non-object results into null.
        /// </summary>
        public static bool ParseJsonObject(string jsonString, out Shared.CardSelectEvolve.Request deserializedObject, bool isShorten = true)
        {
            System.Collections.IDictionary d = MiniJSON.Json.Deserialize(jsonString) as System.Collections.IDictionary;

            if (d == null || d.Count == 0)
            {
                deserializedObject = new Shared.CardSelectEvolve.Request();
                return false;
            }

            return ParseJsonObject(d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Always returns true. Both branches read all eight fields in the same order and differ
        /// only in the four keys that have short forms.
        /// </summary>
        public static bool ParseJsonObject(System.Collections.IDictionary d, out Shared.CardSelectEvolve.Request deserializedObject, bool isShorten = true)
        {
            deserializedObject = new Shared.CardSelectEvolve.Request();

            if (isShorten)
            {
                deserializedObject.CardIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CardIndex");
                deserializedObject.SelectedEvolveOffset = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SelectedEvolveOffset");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
                // ProcessTimeMs keeps its full key even in the shortened layout.
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }
            else
            {
                deserializedObject.CardIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CardIndex");
                deserializedObject.SelectedEvolveOffset = BaseJsonDeserializer.ParseValue<System.Int32>(d, "SelectedEvolveOffset");
                deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
                deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
                deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
                deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
                deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
                deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
            }

            return true;
        }

        public static string EncodeJsonString(Shared.CardSelectEvolve.Request deserializedObject, bool isShorten = true)
        {
            // Serializes EncodeJsonObject's output. A null request becomes an empty JSON object,
            // which the string parser rejects.
            return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        /// <summary>
        /// Values are written as invariant-culture strings. For example, CardIndex 7 with LoginId
        /// "a" gives "CardIndex":"7","L":"a" when shortened and "CardIndex":"7","LoginId":"a" in
        /// full form. A null request gives an empty dictionary.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> EncodeJsonObject(Shared.CardSelectEvolve.Request deserializedObject, bool isShorten = true)
        {
            System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();

            if (deserializedObject == null)
            {
                return dic;
            }

            // Shortened branch: R, V, L and S replace the four base names, while CardIndex,
            // SelectedEvolveOffset, ProcessTimeMs and IsUserRegistered keep their full keys.
            if (isShorten)
            {
                dic.Add("CardIndex", deserializedObject.CardIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("SelectedEvolveOffset", deserializedObject.SelectedEvolveOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // Null login and session strings are left out rather than written as null, so
                // their keys are missing from the output.
                if (deserializedObject.LoginId != null)
                {
                    dic.Add("L", deserializedObject.LoginId);
                }

                if (deserializedObject.SessionId != null)
                {
                    dic.Add("S", deserializedObject.SessionId);
                }

                // The boolean is stored as the text "True" or "False".
                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                dic.Add("CardIndex", deserializedObject.CardIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("SelectedEvolveOffset", deserializedObject.SelectedEvolveOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                dic.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));

                if (deserializedObject.LoginId != null)
                {
                    dic.Add("LoginId", deserializedObject.LoginId);
                }

                if (deserializedObject.SessionId != null)
                {
                    dic.Add("SessionId", deserializedObject.SessionId);
                }

                dic.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            return dic;
        }
    }
}
