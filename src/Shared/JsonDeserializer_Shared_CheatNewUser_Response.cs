/*
 * Converts a CheatNewUser response between its object form and MiniJSON dictionaries or strings,
 * with shortened or full key names. Parsing runs from text through Json.Deserialize into the
 * IDictionary overload, which fills a new response through BaseJsonDeserializer. That overload
 * hands the UpdatedMissionInfos array to the UserMissionInfo parser and passes isShorten down, so
 * nested entries use the same key mode. Encoding mirrors this: the mission list is produced by the
 * UserMissionInfo encoder, and EncodeJsonString then serializes the result. Ten fields are
 * shortened to single letters, while ErrorCode and IsUserRegistered keep their full names in both
 * modes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;

using MiniJSON;

namespace Shared
{
	public static class JsonDeserializer_Shared_CheatNewUser_Response
	{
		/// <summary>
		/// Returns an empty string, whereas the request converters return the request's
		/// ServiceName.
		/// </summary>
		public static string GetServiceName()
		{
			return string.Empty;
		}

		//! Create Table - Convert Shorten Property Name to Normal <-> Normal To Shorten
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			// Builds a new table on each call: full-to-short when isPropertyToShorten is true
			// (ResponseTimeMs -> R) and short-to-full otherwise. The letters mean different things
			// than in the request tables. Here L is RequestLatency and R is ResponseTimeMs,
			// whereas in requests L is LoginId and R is RequestTimeMs, so a short key must be read
			// with the table for the right message type.
			Dictionary<string, string> relation = new Dictionary<string, string>();

			if (isPropertyToShorten)
			{
				relation.Add("ServicePath", "P");
				relation.Add("RequestLatency", "L");
				relation.Add("ProcessDelayMs", "D");
				relation.Add("ProcessTimeMs", "T");
				relation.Add("ResponseTimeMs", "R");
				relation.Add("NeedUpdateAsset", "U");
				relation.Add("BaseErrorCode", "B");
				relation.Add("MessageKey", "K");
				relation.Add("MessageArg", "A");
				relation.Add("UpdatedMissionInfos", "M");

			}
			else
			{
				relation.Add("P", "ServicePath");
				relation.Add("L", "RequestLatency");
				relation.Add("D", "ProcessDelayMs");
				relation.Add("T", "ProcessTimeMs");
				relation.Add("R", "ResponseTimeMs");
				relation.Add("U", "NeedUpdateAsset");
				relation.Add("B", "BaseErrorCode");
				relation.Add("K", "MessageKey");
				relation.Add("A", "MessageArg");
				relation.Add("M", "UpdatedMissionInfos");

			}

			return relation;
		}

		// Parse Or Outout Deserialized Object / Full Function / Top Function
		public static bool ParseJsonObject(string jsonString, out Shared.CheatNewUser.Response deserializedObject, bool isShorten = true)
		{
			IDictionary param = (Json.Deserialize(jsonString) as IDictionary);
			// Text that is not a JSON object, or an object with no keys, yields false along with a
			// default response.
			if (param == null || param.Count == 0)
			{
				deserializedObject = new Shared.CheatNewUser.Response();
				return false;
			}

			return ParseJsonObject(param, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// Returns true once every field has been assigned; this method does not report absent
		/// keys.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.CheatNewUser.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.CheatNewUser.Response();

			if (isShorten)
			{
				
				// ErrorCode and the final IsUserRegistered are read under their full names even in
				// shortened mode, because neither appears in the conversion table.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatNewUser.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				// BaseErrorCode comes from the shared BaseSocketItem enum, not the CheatNewUser
				// enum used for ErrorCode.
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// The array under M is parsed element by element, with the UserMissionInfo parser
				// as the delegate. isShorten is forwarded so that each element is read with the
				// same key mode as this object.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");

            }
            else
            {
				
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.CheatNewUser.ErrorCode>(d, "ErrorCode");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, new BaseJsonDeserializer.ParserDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject));
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");

			}

			return true;
		}

		// Encode Or Outpus String or Object / Full Function / Top Function

		public static string EncodeJsonString(Shared.CheatNewUser.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> data = EncodeJsonObject(deserializedObject, isShorten);
			return Json.Serialize(data);
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.CheatNewUser.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> relation = new Dictionary<string, object>();

			// Null input gives an empty dictionary, so EncodeJsonString yields an empty JSON
			// object.
			if (deserializedObject == null)
				return relation;

			CultureInfo invariant = CultureInfo.InvariantCulture;

			if (isShorten)
			{
				// Enums are written by name through ToString() with no culture, while the numbers
				// and NeedUpdateAsset become invariant-culture strings. For example, a
				// ProcessTimeMs of 250 becomes "250" and a true flag becomes "True".
				relation.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Null ServicePath, MessageKey and MessageArg values are skipped rather than
				// written as null, so readers may find P, K or A absent.
				if (deserializedObject.ServicePath != null)
					relation.Add("P", deserializedObject.ServicePath);
				relation.Add("L", deserializedObject.RequestLatency.ToString(invariant));
				relation.Add("D", deserializedObject.ProcessDelayMs.ToString(invariant));
				relation.Add("T", deserializedObject.ProcessTimeMs.ToString(invariant));
				relation.Add("R", deserializedObject.ResponseTimeMs.ToString(invariant));
				relation.Add("U", deserializedObject.NeedUpdateAsset.ToString(invariant));
				relation.Add("B", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
					relation.Add("K", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null)
					relation.Add("A", deserializedObject.MessageArg);
				// Unlike the string fields, M gets no null check here. The list goes to
				// EncodeArray with the UserMissionInfo encoder and the same isShorten value, so
				// nested entries use matching keys.
				relation.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				relation.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(invariant));
			}
			else
			{
				relation.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if (deserializedObject.ServicePath != null)
					relation.Add("ServicePath", deserializedObject.ServicePath);
				relation.Add("RequestLatency", deserializedObject.RequestLatency.ToString(invariant));
				relation.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(invariant));
				relation.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(invariant));
				relation.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(invariant));
				relation.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(invariant));
				relation.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if (deserializedObject.MessageKey != null)
					relation.Add("MessageKey", deserializedObject.MessageKey);
				if (deserializedObject.MessageArg != null)
					relation.Add("MessageArg", deserializedObject.MessageArg);
				relation.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, isShorten, new BaseJsonDeserializer.EncoderDelegate<Shared.DataClass.UserMissionInfo>(JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject)));
				relation.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(invariant));
			}

			return relation;
		}


	}
}
