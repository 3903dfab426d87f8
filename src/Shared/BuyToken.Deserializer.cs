/*
 * Converts a BuyToken.Request to and from MiniJSON dictionaries. The string ParseJsonObject
 * deserializes text and delegates to the dictionary overload, and EncodeJsonString serializes the
 * dictionary that EncodeJsonObject builds. In short mode only RequestTimeMs, VersionTimeMs,
 * LoginId and SessionId move to the keys R, V, L and S from GetConvertDictionary. ItemId,
 * ProcessTimeMs and IsUserRegistered keep their full names in both modes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using Shared.BuyToken;

namespace Shared
{
	public static class JsonDeserializer_Shared_BuyToken_Request
	{
		/// <summary>
		/// Returns the ServiceName constant declared on BuyToken.Request, whereas the response
		/// converters in this document return an empty string.
		/// </summary>
		public static string GetServiceName()
		{
			return Shared.BuyToken.Request.ServiceName;
		}

		/// <summary>
		/// Short keys are unique only within this request type. Here R means RequestTimeMs and L
		/// means LoginId, while the BuyToken response uses R for ResponseTimeMs and L for
		/// RequestLatency, so a dictionary must be decoded with the converter for its own message
		/// type.
		/// </summary>
		public static Dictionary<string, string> GetConvertDictionary(bool isPropertyToShorten= true)
		{
			Dictionary<string, string> convertDictionary = new Dictionary<string, string>();
				
			if(isPropertyToShorten)
			{
				convertDictionary.Add("RequestTimeMs", "R");
				convertDictionary.Add("VersionTimeMs", "V");
				convertDictionary.Add("LoginId", "L");
				convertDictionary.Add("SessionId", "S");
				
			}
			else
			{
				convertDictionary.Add("R", "RequestTimeMs");
				convertDictionary.Add("V", "VersionTimeMs");
				convertDictionary.Add("L", "LoginId");
				convertDictionary.Add("S", "SessionId");
				
			}

			return convertDictionary;
		}

		/// <summary>
		/// Returns false with an empty Request when the text does not deserialize to a non-empty
		/// JSON object; otherwise it returns the dictionary overload's result, which is always
		/// true.
		/// </summary>
		public static bool ParseJsonObject(string jsonString, out BuyToken.Request deserializedObject, bool isShorten= true)
		{
			IDictionary d = MiniJSON.Json.Deserialize(jsonString) as IDictionary;
			if(d == null || d.Count == 0)
			{
				deserializedObject = new BuyToken.Request();
				return false;
			}
			
			return ParseJsonObject(d, out deserializedObject, isShorten);
		}
		
		/// <summary>
		/// The Request is created first so the out parameter is set on every path; absent keys are
		/// not detected and leave whatever BaseJsonDeserializer returns.
		/// </summary>
		public static bool ParseJsonObject(IDictionary d, out BuyToken.Request deserializedObject, bool isShorten= true)
		{
            deserializedObject = new BuyToken.Request();

			if(isShorten)
            {
				deserializedObject.ItemId = BaseJsonDeserializer.ParseValue<int>(d, "ItemId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "R");
				// ProcessTimeMs is read under its full name even in short mode, whereas the
				// responses carry the same property under "T".
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "V");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "L");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "S");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");

            }
			else
			{
				deserializedObject.ItemId = BaseJsonDeserializer.ParseValue<int>(d, "ItemId");
				deserializedObject.RequestTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "RequestTimeMs");
				deserializedObject.ProcessTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "ProcessTimeMs");
				deserializedObject.VersionTimeMs = BaseJsonDeserializer.ParseValue<long>(d, "VersionTimeMs");
				deserializedObject.LoginId = BaseJsonDeserializer.ParseValue<string>(d, "LoginId");
				deserializedObject.SessionId = BaseJsonDeserializer.ParseValue<string>(d, "SessionId");
				deserializedObject.IsUserRegistered = BaseJsonDeserializer.ParseValue<bool>(d, "IsUserRegistered");
			}

			return true;
		}
		
		public static string EncodeJsonString(BuyToken.Request deserializedObject, bool isShorten= true)
		{
			return MiniJSON.Json.Serialize(EncodeJsonObject(deserializedObject, isShorten));
		}
		
		/// <summary>
		/// A null request yields an empty dictionary. Otherwise values are written as
		/// invariant-culture strings, so ItemId 42 becomes "42" on any locale.
		/// </summary>
		public static Dictionary<string, object> EncodeJsonObject(BuyToken.Request deserializedObject, bool isShorten= true)
		{
			Dictionary<string,object> d = new Dictionary<string, object>();
			
			if (deserializedObject == null)
			{
				return d;
			}

			if(isShorten)
			{
				d.Add("ItemId", deserializedObject.ItemId.ToString(CultureInfo.InvariantCulture));
				d.Add("R", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("V", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                // LoginId and SessionId are added only when non-null, so a null value drops its
                // key instead of writing a JSON null.
                if (deserializedObject.LoginId != null)
				{
				    d.Add("L", deserializedObject.LoginId);
				}
                if (deserializedObject.SessionId != null)
				{
				    d.Add("S", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				// Full mode mirrors the short branch field for field, with property names in place
				// of R, V, L and S.
				d.Add("ItemId", deserializedObject.ItemId.ToString(CultureInfo.InvariantCulture));
				d.Add("RequestTimeMs", deserializedObject.RequestTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("ProcessTimeMs", deserializedObject.ProcessTimeMs.ToString(CultureInfo.InvariantCulture));
				d.Add("VersionTimeMs", deserializedObject.VersionTimeMs.ToString(CultureInfo.InvariantCulture));
                if (deserializedObject.LoginId != null)
				{
				    d.Add("LoginId", deserializedObject.LoginId);
				}
                if (deserializedObject.SessionId != null)
				{
				    d.Add("SessionId", deserializedObject.SessionId);
				}
				d.Add("IsUserRegistered", deserializedObject.IsUserRegistered.ToString(CultureInfo.InvariantCulture));
			}

			return d;
		}
	}
}
