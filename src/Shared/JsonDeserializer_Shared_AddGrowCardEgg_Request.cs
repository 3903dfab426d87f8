/*
 * Converts add-grow-card-egg requests between the request object and JSON text, in either a
 * compact form or a full-name form. Encoding builds a string-keyed dictionary with
 * EncodeJsonObject and hands it to MiniJSON's Json.Serialize. Decoding runs the other way: the
 * string overload turns text into an IDictionary and passes it to the IDictionary overload, which
 * fills a new request field by field. The isShorten flag has to match on both sides, because it
 * decides which key names are written and which are looked up. GetConvertDictionary lists the four
 * key pairs that differ between the two forms.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;

using MiniJSON;

using Shared;
using Shared.DataClass;


namespace Shared
{
	public static class JsonDeserializer_Shared_AddGrowCardEgg_Request
	{



		/// <summary>
		/// Returns the service name defined on the request type itself; the response converters in
		/// this program return an empty string instead.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.AddGrowCardEgg.Request.ServiceName;
		}

		/// <summary>
		/// With true, the map goes from full property name to short key; with false, it goes from
		/// short key back to full name. Only the four shared header fields are listed, so
		/// CardSlotIndex, EggSlot, ProcessTimeMs and IsUserRegistered use the same key in both
		/// forms. Each call builds a new dictionary.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dictJsonConvert = new Dictionary<string, string>();

			if(isPropertyToShorten) {
					dictJsonConvert.Add("RequestTimeMs", "R");
					dictJsonConvert.Add("VersionTimeMs", "V");
					dictJsonConvert.Add("LoginId", "L");
					dictJsonConvert.Add("SessionId", "S");
			}
			else {
					dictJsonConvert.Add("R", "RequestTimeMs");
					dictJsonConvert.Add("V", "VersionTimeMs");
					dictJsonConvert.Add("L", "LoginId");
					dictJsonConvert.Add("S", "SessionId");
			}

			return dictJsonConvert;
		}


		/// <summary>
		/// The text must decode to a non-empty JSON object. A JSON array or scalar fails the
		/// IDictionary cast, and "{}" has Count 0; in both cases the method returns false with a
		/// default request. The out value is therefore never null.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out Shared.AddGrowCardEgg.Request deserializedObject, bool isShorten = true)
		{
			IDictionary jsonObject = Json.Deserialize(jsonString) as IDictionary;

			if (jsonObject == null || jsonObject.Count == 0) {
				deserializedObject = new Shared.AddGrowCardEgg.Request();
				return false;
			}

			return ParseJsonObject(jsonObject, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true, even for an empty dictionary, so the only failure signal comes from
		/// the string overload. How missing or ill-typed keys are handled is decided inside
		/// BaseJsonDeserializer.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out Shared.AddGrowCardEgg.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new Shared.AddGrowCardEgg.Request();



			if(isShorten) {
				// Only RequestTimeMs, VersionTimeMs, LoginId and SessionId switch names between
				// branches, matching GetConvertDictionary.
				deserializedObject.CardSlotIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CardSlotIndex");
				deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EggSlot");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else {
				deserializedObject.CardSlotIndex = BaseJsonDeserializer.ParseValue<System.Int32>(d, "CardSlotIndex");
				deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EggSlot");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			return true;
		}

		public static string EncodeJsonString(Shared.AddGrowCardEgg.Request deserializedObject, bool isShorten = true)
		{
			return Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}

		/// <summary>
		/// A null request gives an empty dictionary. That serializes to "{}", which the string
		/// parser rejects with false. Numbers and the bool are stored as invariant-culture strings;
		/// for example, EggSlot 3 becomes "3" and IsUserRegistered false becomes "False".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(Shared.AddGrowCardEgg.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> dictResult = new Dictionary<string, object>();

			if (deserializedObject == null)
				return dictResult;


			if(isShorten) {
				dictResult.Add("CardSlotIndex", deserializedObject.CardSlotIndex.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				// Null strings are left out rather than written as JSON null. For example, a null
				// LoginId in short form produces no "L" key at all.
				if(deserializedObject.LoginId != null)
					dictResult.Add("L", deserializedObject.LoginId);
				if(deserializedObject.SessionId != null)
					dictResult.Add("S", deserializedObject.SessionId);
				dictResult.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else {
				dictResult.Add("CardSlotIndex", deserializedObject.CardSlotIndex.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("EggSlot", deserializedObject.EggSlot.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				dictResult.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
				if(deserializedObject.LoginId != null)
					dictResult.Add("LoginId", deserializedObject.LoginId);
				if(deserializedObject.SessionId != null)
					dictResult.Add("SessionId", deserializedObject.SessionId);
				dictResult.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			return dictResult;
		}
	}
}
