// Generate from /Shared/RegisterAccount.cs
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using BaseJsonDeserializer = Shared.BaseJsonDeserializer;
// Shared.RegisterAccount.Response
namespace Shared
{
    /// <summary>
    /// Converts Shared.RegisterAccount.Response to and from MiniJSON dictionaries or text. The
    /// shortened layout renames only the ten base response fields; ErrorCode, LoginIdError,
    /// PasswordError and IsUserRegistered keep their full names in both layouts.
    /// </summary>
    public static class JsonDeserializer_Shared_RegisterAccount_Response
    {
        /// <summary>
        /// Empty rather than a service name, as for the other response converter.
        /// </summary>
        public static string GetServiceName() { return string.Empty; }
        

        /// <summary>
        /// Builds the same ten pairs as the season-event response converter, since both responses
        /// carry the same base fields. The RegisterAccount-specific fields are absent, so any
        /// rename leaves them unchanged.
        /// </summary>
        public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
        {
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            if (isPropertyToShorten)
            {
                _dic.Add("ServicePath", "P");
                _dic.Add("RequestLatency", "L");
                _dic.Add("ProcessDelayMs", "D");
                _dic.Add("ProcessTimeMs", "T");
                _dic.Add("ResponseTimeMs", "R");
                _dic.Add("NeedUpdateAsset", "U");
                _dic.Add("BaseErrorCode", "B");
                _dic.Add("MessageKey", "K");
                _dic.Add("MessageArg", "A");
                _dic.Add("UpdatedMissionInfos", "M");
            }
            else
            {
                // The reverse branch has to stay the exact flip of the one above; a repeated
                // letter would make Add throw.
                _dic.Add("P", "ServicePath");
                _dic.Add("L", "RequestLatency");
                _dic.Add("D", "ProcessDelayMs");
                _dic.Add("T", "ProcessTimeMs");
                _dic.Add("R", "ResponseTimeMs");
                _dic.Add("U", "NeedUpdateAsset");
                _dic.Add("B", "BaseErrorCode");
                _dic.Add("K", "MessageKey");
                _dic.Add("A", "MessageArg");
                _dic.Add("M", "UpdatedMissionInfos");
            }
            return _dic;
        }

        #region ParseJson

        /// <summary>
        /// Parse Response Json
        /// </summary>
        /// <param name="jsonString"></param>
        /// <param name="deserializedObject"></param>
        /// <param name="isShorten"></param>
        /// <returns></returns>
        public static bool ParseJsonObject(string jsonString, out Shared.RegisterAccount.Response deserializedObject, bool isShorten = true)
        {
			// Non-object JSON fails the as-cast and becomes null.
			IDictionary _d = global::MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// Null or an empty object returns false with a default Response in the out parameter.
			if (_d == null || _d.Count == 0)
			{
                deserializedObject = new Shared.RegisterAccount.Response();
                return false;
			}
            return ParseJsonObject(_d, out deserializedObject, isShorten);
        }

        /// <summary>
        /// Paser Response IDictionary
        /// </summary>
        /// <param name="d"></param>
        /// <param name="deserializedObject"></param>
        /// <param name="isShorten"></param>
        /// <returns></returns>
		public static bool ParseJsonObject(IDictionary d, out Shared.RegisterAccount.Response deserializedObject, bool isShorten = true)
		{
			// Starts from a new Response, so no value from a previous parse survives.
			deserializedObject = new Shared.RegisterAccount.Response();
			if (isShorten)
			{
				// ErrorCode is parsed as the RegisterAccount.ErrorCode enum, separately from
				// BaseErrorCode, which comes from "B" in this branch.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RegisterAccount.ErrorCode>(d, "ErrorCode");
				// LoginIdError and PasswordError are read as plain ints under full names in both
				// branches.
				deserializedObject.LoginIdError = BaseJsonDeserializer.ParseValue<int>(d, "LoginIdError");
				deserializedObject.PasswordError = BaseJsonDeserializer.ParseValue<int>(d, "PasswordError");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");
				// isShorten is passed to each UserMissionInfo element so nested keys use the same
				// layout.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			else
			{
				// Full-name branch: same fields, with keys equal to property names.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.RegisterAccount.ErrorCode>(d, "ErrorCode");
				deserializedObject.LoginIdError = BaseJsonDeserializer.ParseValue<int>(d, "LoginIdError");
				deserializedObject.PasswordError = BaseJsonDeserializer.ParseValue<int>(d, "PasswordError");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}
			// True only means a dictionary was supplied; missing keys do not change the result.
			return true;
		}

        #endregion ParseJson


        #region EncodeJson

        public static string EncodeJsonString(Shared.RegisterAccount.Response deserializedObject, bool isShorten = true)
        {
			// Use the isShorten the reader expects, or base fields land under keys it does not
			// read.
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
        }

        public static Dictionary<string, object> EncodeJsonObject(Shared.RegisterAccount.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> _d = new Dictionary<string, object>();
			// A null response gives an empty dictionary, serialized "{}", which the string
			// overload of ParseJsonObject rejects.
			if (deserializedObject == null) return _d;
			if (isShorten)
			{
				// ErrorCode is written by name with ToString(); the parser reads it back with
				// ParseEnum.
				_d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Ints become invariant-culture strings: a LoginIdError of 3 is stored as "3".
				_d.Add("LoginIdError", deserializedObject.LoginIdError.ToString(CultureInfo.InvariantCulture));
				_d.Add("PasswordError", deserializedObject.PasswordError.ToString(CultureInfo.InvariantCulture));
				// Null strings (ServicePath, MessageKey, MessageArg) are left out; value-type
				// fields are always written.
				if (deserializedObject.ServicePath != null)
				{
					_d.Add("P", deserializedObject.ServicePath);
				}
				_d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				_d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				// bool.ToString yields "True" or "False", a string rather than a JSON boolean.
				_d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				_d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					_d.Add("K", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					_d.Add("A", deserializedObject.MessageArg);
				}
				// The "M" key is always added; the list contents are encoded by the
				// UserMissionInfo converter with the outer isShorten.
				_d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				_d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Full-name branch mirrors the one above key for key; change both together.
				_d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				_d.Add("LoginIdError", deserializedObject.LoginIdError.ToString(CultureInfo.InvariantCulture));
				_d.Add("PasswordError", deserializedObject.PasswordError.ToString(CultureInfo.InvariantCulture));
				if (deserializedObject.ServicePath != null)
				{
					_d.Add("ServicePath", deserializedObject.ServicePath);
				}
				_d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				_d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				_d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				_d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
				{
					_d.Add("MessageKey", deserializedObject.MessageKey);
				}
				if (deserializedObject.MessageArg != null)
				{
					_d.Add("MessageArg", deserializedObject.MessageArg);
				}
				_d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				// IsUserRegistered uses the same key in both layouts and is not in
				// GetConvertDictionary.
				_d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return _d;
		}

        #endregion EncodeJson
    }
}
