/*
 * Converts a battle-register-user response between its typed form and MiniJSON dictionaries or
 * strings, in either a shortened-key or full-key layout. On decode, the string overload parses the
 * text, and the dictionary overload then reads each property from the matching key. Nested classes
 * and the mission list go to their own per-type parsers, each given the same isShorten flag.
 * Encoding walks the same properties in the same order and writes numbers, booleans and enums as
 * strings. Only the common base fields get single-letter keys in the shortened layout; every
 * response-specific key is the same in both layouts.
 */
using System;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using MiniJSON;
using Json = MiniJSON.Json;

namespace Shared
{
	/// <summary>
	/// Stateless helper: every member is static and builds a new dictionary or object on each call,
	/// so calls can come in any order.
	/// </summary>
	public static class JsonDeserializer_Shared_BattleRegisterUser_Response
	{
		#region Service Name

		public static string GetServiceName()
		{
			// Returns an empty string rather than a service-name constant, so callers get no
			// service name for this response type.
			return string.Empty;
		}

		#endregion Service Name

		#region Dictionary

		/// <summary>
		/// When true, the map goes from full property names to short keys, for example
		/// "RequestLatency" to "L". When false, it is the exact reverse. Both directions hold the
		/// same ten pairs, so a key translated one way and back comes out unchanged.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			var d = new Dictionary<string, string>();
			
			if(isPropertyToShorten)
			{
				// The distinct short letters keep Dictionary.Add from throwing on a duplicate key;
				// a new entry needs a letter that is not already used here.
				d.Add("ServicePath", "P");
				d.Add("RequestLatency", "L");
				d.Add("ProcessDelayMs", "D");
				d.Add("ProcessTimeMs", "T");
				d.Add("ResponseTimeMs", "R");
				d.Add("NeedUpdateAsset", "U");
				d.Add("BaseErrorCode", "B");
				d.Add("MessageKey", "K");
				d.Add("MessageArg", "A");
				d.Add("UpdatedMissionInfos", "M");
			}
			else
			{
				d.Add("P", "ServicePath");
				d.Add("L", "RequestLatency");
				d.Add("D", "ProcessDelayMs");
				d.Add("T", "ProcessTimeMs");
				d.Add("R", "ResponseTimeMs");
				d.Add("U", "NeedUpdateAsset");
				d.Add("B", "BaseErrorCode");
				d.Add("K", "MessageKey");
				d.Add("A", "MessageArg");
				d.Add("M", "UpdatedMissionInfos");
			}


			return d;
		}

		#endregion Dictionary

		#region Parse JsonObject

		public static bool ParseJsonObject(string jsonString, out Shared.BattleRegisterUser.Response deserializedObject, bool isShorten = true)
		{
			// The "as IDictionary" cast yields null for text whose top level is not a JSON object,
			// such as an array or a bare number. That case is then handled like empty input.
			var d = Json.Deserialize(jsonString) as IDictionary;
			// On null or an empty object, the caller still gets a default-constructed Response
			// through the out parameter, and false signals that nothing was read.
			if(d == null || d.Count == 0)
			{
				deserializedObject = new Shared.BattleRegisterUser.Response();
				return false;
			}

			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true: the result is a fresh Response filled from whatever keys the
		/// dictionary has, with no check that the keys are present.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.BattleRegisterUser.Response deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.BattleRegisterUser.Response();

			if(isShorten)
			{
				// Response-specific properties are read under their full names in both branches,
				// so these six lines match the else branch exactly.
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BattleRegisterUser.ErrorCode>(d, "ErrorCode");
				// The isShorten flag is passed on to the nested parser, so the nested object must
				// use the same key layout as its parent.
				deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleDataTransfer>(d, "BattleDataTransfer", isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject);
				deserializedObject.BattleData = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleData>(d, "BattleData", isShorten, JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject);
				deserializedObject.Fp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Fp");
				deserializedObject.Bp = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>(d, "Bp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject);
				deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
				

				// Base fields use the single-letter keys from GetConvertDictionary, for example
				// ServicePath from "P" and ResponseTimeMs from "R".
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "P");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "L");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "D");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "T");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "U");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "B");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "K");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "A");
				// The mission list is read from "M", and each element goes through the
				// UserMissionInfo parser in the same layout.
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "M", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				// IsUserRegistered has no short key and is read as "IsUserRegistered" in both
				// layouts.
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
				
			}
			else
			{
				deserializedObject.ErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BattleRegisterUser.ErrorCode>(d, "ErrorCode");
				deserializedObject.BattleDataTransfer = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleDataTransfer>(d, "BattleDataTransfer", isShorten, JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject);
				deserializedObject.BattleData = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleData>(d, "BattleData", isShorten, JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject);
				deserializedObject.Fp = BaseJsonDeserializer.ParseValue<System.Int32>(d, "Fp");
				deserializedObject.Bp = BaseJsonDeserializer.ParseClass<Shared.DataClass.TimeStatInfo>(d, "Bp", isShorten, JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject);
				deserializedObject.BattleHostInfo = BaseJsonDeserializer.ParseClass<Shared.DataClass.BattleHostInfo>(d, "BattleHostInfo", isShorten, JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject);
				

				// The full-key branch reads the base fields under their property names, which are
				// the reverse-map values of the short letters above.
				deserializedObject.ServicePath = BaseJsonDeserializer.ParseValue<System.String>(d, "ServicePath");
				deserializedObject.RequestLatency = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestLatency");
				deserializedObject.ProcessDelayMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessDelayMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.ResponseTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ResponseTimeMs");
				deserializedObject.NeedUpdateAsset = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "NeedUpdateAsset");
				deserializedObject.BaseErrorCode = BaseJsonDeserializer.ParseEnum<Shared.BaseSocketItem.BaseErrorCode>(d, "BaseErrorCode");
				deserializedObject.MessageKey = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageKey");
				deserializedObject.MessageArg = BaseJsonDeserializer.ParseValue<System.String>(d, "MessageArg");
				deserializedObject.UpdatedMissionInfos = BaseJsonDeserializer.ParseArray<Shared.DataClass.UserMissionInfo>(d, "UpdatedMissionInfos", isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject);
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
				
			}
			// Reaching this point means every assignment ran; the method has no path that returns
			// false.
			return true;
		}
		
		public static string EncodeJsonString(Shared.BattleRegisterUser.Response deserializedObject, bool isShorten = true)
		{
			// Serializes the dictionary from EncodeJsonObject; a null response encodes as an empty
			// JSON object.
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		public static Dictionary<string, object> EncodeJsonObject(Shared.BattleRegisterUser.Response deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();

			// A null response returns an empty dictionary instead of throwing, so callers can
			// encode an absent object.
			if(deserializedObject == null)
			{
				return d;
			}

			if(isShorten)
			{
				// Enums are written by name through ToString(), which ParseEnum reads back on
				// decode.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				// Null nested objects are left out entirely rather than written as null.
				if(deserializedObject.BattleDataTransfer != null)
				{
					d.Add("BattleDataTransfer", JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten));
				}
				if(deserializedObject.BattleData != null)
				{
					d.Add("BattleData", JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.BattleData, isShorten));
				}
				// Numbers are written as invariant-culture strings, so an Fp of -5 becomes "-5",
				// whatever the thread culture.
				d.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
				
				if(deserializedObject.Bp != null)
				{
					d.Add("Bp", JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.Bp, isShorten));
				}
				if(deserializedObject.BattleHostInfo != null)
				{
					d.Add("BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
				}
				
				
				// Null strings are omitted, so a null ServicePath produces no "P" key at all.
				if(deserializedObject.ServicePath != null)
				{
					d.Add("P", deserializedObject.ServicePath);
				}
				// With RequestLatency of 1234, this adds "L" with the string "1234".
				d.Add("L", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("D", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("T", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				// A Boolean written with the invariant culture becomes "True" or "False", not JSON
				// true or false.
				d.Add("U", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				d.Add("B", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					d.Add("K", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					d.Add("A", deserializedObject.MessageArg);
				}
				// The mission list is added without a null check, unlike the strings and nested
				// objects; what a null list becomes depends on EncodeArray.
				d.Add("M", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, 
				                              isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				// IsUserRegistered keeps its full key in the shortened layout too, matching the
				// decode side.
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// The full-key branch writes the same values in the same order as the shortened
				// branch; only the base-field keys differ.
				d.Add("ErrorCode", deserializedObject.ErrorCode.ToString());
				if(deserializedObject.BattleDataTransfer != null)
				{
					d.Add("BattleDataTransfer", JsonDeserializer_Shared_DataClass_BattleDataTransfer.EncodeJsonObject(deserializedObject.BattleDataTransfer, isShorten));
				}
				if(deserializedObject.BattleData != null)
				{
					d.Add("BattleData", JsonDeserializer_Shared_DataClass_BattleData.EncodeJsonObject(deserializedObject.BattleData, isShorten));
				}
				d.Add("Fp", deserializedObject.Fp.ToString(CultureInfo.InvariantCulture));
				
				if(deserializedObject.Bp != null)
				{
					d.Add("Bp", JsonDeserializer_Shared_DataClass_TimeStatInfo.EncodeJsonObject(deserializedObject.Bp, isShorten));
				}
				if(deserializedObject.BattleHostInfo != null)
				{
					d.Add("BattleHostInfo", JsonDeserializer_Shared_DataClass_BattleHostInfo.EncodeJsonObject(deserializedObject.BattleHostInfo, isShorten));
				}
				
				
				if(deserializedObject.ServicePath != null)
				{
					d.Add("ServicePath", deserializedObject.ServicePath);
				}
				d.Add("RequestLatency", deserializedObject.RequestLatency.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessDelayMs", deserializedObject.ProcessDelayMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ResponseTimeMs", deserializedObject.ResponseTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("NeedUpdateAsset", deserializedObject.NeedUpdateAsset.ToString(CultureInfo.InvariantCulture));
				d.Add("BaseErrorCode", deserializedObject.BaseErrorCode.ToString());
				if(deserializedObject.MessageKey != null)
				{
					d.Add("MessageKey", deserializedObject.MessageKey);
				}
				if(deserializedObject.MessageArg != null)
				{
					d.Add("MessageArg", deserializedObject.MessageArg);
				}
				// Nested mission entries are encoded with isShorten false, so their keys are also
				// full names.
				d.Add("UpdatedMissionInfos", BaseJsonDeserializer.EncodeArray<Shared.DataClass.UserMissionInfo>(deserializedObject.UpdatedMissionInfos, 
				                              isShorten, JsonDeserializer_Shared_DataClass_UserMissionInfo.EncodeJsonObject));
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			// Keys are added in property order; JSON object readers do not rely on that order.
			return d;
		}
		
		#endregion Parse JsonObject
	}
}
