/// <summary>
/// Shared_BuyEggSlot_Response.cs
/// </summary>
#pragma warning disable 0219
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared.DataClass;

namespace Shared
{
	/// <summary>
	/// Static converter between Shared.BuyEggSlot.Response and MiniJSON dictionaries, which also
	/// carries a nested list of UserMissionInfo entries converted by their own converter.
	/// </summary>
	public static class JsonDeserializer_Shared_BuyEggSlot_Response {

	    /// <summary>
	    /// Returns an empty string; among the converters here, only the request ones return a
	    /// service name.
	    /// </summary>
	    public static string GetServiceName()
	    {
	        return string.Empty;
	    }

	    /// <summary>
	    /// Ten properties have letter forms, including UpdatedMissionInfos as "M". ErrorCode, the
	    /// three Result values and IsUserRegistered are not listed and keep full names in both
	    /// modes; "R" here is ResponseTimeMs and "L" RequestLatency, unlike in the request
	    /// converters.
	    /// </summary>
	    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	    {
	        var tdic = new Dictionary<string, string>();

	        // Each key is added once; Dictionary.Add would throw if a pair were repeated, which
	        // matters when adding a new entry to either branch.
	        if (isPropertyToShorten) {
	            tdic.Add("ServicePath", "P");
	            tdic.Add("RequestLatency", "L");
	            tdic.Add("ProcessDelayMs", "D");
	            tdic.Add("ProcessTimeMs", "T");
	            tdic.Add("ResponseTimeMs", "R");
	            tdic.Add("NeedUpdateAsset", "U");
	            tdic.Add("BaseErrorCode", "B");
	            tdic.Add("MessageKey", "K");
	            tdic.Add("MessageArg", "A");
	            tdic.Add("UpdatedMissionInfos", "M");
			} else {
	            tdic.Add("P", "ServicePath");
	            tdic.Add("L", "RequestLatency");
	            tdic.Add("D", "ProcessDelayMs");
	            tdic.Add("T", "ProcessTimeMs");
	            tdic.Add("R", "ResponseTimeMs");
	            tdic.Add("U", "NeedUpdateAsset");
	            tdic.Add("B", "BaseErrorCode");
	            tdic.Add("K", "MessageKey");
	            tdic.Add("A", "MessageArg");
	            tdic.Add("M", "UpdatedMissionInfos");
			}

			return tdic;
	    }

		#region ParseMethod
	    public static bool ParseJsonObject(string jsonString, out Shared.BuyEggSlot.Response deserializedObject, bool isShorten = true)
	    {
	        // The cast is null for unreadable text and for JSON that is not an object, such as a
	        // top-level array.
	        IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// "{}" is treated as failure too, so the out value is a default Response and the
			// result false.
			if (d == null || d.Count == 0) {
				deserializedObject = new Shared.BuyEggSlot.Response();
				return false;
			}
	        // isShorten must match the encoder's mode; it is also handed on to the mission list,
	        // so nested entries are read with the same key style.
	        return ParseJsonObject(d, out deserializedObject, isShorten);
	    }

	    /// <summary>
	    /// Reads fifteen properties and returns true without checking for required keys; handling
	    /// of missing or mistyped values rests with BaseJsonDeserializer.
	    /// </summary>
	    public static bool ParseJsonObject(IDictionary d, out Shared.BuyEggSlot.Response deserializedObject, bool isShorten = true)
	    {
	        deserializedObject = new Shared.BuyEggSlot.Response();

	        // UpdatedMissionInfos is read through ParseArray with the UserMissionInfo converter's
	        // ParseJsonObject as the per-element reader and the same isShorten flag, so the list
	        // and its elements share one key mode. IsUserRegistered is read under its full name in
	        // both branches.
	        if (isShorten) {
				// Enum
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BuyEggSlot.ErrorCode>(d, "ErrorCode");

				// long
				deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultCash");

				// long
				deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultFreeCash");

				// long
				deserializedObject.ResultFp = BaseJsonDeserializer.ParseValue<long>(d, "ResultFp");

				// string
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "P");

				// long
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "L");

				// long
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "D");

				// long
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "T");

				// long
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");

				// bool
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "U");

				// Enum
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");

				// string
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "K");

				// string
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "A");

				// Array
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// bool
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

			} else {
				// Enum
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BuyEggSlot.ErrorCode>(d, "ErrorCode");

				// long
				deserializedObject.ResultCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultCash");

				// long
				deserializedObject.ResultFreeCash = BaseJsonDeserializer.ParseValue<long>(d, "ResultFreeCash");

				// long
				deserializedObject.ResultFp = BaseJsonDeserializer.ParseValue<long>(d, "ResultFp");

				// string
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<string>(d, "ServicePath");

				// long
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<long>(d, "RequestLatency");

				// long
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessDelayMs");

				// long
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");

				// long
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ResponseTimeMs");

				// bool
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<bool>(d, "NeedUpdateAsset");

				// Enum
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");

				// string
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<string>(d, "MessageKey");

				// string
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<string>(d, "MessageArg");

				// Array
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// bool
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

			}
			
	        // Only the string overload can report false.
	        return true;
	    }
		#endregion

		#region EncodeMethod
	    public static string EncodeJsonString(Shared.BuyEggSlot.Response deserializedObject, bool isShorten = true)
	    {
	        // Serializes EncodeJsonObject's output; a null response becomes "{}", which the string
	        // parser above turns into false.
	        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	    }

	    /// <summary>
	    /// A null response yields an empty dictionary. Otherwise enums are written as their member
	    /// names via ToString(), numbers and bools as invariant-culture strings (true becomes
	    /// "True"), and the mission list as whatever EncodeArray builds.
	    /// </summary>
	    public static Dictionary<string, object> EncodeJsonObject(Shared.BuyEggSlot.Response deserializedObject, bool isShorten = true)
	    {
	        var d = new Dictionary<string, object>();
	        // The null check comes before the first property access, so encoding null never
	        // touches the object.
	        if (deserializedObject == null) {
	            return d;
	        }

	        // Unlike the three strings, the mission list key ("M" or "UpdatedMissionInfos") is
	        // always added, whatever the list holds; EncodeArray gets the same isShorten flag and
	        // the UserMissionInfo encoder, so nested entries use the same key style as this
	        // response.
	        if (isShorten) {
				// enum
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

				// long
				d.Add("ResultCash", deserializedObject.ResultCash.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("ResultFreeCash", deserializedObject.ResultFreeCash.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("ResultFp", deserializedObject.ResultFp.ToString(CultureInfo.InvariantCulture));

				// string
				if (deserializedObject.ServicePath != null) {
				// ServicePath, MessageKey and MessageArg are omitted when null instead of written
				// as JSON null, so a reader sees those keys as absent.
				d.Add("P", deserializedObject.ServicePath);
				}

				// long
				d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));

				// bool
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));

				// enum
				d.Add("B", deserializedObject.BaseErrorCode.ToString());

				// string
				if (deserializedObject.MessageKey != null) {
				// MessageKey follows the same rule: no "K" entry unless it has a value.
				d.Add("K", deserializedObject.MessageKey);
				}

				// string
				if (deserializedObject.MessageArg != null) {
				d.Add("A", deserializedObject.MessageArg);
				}

				// Array
				d.Add("M", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				// bool
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

			} else {
				// enum
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());

				// long
				d.Add("ResultCash", deserializedObject.ResultCash.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("ResultFreeCash", deserializedObject.ResultFreeCash.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("ResultFp", deserializedObject.ResultFp.ToString(CultureInfo.InvariantCulture));

				// string
				if (deserializedObject.ServicePath != null) {
				// The full-name branch keeps the same null checks, so both modes leave out the
				// same fields.
				d.Add("ServicePath", deserializedObject.ServicePath);
				}

				// long
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));

				// long
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));

				// bool
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));

				// enum
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());

				// string
				if (deserializedObject.MessageKey != null) {
				d.Add("MessageKey", deserializedObject.MessageKey);
				}

				// string
				if (deserializedObject.MessageArg != null) {
				// MessageArg likewise appears only when non-null.
				d.Add("MessageArg", deserializedObject.MessageArg);
				}

				// Array
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				// bool
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));

			}
	        return d;
	    }
		#endregion
	}
}
