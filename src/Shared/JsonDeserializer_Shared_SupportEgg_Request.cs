/*
 * Converts a SupportEgg.Request to and from MiniJSON dictionaries, with a flag choosing either
 * one-letter keys for four fields or full property names for all of them. The string parse runs
 * MiniJSON and hands the dictionary to the field-by-field overload. The string encode builds a
 * dictionary and serializes it. Both directions must use the same flag for the keys to line up.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace Shared
{
	public static class JsonDeserializer_Shared_SupportEgg_Request
	{
		public static string GetServiceName()
		{
			// Unlike the ReceiveEgg response deserializer, which returns an empty string, this
			// returns the request type's own ServiceName member.
			return SupportEgg.Request.ServiceName;
		}

		/// <summary>
		/// Covers only RequestTimeMs, VersionTimeMs, LoginId and SessionId; e.g. true maps
		/// "LoginId" to "L" and false maps "L" back. The letters are specific to this message: in
		/// the ReceiveEgg response "L" stands for RequestLatency, so a table from one message does
		/// not fit another.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten = true)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			if (isPropertyToShorten == true)
			{
				// プロパティ名を短縮する
				dic.Add("RequestTimeMs", "R");
				dic.Add("VersionTimeMs", "V");
				dic.Add("LoginId", "L");
				dic.Add("SessionId", "S");
			}
			else
			{
				// プロパティ名を元に戻す
				dic.Add("R", "RequestTimeMs");
				dic.Add("V", "VersionTimeMs");
				dic.Add("L", "LoginId");
				dic.Add("S", "SessionId");
			}
			return dic;
		}

		public static bool ParseJsonObject(string jsonString, out SupportEgg.Request deserializedObject, bool isShorten = true)
		{
			// A result that is not a JSON object becomes null here and, like an empty object,
			// yields false with a default Request.
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;

			if (d == null || d.Count == 0)
			{
				deserializedObject = new SupportEgg.Request();
				return false;
			}
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}

		/// <summary>
		/// Always returns true; fields absent from d are left to the BaseJsonDeserializer helpers.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out SupportEgg.Request deserializedObject, bool isShorten = true)
		{
			deserializedObject = new SupportEgg.Request();
			if (isShorten == true)
			{
				// プロパティ名を短縮する
				deserializedObject.TargetId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetId");
				deserializedObject.EggSlot = BaseJsonDeserializer.ParseValue<System.Int32>(d, "EggSlot");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "R");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<System.Int64>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<System.String>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<System.String>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<System.Boolean>(d, "IsUserRegistered");
			}
			else
			{
				// プロパティ名を元に戻す
				deserializedObject.TargetId = BaseJsonDeserializer.ParseValue<System.String>(d, "TargetId");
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

		public static string EncodeJsonString(SupportEgg.Request deserializedObject, bool isShorten = true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		/// <summary>
		/// A null request yields an empty dictionary. A null TargetId, LoginId or SessionId is
		/// omitted. EggSlot, the timestamps and IsUserRegistered are always written as
		/// invariant-culture strings, e.g. an EggSlot of 3 as "3" and false as "False".
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(SupportEgg.Request deserializedObject, bool isShorten = true)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (deserializedObject == null)
			{
				return d;
			}

			if (isShorten == true)
			{
				// プロパティ名を短縮する
				if (deserializedObject.TargetId != null)
				{
					d.Add("TargetId", deserializedObject.TargetId);
				}
				d.Add("EggSlot", deserializedObject.EggSlot.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					d.Add("L", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("S", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// プロパティ名を元に戻す
				if (deserializedObject.TargetId != null)
				{
					d.Add("TargetId", deserializedObject.TargetId);
				}
				d.Add("EggSlot", deserializedObject.EggSlot.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (deserializedObject.LoginId != null)
				{
					d.Add("LoginId", deserializedObject.LoginId);
				}
				if (deserializedObject.SessionId != null)
				{
					d.Add("SessionId", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			return d;
		}
	}
}
