/*
 * Converts a Shared.FriendSearch.Response to and from JSON with MiniJSON, in a short-key form or a
 * full-name form chosen by isShorten. Parsing reads an IDictionary field by field through
 * BaseJsonDeserializer. Enums go through ParseEnum, and the two object lists go through
 * ParseArray, which is handed the per-element ParseJsonObject of the FriendInfo and
 * UserMissionInfo converters. Encoding mirrors this: EncodeArray is given those converters'
 * EncodeJsonObject methods, and the same isShorten flag is passed down. Nested objects therefore
 * always use the same key style as the outer response.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Shared
{
	public static class JsonDeserializer_Shared_FriendSearch_Response
	{
		public static string GetServiceName()
		{
			// Returns an empty string; unlike the request converters, it reads no ServiceName from
			// its type.
			return string.Empty;
		}

		/// <summary>
		/// Ten properties have short forms here, and their letters mean different things than in
		/// the request converters. R is ResponseTimeMs rather than RequestTimeMs, L is
		/// RequestLatency rather than LoginId, and T is ProcessTimeMs, which the requests never
		/// shorten. ErrorCode, FriendInfoList, FriendRequestList and IsUserRegistered keep their
		/// full names in both modes.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
			if(isPropertyToShorten)
			{
				convertDictionary.Add("ServicePath", "P");
				convertDictionary.Add("RequestLatency", "L");
				convertDictionary.Add("ProcessDelayMs", "D");
				convertDictionary.Add("ProcessTimeMs", "T");
				convertDictionary.Add("ResponseTimeMs", "R");
				convertDictionary.Add("NeedUpdateAsset", "U");
				convertDictionary.Add("BaseErrorCode", "B");
				convertDictionary.Add("MessageKey", "K");
				convertDictionary.Add("MessageArg", "A");
				convertDictionary.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				convertDictionary.Add("P", "ServicePath");
				convertDictionary.Add("L", "RequestLatency");
				convertDictionary.Add("D", "ProcessDelayMs");
				convertDictionary.Add("T", "ProcessTimeMs");
				convertDictionary.Add("R", "ResponseTimeMs");
				convertDictionary.Add("U", "NeedUpdateAsset");
				convertDictionary.Add("B", "BaseErrorCode");
				convertDictionary.Add("K", "MessageKey");
				convertDictionary.Add("A", "MessageArg");
				convertDictionary.Add("M", "UpdatedMissionInfos");
			}
			return convertDictionary;
		}
		
		public static bool ParseJsonObject(string jsonString, out Shared.FriendSearch.Response deserializedObject, bool isShorten = true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			// A non-object or empty JSON result gives false and a default Response, never null.
			if(d == null || d.Count == 0)
			{
				deserializedObject = new Shared.FriendSearch.Response();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		public static bool ParseJsonObject(IDictionary d, out Shared.FriendSearch.Response deserializedObject, bool isShorten = true)
		{
			// Always returns true here. A new Response is filled from the keys that isShorten
			// selects.
			deserializedObject = new Shared.FriendSearch.Response();
			
			if(isShorten)
			{
				// Both error codes are read with ParseEnum and written below as enum names, so
				// renaming an enum member changes the text on the wire.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum< Shared.FriendSearch.ErrorCode >(d, "ErrorCode");
				// isShorten is passed into the element parser, so each FriendInfo inside the list
				// is read with the same key style as the response. FriendRequestList holds plain
				// strings and needs no element parser.
				deserializedObject.FriendInfoList = BaseJsonDeserializer.ParseArray< Shared.DataClass.FriendInfo >(d, "FriendInfoList", isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
				deserializedObject.FriendRequestList = BaseJsonDeserializer.ParseArray< System.String >(d, "FriendRequestList");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue< System.String >(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue< System.Boolean >(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum< Shared.BaseSocketItem.BaseErrorCode >(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue< System.String >(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue< System.String >(d, "A");
				// Mission infos are read from "M" in short mode and from "UpdatedMissionInfos" in
				// full mode, each element through the UserMissionInfo converter.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray< Shared.DataClass.UserMissionInfo >(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >(d, "IsUserRegistered");
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum< Shared.FriendSearch.ErrorCode >(d, "ErrorCode");
				deserializedObject.FriendInfoList = BaseJsonDeserializer.ParseArray< Shared.DataClass.FriendInfo >(d, "FriendInfoList", isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject);
				deserializedObject.FriendRequestList = BaseJsonDeserializer.ParseArray< System.String >(d, "FriendRequestList");
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue< System.String >(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue< System.Int64 >(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue< System.Boolean >(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum< Shared.BaseSocketItem.BaseErrorCode >(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue< System.String >(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue< System.String >(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray< Shared.DataClass.UserMissionInfo >(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue< System.Boolean >(d, "IsUserRegistered");
			}
			return true;
		}
		
		public static string EncodeJsonString(Shared.FriendSearch.Response deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize (EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.FriendSearch.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			// A null response encodes as an empty dictionary, which would parse back as a failure.
			if (deserializedObject == null)
			{
				return d;
			}
			
			if(isShorten)
			{
				// Enum.ToString gives the member name, or the number as text when the value
				// matches no named member.
				d.Add("ErrorCode", ((Shared.FriendSearch.ErrorCode)deserializedObject.ErrorCode).ToString());
				// The list keys are always added, even when a list is null, unlike the string
				// fields. What a null list becomes is decided inside EncodeArray.
				d.Add("FriendInfoList", BaseJsonDeserializer.EncodeArray< Shared.DataClass.FriendInfo >(deserializedObject.FriendInfoList, isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject));
				d.Add("FriendRequestList", BaseJsonDeserializer.EncodeArray< System.String >(deserializedObject.FriendRequestList));
				// ServicePath, MessageKey and MessageArg are left out when null.
				if(deserializedObject.ServicePath != null)
				{
					d.Add("P", deserializedObject.ServicePath);
				}
				// The long fields are written as invariant-culture text. For example, a
				// RequestLatency of 250 is stored as "250" under "L".
				d.Add("L", ((System.Int64)deserializedObject.RequestLatency).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("D", ((System.Int64)deserializedObject.ProcessDelayMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("T", ((System.Int64)deserializedObject.ProcessTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("R", ((System.Int64)deserializedObject.ResponseTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				// NeedUpdateAsset and IsUserRegistered are written as the text "True" or "False".
				d.Add("U", ((System.Boolean)deserializedObject.NeedUpdateAsset).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("B", ((Shared.BaseSocketItem.BaseErrorCode)deserializedObject.BaseErrorCode).ToString());
				if(deserializedObject.MessageKey != null)
				{
					d.Add("K", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					d.Add("A", deserializedObject.MessageArg);
				}
				// isShorten is passed to the element encoder, so each mission info's inner keys
				// follow the outer mode.
				d.Add("M", BaseJsonDeserializer.EncodeArray< Shared.DataClass.UserMissionInfo >(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", ((System.Boolean)deserializedObject.IsUserRegistered).ToString(System.Globalization.CultureInfo.InvariantCulture));
				
			}
			else
			{
				// In full mode each property is written under its own name, with the same omission
				// of null strings and the same text encoding of numbers, flags and enums.
				d.Add("ErrorCode", ((Shared.FriendSearch.ErrorCode)deserializedObject.ErrorCode).ToString());
				d.Add("FriendInfoList", BaseJsonDeserializer.EncodeArray< Shared.DataClass.FriendInfo >(deserializedObject.FriendInfoList, isShorten, JsonDeserializer_Shared_DataClass_FriendInfo.EncodeJsonObject));
				d.Add("FriendRequestList", BaseJsonDeserializer.EncodeArray< System.String >(deserializedObject.FriendRequestList));
				if(deserializedObject.ServicePath != null)
				{
					d.Add("ServicePath", deserializedObject.ServicePath);
				}
				d.Add("RequestLatency", ((System.Int64)deserializedObject.RequestLatency).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", ((System.Int64)deserializedObject.ProcessDelayMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", ((System.Int64)deserializedObject.ProcessTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", ((System.Int64)deserializedObject.ResponseTimeMs).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", ((System.Boolean)deserializedObject.NeedUpdateAsset).ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", ((Shared.BaseSocketItem.BaseErrorCode)deserializedObject.BaseErrorCode).ToString());
				if(deserializedObject.MessageKey != null)
				{
					d.Add("MessageKey", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					d.Add("MessageArg", deserializedObject.MessageArg);
				}
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray< Shared.DataClass.UserMissionInfo >(deserializedObject.UpdatedMissionInfos, isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", ((System.Boolean)deserializedObject.IsUserRegistered).ToString(System.Globalization.CultureInfo.InvariantCulture));
				
			}
			
			return d;
		}
	}
}
