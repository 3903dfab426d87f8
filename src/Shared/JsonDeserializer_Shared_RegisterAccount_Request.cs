// Generate from /Shared/RegisterAccount.cs
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using BaseJsonDeserializer = Shared.BaseJsonDeserializer;
// Shared.RegisterAccount.Request
namespace Shared
{
    /// <summary>
    /// Converts Shared.RegisterAccount.Request to and from MiniJSON dictionaries or text. In the
    /// shortened layout RequestTimeMs, VersionTimeMs, LoginId and SessionId get one-letter keys,
    /// while ProcessTimeMs and IsUserRegistered keep their full names.
    /// </summary>
    public static class JsonDeserializer_Shared_RegisterAccount_Request
    {
        /// <summary>
        /// Unlike the response converters here, returns the request type's own ServiceName.
        /// </summary>
        public static string GetServiceName() { return Shared.RegisterAccount.Request.ServiceName; }
        

        /// <summary>
        /// Covers four fields. Here "R" and "L" mean RequestTimeMs and LoginId, whereas the
        /// response maps use them for ResponseTimeMs and RequestLatency, so maps from different
        /// converters must not be mixed.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                _dic.Add("RequestTimeMs", "R");
                _dic.Add("VersionTimeMs", "V");
                _dic.Add("LoginId", "L");
                _dic.Add("SessionId", "S");
            }
            else
            {
                _dic.Add("R", "RequestTimeMs");
                _dic.Add("V", "VersionTimeMs");
                _dic.Add("L", "LoginId");
                _dic.Add("S", "SessionId");
            }
            return _dic;
        }

        #region ParseJson

        /// <summary>
        /// Parse Request Json
        /// </summary>
        /// <param name="jsonString"></param>
        /// <param name="deserializedObject"></param>
        /// <param name="isShorten"></param>
        /// <returns></returns>
        public static bool ParseJsonObject(string jsonString, out Shared.RegisterAccount.Request deserializedObject, bool isShorten = true)
        {
			// A top-level JSON array or bare value fails the as-cast and is treated the same as an
			// empty object.
			IDictionary _d = global::MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if (_d == null || _d.Count == 0)
			{
                deserializedObject = new Shared.RegisterAccount.Request();
                // The out value is still assigned, a default Request, so callers can read it after
                // a false result.
                return false;
			}
            return ParseJsonObject(_d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Paser Request IDictionary
        /// </summary>
        /// <param name="d"></param>
        /// <param name="deserializedObject"></param>
        /// <param name="isShorten"></param>
        /// <returns></returns>
		public static bool ParseJsonObject(IDictionary d, out Shared.RegisterAccount.Request deserializedObject, bool isShorten = true)
		{
			// A new Request each call, so nothing carries over from an earlier parse.
			deserializedObject = new Shared.RegisterAccount.Request();
			if (isShorten)
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				// ProcessTimeMs is read under its full name even in shortened mode, matching the
				// encoder.
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			// True only means a dictionary was supplied, not that any key was found.
			return true;
		}

        #endregion ParseJson


        #region EncodeJson

        public static string EncodeJsonString(Shared.RegisterAccount.Request deserializedObject, bool isShorten = true)
        {
			// Caller and reader must agree on isShorten, since "R" and "RequestTimeMs" are
			// different keys.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.RegisterAccount.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> _d = new Dictionary<string, object>();
			// A null request encodes as an empty dictionary, serialized "{}", which the string
			// overload of ParseJsonObject rejects.
			if (deserializedObject == null) return _d;
			if (isShorten)
			{
				// Numbers become invariant-culture strings: RequestTimeMs 1500 becomes "1500".
				_d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// LoginId and SessionId are omitted when null; the numeric and bool fields are
				// always written.
				if (deserializedObject.LoginId != null)
				{
					_d.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					_d.Add("S", deserializedObject.SessionId);
				}
				// Written as "True" or "False" under the full key in both layouts.
				_d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Full-name branch; keep it in step with the shortened branch above.
				_d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					_d.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					_d.Add("SessionId", deserializedObject.SessionId);
				}
				_d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return _d;
		}

        #endregion EncodeJson
    }
}
