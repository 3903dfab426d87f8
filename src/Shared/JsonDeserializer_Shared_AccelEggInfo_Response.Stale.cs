/// <summary>
/// Shared_AccelEggInfo_Response.cs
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
	/// Static converter between Shared.AccelEggInfo.Response and MiniJSON dictionaries, shaped like
	/// the request converter but carrying result, timing and message fields.
	/// </summary>
	public static class JsonDeserializer_Shared_AccelEggInfo_Response {

	    /// <summary>
	    /// Gives an empty string rather than a service constant, unlike the request converter for
	    /// the same service.
	    /// </summary>
	    public static string GetServiceName()
	    {
	        return string.Empty;
	    }

	    /// <summary>
	    /// Covers nine response properties; ErrorCode and the three Result values have no short
	    /// form. "R" here means ResponseTimeMs and "L" RequestLatency, whereas in the request
	    /// converters the same letters stand for RequestTimeMs and LoginId, so a short key only has
	    /// meaning together with the message type.
	    /// </summary>
	    public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
	    {
	        var tdic = new Dictionary<string, string>();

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
			}

			return tdic;
	    }

		#region ParseMethod
	    public static bool ParseJsonObject(string jsonString, out Shared.AccelEggInfo.Response deserializedObject, bool isShorten = true)
	    {
	        // A null cast result covers both unreadable text and JSON that is not an object, such
	        // as a top-level array.
	        IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// "{}" counts as failure as well, so an empty response body produces false plus a
			// default Response, not null.
			if (d == null || d.Count == 0) {
				deserializedObject = new Shared.AccelEggInfo.Response();
				return false;
			}
	        // The same isShorten value must be used as when the text was encoded, or the letter
	        // keys and full names will not line up.
	        return ParseJsonObject(d, out deserializedObject, isShorten);
	    }

	    /// <summary>
	    /// Reads thirteen properties from the dictionary and returns true; missing keys are left to
	    /// BaseJsonDeserializer, not checked here.
	    /// </summary>
	    public static bool ParseJsonObject(IDictionary d, out Shared.AccelEggInfo.Response deserializedObject, bool isShorten = true)
	    {
	        deserializedObject = new Shared.AccelEggInfo.Response();

	        // ErrorCode is read with the service's own enum type and BaseErrorCode with the one on
	        // BaseSocketItem; both pass through ParseEnum. In short mode ProcessTimeMs is read
	        // from "T", while the request converters send it under its full name.
	        if (isShorten) {
				// Enum
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.AccelEggInfo.ErrorCode>(d, "ErrorCode");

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

			} else {
				// Enum
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.AccelEggInfo.ErrorCode>(d, "ErrorCode");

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

			}
			
	        // Neither branch reports a failure, so false comes only from the string overload's
	        // empty or unreadable input.
	        return true;
	    }
		#endregion

		#region EncodeMethod
	    /// <summary>
	    /// Serializes the output of EncodeJsonObject; a null response becomes "{}", which
	    /// ParseJsonObject on the string then rejects with false.
	    /// </summary>
	    public static string EncodeJsonString(Shared.AccelEggInfo.Response deserializedObject, bool isShorten = true)
	    {
	        return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
	    }

	    /// <summary>
	    /// Enums are stored with ToString(), which yields the member name rather than its number;
	    /// numbers and the bool use invariant-culture text, so true becomes "True".
	    /// </summary>
	    public static Dictionary<string, object> EncodeJsonObject(Shared.AccelEggInfo.Response deserializedObject, bool isShorten = true)
	    {
	        var d = new Dictionary<string, object>();
	        // Checked before any property access, so a null argument never throws here and encodes
	        // as an empty object.
	        if (deserializedObject == null) {
	            return d;
	        }

	        // In short mode only the nine converted properties get letters; "ErrorCode" and the
	        // three Result keys stay spelled out in both branches.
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
				// ServicePath, MessageKey and MessageArg are the only entries that can be missing
				// from the output, each being added only when non-null; every other key is always
				// present.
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
				d.Add("K", deserializedObject.MessageKey);
				}

				// string
				if (deserializedObject.MessageArg != null) {
				// A null MessageArg is dropped the same way, leaving no "A" key.
				d.Add("A", deserializedObject.MessageArg);
				}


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
				// The full-name branch applies the same null checks, so both modes omit the same
				// fields.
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
				d.Add("MessageArg", deserializedObject.MessageArg);
				}


			}
	        return d;
	    }
		#endregion
	}
}
